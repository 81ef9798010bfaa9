/*
 * Declares Win32 functions that managed code can call, with the structures and enums those calls
 * marshal. They cover a GDI bit-block copy, reading and writing INI file entries, shell file
 * operations, creating a network share, and window device contexts and the clipboard. The class
 * has no state and no logic of its own; each member is a direct entry into the named system DLL.
 * Argument layout and string handling therefore follow the DllImport and MarshalAs settings shown
 * here.
 */
using System;
using System.Runtime.InteropServices;
using System.Text; //for StringBuilder

namespace 電子カルテ
{
    public class 共通API
    {
        private const string CMsModId = "共通API";

        #region API関数
        // API関数
        [DllImport("gdi32.dll", EntryPoint = "BitBlt", ExactSpelling = true, SetLastError = true)]
        public static extern long BitBlt(IntPtr hObject, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hObjSource, int nXSrc, int nYSrc, int dwRop);

        /// <summary>
        /// With no CharSet given, strings marshal as ANSI and the runtime binds the ANSI entry
        /// point. The StringBuilder needs a capacity of at least nSize characters, and the return
        /// value is the count of characters copied, not counting the terminator.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern int GetPrivateProfileString(
         string lpApplicationName,  // セクション名
         string lpEntryName,        // キー名
         string lpDefault,          // 規定値
         StringBuilder lpReturnedString, // 取得した文字列
         uint nSize,                // 取得する文字列の最大文字数
         string lpFileName          // ini ファイル
        );

        /// <summary>
        /// Returns nonzero on success and zero on failure; the strings marshal as ANSI, as with the
        /// read call above.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern int WritePrivateProfileString(
         string lpApplicationName,  // セクション名
         string lpEntryName,        // キー名
         string lpEntryString,      // 必要な文字列
         string lpFileName          // ini ファイル
        );

        //Shell32.dllをインポートして別途コード追加
        //deleteメソッドなしverなのでここに追加
        [DllImport("Shell32.dll", CharSet = CharSet.Unicode)]
        public static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);
        // ファイル操作時の設定を示す定数
        public enum FOFlags : ushort
        {
            /// <summary>
            /// pToに複数のファイルが含まれていることを示す
            /// </summary>
            FOF_MULTIDESTFILES = 0x1,
            /// <summary>
            /// マウスが IDC_NO イメージ （Windows 3.1 バージョンの「動作禁止」カーソル）
            /// で表示できるようにする。ファイル操作関数は、他のファイルと確認できないフォルダ上で、
            /// ポインタが 1 秒間停滞する間、確認を要求する。ファイル操作関数は、すべてのフォルダ上でポインタを
            /// 停滞するチェックを行う。
            /// </summary>
            FOF_CONFIRMMOUSE = 0x2,
            /// <summary>
            /// ユーザーにプログレス ダイアログ ボックスを表示しない
            /// </summary>
            FOF_SILENT = 0x4,
            /// <summary>
            /// コピーまたは移動操作中に 衝突した場合、ユーザーが入力したファイル名を使用し、自動的に名前を
            /// 変更する
            /// </summary>
            FOF_RENAMEONCOLLISION = 0x8,
            /// <summary>
            /// すべて「はい」を選択した結果、ダイアログ ボックスが表示される。ファイルを置き換えたり、フォルダ
            /// を削除するような、一般に危険な操作を行うときに、「すべて「はい」」に対する確認を表示しない
            /// </summary>
            FOF_NOCONFIRMATION = 0x10,
            /// <summary>
            /// SHFILEOPSTRUCT 構造体は、複数のソースと宛先ファイル名を含んでおり、
            /// 返された要素をファイル操作を完了したあとで解放する必要がある
            /// </summary>
            FOF_WANTMAPPINGHANDLE = 0x20,
            /// <summary>
            /// 可能な場合は、ファイルを完全に削除するのではなく、ごみ箱に移動させる
            /// </summary>
            FOF_ALLOWUNDO = 0x40,
            /// <summary>
            /// 指定したファイル形式 (*.*など) のファイルだけをフォルダ内でコピーする
            /// </summary>
            FOF_FILESONLY = 0x80,
            /// <summary>
            /// 操作の完了している部分だけを表示して、プログレッシブ ダイアログ ボックスを表示する。
            /// このフラグは、FOF_SIMPLEPROGRESS が指定されていた場合は設定しない
            /// </summary>
            FOF_SIMPLEPROGRESS = 0x100,
            /// <summary>
            /// 新しいフォルダを作成するときに確認を表示しない
            /// </summary>
            FOF_NOCONFIRMMKDIR = 0x200,
            /// <summary>
            /// 操作中にエラー ユーザー インターフェイスを表示しない
            /// </summary>
            FOF_NOERRORUI = 0x400,
            /// <summary>
            /// ファイル操作でセキュリティ値がコピーされないようにする。操作は宛先フォルダからそのフォルダの継承
            /// DACL によって、その操作に特定のファイルのセキュリティ予測値を決定する
            /// </summary>
            FOF_NOCOPYSECURITYATTRIBS = 0x800,
            /// <summary>
            /// 指定したフォルダ内でだけ操作を実行し、サブフォルダでは実行しない
            /// </summary>
            FOF_NORECURSION = 0x1000,
            /// <summary>
            /// 関連するファイルも操作するかどうかは、ファイル名だけに基づいて判断して実行する
            /// </summary>
            FOF_NO_CONNECTED_ELEMENTS = 0x2000,
            /// <summary>
            /// ごみ箱に取ろうとした場合にファイルを削除するための「警告」ダイアログを与える。このフラグがなければ、
            /// 確認ダイアログが表示されずにファイルを 削除できる。このフラグが指定されていて、FOF_ALLOWUNDO が
            /// 指定されていなければ FOF_WANTNUKEWARNING が含まれる
            /// </summary>
            FOF_WANTNUKEWARNING = 0x4000,
            /// <summary>
            /// pFrom で指定したディレクトリ内のディレクトリとディレクトリ ジャンクションを列挙する
            /// </summary>
            FOF_NORECURSEREPARSE = 0x8000,
        };

        // ファイル操作の種類
        public enum FOFunc : uint
        {
            /// <summary>
            /// wFunc takes exactly one of these values, unlike FOFlags, whose members are bits
            /// combined with |.
            /// </summary>
            FO_MOVE = 0x0001,
            FO_COPY = 0x0002,
            FO_DELETE = 0x0003,
            FO_RENAME = 0x0004,
        }

        // SHFileOperation構造体
        public struct SHFILEOPSTRUCT
        {
            /// <summary>
            /// Fields keep this order because a C# struct defaults to sequential layout, which is
            /// how the shell reads SHFILEOPSTRUCT; hwnd is the owner window for any dialog and may
            /// be IntPtr.Zero.
            /// </summary>
            public IntPtr hwnd;
            public FOFunc wFunc;    //ファイル操作種類
            /// <summary>
            /// The shell reads pFrom and pTo as lists ending in an extra null character, while the
            /// marshaller adds only one terminator, so a single path needs "\0" appended.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pFrom;    //操作対象ファイル
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pTo;
            /// <summary>
            /// A ushort matches the 16-bit flags field of the native structure.
            /// </summary>
            public FOFlags fFlags;
            /// <summary>
            /// Set by the call when the user cancels part of the operation; a Boolean field
            /// marshals as a 4-byte BOOL by default.
            /// </summary>
            public Boolean fAnyOperationsAborted;
            /// <summary>
            /// Filled only when FOF_WANTMAPPINGHANDLE is among the flags.
            /// </summary>
            public IntPtr hNameMappings;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpszProgressTitle;
        }
        #endregion

        #region 共有フォルダ API
        /// <summary>
        /// Level 2 tells the function to read the buffer as SHARE_INFO_2. It returns 0 on success;
        /// on an invalid-parameter failure, parm_err receives the index of the member at fault.
        /// </summary>
        [DllImport("netapi32.dll")]
        public static extern int NetShareAdd(string servername, int level, ref SHARE_INFO_2 bu, ref int parm_err);

        /// <summary>
        /// Field order mirrors the native structure, with each string passed as a pointer to
        /// Unicode text.
        /// </summary>
        public struct SHARE_INFO_2
        {
            [MarshalAs(UnmanagedType.LPWStr)]
            public string shi2_netname;
            public int shi2_type;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string shi2_remark;
            public int shi2_permissions;
            public int shi2_max_uses;
            public int shi2_current_uses;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string shi2_path;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string shi2_passwd;
        }
        #endregion

        #region 画面キャプチャ・クリップボード API
        /// <summary>
        /// A screen copy chains these calls: a window DC from GetWindowDC, then a memory DC and a
        /// bitmap compatible with it. SelectObject puts the bitmap into the memory DC and BitBlt
        /// copies from the window DC. Afterwards DeleteDC frees the memory DC and ReleaseDC frees
        /// the window DC.
        /// </summary>
        [DllImport("user32")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("Gdi32")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        [DllImport("Gdi32")]
        public static extern IntPtr CreateCompatibleBitmap(IntPtr hOwnerDC, int lWidth, int lHeight);

        /// <summary>
        /// Declared as void, so the previously selected object handle that the native call returns
        /// is discarded.
        /// </summary>
        [DllImport("Gdi32")]
        public static extern void SelectObject(IntPtr hBmpDC, IntPtr hClipBMP);

        [DllImport("Gdi32")]
        public static extern void DeleteDC(IntPtr hBmpDC);

        [DllImport("user32")]
        public static extern void ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// <summary>
        /// Clipboard use runs OpenClipboard, EmptyClipboard, SetClipboardData and then
        /// CloseClipboard, in that order.
        /// </summary>
        [DllImport("user32")]
        public static extern void OpenClipboard(IntPtr hWnd);

        [DllImport("user32")]
        public static extern bool EmptyClipboard();

        /// <summary>
        /// mode is the clipboard format number; once the call succeeds, the system owns the bitmap
        /// handle passed in.
        /// </summary>
        [DllImport("user32")]
        public static extern IntPtr SetClipboardData(int mode, IntPtr hClipBMP);

        [DllImport("user32")]
        public static extern void CloseClipboard();
        #endregion
    }
}
