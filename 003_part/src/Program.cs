using System;
using System.IO;
using System.Windows.Forms;

namespace 電子カルテ
{
    // The start of the program.
    public class Program
    {
        [STAThread]
        static void Main()
        {
            Environment.CurrentDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            共通処理.環境取得();
            // The link listeners may call back before the reception list is read.
            共変.受付一覧 = new 共構_受付[0];
            Application.Run(new FormMain());
        }
    }
}
