/*
 * Extends RichTextBox with an InkOverlay bound to the same window handle, so pen strokes can be
 * drawn over formatted text and moved with it as the control scrolls. Each text change, ink stroke
 * and stroke deletion saves a BuffInfo snapshot of the RTF, caret position and serialized ink.
 * Undo and Redo move snapshots between two bounded lists and restore them, with UndoFlg set so the
 * restore does not record itself. The clipboard carries text between controls: leaving copies the
 * selection, and a later left click pastes any clipboard content and then empties it. The
 * formatting and Add helpers also empty the clipboard afterwards, so the next click does not paste
 * again.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Ink;

namespace KarteControl
{
	/// <summary>
	/// RichInkTextBox の概要の説明です。
	/// </summary>
	public class RichInkTextBox : RichTextBox
	{
        public bool bHarituke = true;

        #region Delegate
        public delegate void SelectHandler(RichInkTextBox copyText);
        public delegate void FocusHandler(RichInkTextBox copyText);
        public delegate void TextHandler(object sender , EventArgs e);
        /// <summary>
        /// The count is the number of available steps: UndoBuffChanged reports UndoBuff.Count - 1
        /// because the last entry is the current state, while RedoBuffChanged reports
        /// RedoBuff.Count.
        /// </summary>
        public delegate void BuffChangeHandler(int BuffCount);
        #endregion

        #region Event
        public event SelectHandler OnSelect;        //選択
        public event FocusHandler  OnFocus;       //フォーカス
        public event TextHandler TextBoxChanged;
        public event BuffChangeHandler UndoBuffChanged;     //UNDOバッファが更新した時
        public event BuffChangeHandler RedoBuffChanged;     //REDOバッファが更新した時
        #endregion

        #region 関数
        /// <summary>
        /// WndProc reads the scroll position with this call, passing 1 (SIF_RANGE) as the bar
        /// argument, which in Win32 selects the vertical scroll bar.
        /// </summary>
        [DllImport("user32.dll")]
		public static extern int GetScrollInfo( IntPtr hWnd, int fnBar, ref SCROLLINFO lpScrollInfo);

		[DllImport("user32.dll")]
		public static extern int SetScrollPos( IntPtr hWnd, int fnBar, int nPos, bool redrawFlg);

		[ DllImportAttribute("user32.dll", EntryPoint = "OpenClipboard") ]
		public static extern void OpenClipboard( IntPtr hWnd );

		[ DllImportAttribute("user32.dll", EntryPoint = "EmptyClipboard") ]
		public static extern bool EmptyClipboard();

		[ DllImportAttribute("user32.dll", EntryPoint = "SetClipboardData") ]
		public static extern IntPtr SetClipboardData( int mode , IntPtr hClipBMP );

		[ DllImportAttribute("user32.dll", EntryPoint = "CloseClipboard") ]
		public static extern void CloseClipboard();
		#endregion

		#region 構造体
		/// <summary>
		/// Mirrors the Win32 SCROLLINFO layout field for field, and cbSize must be set to
		/// Marshal.SizeOf of the struct before each GetScrollInfo call.
		/// </summary>
		public struct SCROLLINFO
		{
			public int cbSize;
			public int fMask;
			public int nMin;
			public int nMax;
			public int nPage;
			public int nPos;
			public int nTrackPos;
		}
		#endregion

        /// <summary>
        /// this() runs first and stores a baseline snapshot of the empty box. Assigning Text then
        /// raises OnTextChanged, which stores a second snapshot, so one Undo right after
        /// construction goes back to empty text.
        /// </summary>
        public RichInkTextBox( string initText ) : this()
        {
            this.Text = initText;
        }

		#region ペンタイプ
		public enum enumInkMode
		{
			Marker = 0 ,
			Fluorescence = 1 ,
			Eraser = 2 ,
		}
		#endregion

		private int iPos         = 0;		//縦スクロール位置
		private int iTrackPos    = 0; 		//縦スクロール位置(ドラッグ中)
		private const int SIF_RANGE     = 0x0001;
		private const int SIF_PAGE      = 0x0002;
		private const int SIF_POS       = 0x0004;
		private const int SIF_TRACKPOS  = 0x0010;
		private const int WM_ERASEBKGND = 0x14;
		private const int WM_HSCROLL    = 276;    // Horizontal scroll
		private const int WM_VSCROLL    = 277;    // Vertical scroll
		/// <summary>
		/// UndoBuff keeps up to 11 snapshots, one of which is the current state, so at most 10 Undo
		/// steps are possible.
		/// </summary>
		private const int BUFF_SIZE     = 11;

		/// <summary>
		/// A scratch struct that WndProc overwrites on each handled message.
		/// </summary>
		private SCROLLINFO si;
		/// <summary>
		/// When true, OnTextChanged still records undo but does not raise TextBoxChanged.
		/// </summary>
		private bool _RtfFlg			= false;
		private bool _Ink			    = false;

        private enumInkMode _InkMode    = enumInkMode.Marker;
		/// <summary>
		/// Read only inside ChangePenType, so a new MarkerSize or PenColor takes effect the next
		/// time InkMode is set or the pen comes into range.
		/// </summary>
		private int _MarkerSize		    = 1;
		private Color _PenColor		    = Color.Black;

		#region コントロール変数定義
        public Microsoft.Ink.InkOverlay myInkOverlay;        
        /// <summary>
        /// Captured once in the constructor and used by StringSizeChange to restore the typing font
        /// after resizing a selection.
        /// </summary>
        private float DefFontSize   = 0.0F;
		/// <summary>
		/// Oldest snapshot first, and the last element always mirrors what is on screen. Undo needs
		/// at least two entries.
		/// </summary>
		public ArrayList UndoBuff   =       null;
		/// <summary>
		/// Last element is the next state to redo, and any new edit, stroke or erase clears the
		/// list.
		/// </summary>
		public ArrayList RedoBuff   =		null;
		/// <summary>
		/// Set only for the span of Undo or Redo, so the TextChanged raised by assigning Rtf does
		/// not push a snapshot or clear the redo list.
		/// </summary>
		private bool UndoFlg        =		false;
        /// <summary>
        /// Shown by CursorChange while the clipboard holds something a click would paste.
        /// </summary>
        private Cursor cur;		
		#endregion

        #region Constructor
        public RichInkTextBox()
		{
			//
			// 必要に応じて InkOverlay インスタンスを作成します。
			//
            
            myInkOverlay        = new InkOverlay();
            // Reading this.Handle creates the control's window if needed, so the overlay draws on
            // the text box itself.
            myInkOverlay.Handle = this.Handle;
            
            myInkOverlay.Enabled                    = false;
            myInkOverlay.CursorInRange              += new InkCollectorCursorInRangeEventHandler(this.inkOverlay_CursorInRange);
            myInkOverlay.Stroke                     += new InkCollectorStrokeEventHandler(this.myInkOverlay_Stroke);
            myInkOverlay.StrokesDeleted             += new InkOverlayStrokesDeletedEventHandler(this.myInkOverlay_StrokesDeleted);

            // Must follow the overlay's creation, because ChangePenType does nothing while
            // myInkOverlay is null.
            this.InkMode                            = enumInkMode.Marker;
            
            DefFontSize                             = this.Font.Size;

            UndoBuff                                = new ArrayList();
            // The baseline entry, stored while ReadOnly still has its default of false, so Undo
            // can never remove the initial state.
            BuffInfo bi                             = new BuffInfo();
            bi.iSelectionStart                      = base.SelectionStart;
            bi.rtf                                  = base.Rtf;
            bi.inkData                              = myInkOverlay.Ink.Save();
            this.AddUndoBuff( bi );

            RedoBuff                                = new ArrayList();

            UndoFlg                                 = false;

            cur                                     = new Cursor( this.GetType() , "Cursor1.cur" );            
        }
		#endregion

		#region プロパティ
		/// <summary>
		/// ペイントモード設定
		/// </summary>
		public bool Ink
		{
			set
			{
				// Enabling the overlay makes mouse or pen input draw ink instead of selecting
				// text.
				_Ink                       = value;
                myInkOverlay.Enabled       = _Ink;
			}
			get
			{
				return _Ink;
			}
		}

		public enumInkMode InkMode
		{
			set
			{
				_InkMode                    = value;
				this.ChangePenType( _InkMode );
                // Re-applies the current pen-mode flag so the overlay's Enabled state matches _Ink
                // after the drawing attributes change.
                this.Ink                    = _Ink;
			}
			get
			{
				return _InkMode;
			}
		}

		/// <summary>
		/// Drives the marker width 100*(n-1) + 5*n², in ink-space units. For example, 1 gives 5, 2
		/// gives 100 + 20 = 120, and 3 gives 200 + 45 = 245.
		/// </summary>
		public int MarkerSize
		{
			set{
				_MarkerSize                 = value;
			}
			get{
				return _MarkerSize;
			}
		}

		public Color PenColor
		{
			set{
				_PenColor                   = value;
			}
			get{
				return _PenColor;
			}
		}
		#endregion

		#region イベント処理
		/// <summary>
		/// マウスのボタンが押された時の処理
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// In pen mode base.OnMouseDown is skipped, so MouseDown subscribers get no event while
			// drawing.
			if( _Ink == true )
			{
				// 選択範囲を解除
                this.SelectionLength    = 0;
                // 文字の選択を出来なく
                base.Enabled            = false;
                // カーソルを元の位置に戻す
                base.Enabled            = true;
			}
			else
			{
				base.OnMouseDown (e);
			}
		}

        /// <summary>
        /// スクロールが行われた時の処理
        /// スクロールに合わせてInkOverlayをスクロールさせる為にオーバーライド
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // All three messages run the same check. The scroll info is read before base.WndProc
            // handles the message.
            switch( (int)m.Msg )
            {
                case WM_ERASEBKGND:
                case WM_HSCROLL:
                case WM_VSCROLL:
                    this.si           =   new SCROLLINFO() ;
                    this.si.cbSize    =   Marshal.SizeOf( this.si );
                    // Requests only nPos and nTrackPos (0x4 | 0x10).
                    this.si.fMask     =   SIF_POS | SIF_TRACKPOS ;
                    RichInkTextBox.GetScrollInfo( this.Handle , SIF_RANGE, ref this.si );
                    // iPos and iTrackPos hold the last scroll position seen by this instance.
                    if( iPos != si.nPos )
                    {
                        // A committed position change shifts the ink view, and OnScroll treats the
                        // value as a pixel offset.
                        Point pt    =   new Point( 0 , si.nPos );
                        iPos        =   si.nPos;
                        OnScroll( this , pt );
                    }
                    else if( iTrackPos != si.nTrackPos )
                    {
                        Point pt    =   new Point( 0 , si.nTrackPos );
                        iTrackPos   =   si.nTrackPos;
                        // While the thumb is being dragged, the bar is moved to the tracking
                        // position and redrawn, but the ink view is not shifted.
                        RichInkTextBox.SetScrollPos( this.Handle , SIF_RANGE, si.nTrackPos, true );
                    }
                    break;
            }
            
            base.WndProc( ref m );
        }

		/// <summary>
		/// Copying on leave puts the selection on the clipboard, so a left click in another box
		/// pastes it through OnMouseUp. The selection is then collapsed.
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			if( this.SelectionLength != 0 )
			{
				base.HideSelection	= false;
				this.Copy();
			}
			this.SelectionLength = 0;

			base.OnLeave (e);
		}

		protected override void OnReadOnlyChanged(EventArgs e)
		{
			// A read-only box gets a yellow background and an editable one a white background.
			if( base.ReadOnly )
			{
				this.BackColor		= Color.LemonChiffon;
			}
			else
			{
				this.BackColor		= Color.White;
			}
			base.OnReadOnlyChanged (e);
		}

		/// <summary>
		/// Changes the cursor only for an editable box outside pen mode. It shows the I-beam when
		/// the clipboard is absent or holds empty text, and the custom cursor otherwise, as a sign
		/// that a click will paste.
		/// </summary>
		private void CursorChange()
		{
			if( !base.ReadOnly && !this._Ink )
			{
				IDataObject iData = Clipboard.GetDataObject();

				if( iData == null )
				{
					this.Cursor = Cursors.IBeam;
					return;
				}

				if( iData.GetDataPresent( System.Windows.Forms.DataFormats.Text ) )
				{
					String iStrClipText = (String)iData.GetData( System.Windows.Forms.DataFormats.Text );
					if( iStrClipText == "" )
					{
						this.Cursor = Cursors.IBeam;
						return;
					}
					this.Cursor = this.cur;
				}
				else
				{
					this.Cursor = this.cur;				
				}
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			this.CursorChange();
			base.OnMouseEnter (e);
		}

		/// <summary>
		/// マウスのボタンを離した時の処理
		/// （マウスの右ボタンクリックでテキストを選択範囲をクリップボードに貼り付け）
		/// </summary>
		protected override void OnMouseUp( MouseEventArgs e )
		{
			try
			{
				// A left or middle click outside pen mode either publishes the selection or pastes
				// the clipboard. A right click in a read-only box removes the context menu.
				if( e.Button != MouseButtons.Right && _Ink == false )
				{
					// With no clipboard object, a selection is copied and OnSelect raised,
					// otherwise only OnFocus is raised.
					if( Clipboard.GetDataObject() == null )
					{
						if( this.SelectionLength != 0 )
						{
							this.Copy();
							if( OnSelect != null )
								OnSelect( this );
						}
						else
						{
							if( OnFocus != null )
								OnFocus( this );
						}
						this.CursorChange();
						return;
					}

					IDataObject iData = Clipboard.GetDataObject();
					if( iData.GetDataPresent(System.Windows.Forms.DataFormats.Text) )
					{
						String iStrClipText = (String)iData.GetData( System.Windows.Forms.DataFormats.Text );
						// Empty clipboard text counts as nothing to paste and takes the same path
						// as a missing clipboard.
						if( iStrClipText == "" )
						{
							if( this.SelectionLength != 0 )
							{
								this.Copy();
								if( OnSelect != null )
									OnSelect( this );
							}
							else
							{
								if( OnFocus != null )
									OnFocus( this );
							}
							this.CursorChange();
							return;
						}
					}
					// Any other clipboard content is pasted at the caret, including non-text
					// formats. The clipboard is then set to an empty string so the next click does
					// not paste again. All exceptions in this block are swallowed.
					this.Paste();
                    Clipboard.SetDataObject( "" );

					if( OnFocus != null )
						OnFocus( this );

				}
				else
				{
					if( this.ReadOnly )
					{
						this.ContextMenu = null;
					}
				}
			}catch{
			}
			this.CursorChange();
			base.OnMouseUp(e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			// Subscribers to TextChanged run before the snapshot is taken.
			base.OnTextChanged (e);
			try
			{
				if( !this.UndoFlg )
				{
                    BuffInfo bi             = new BuffInfo();
                    bi.iSelectionStart      = base.SelectionStart;
                    bi.rtf                  = base.Rtf;
                    bi.inkData              = myInkOverlay.Ink.Save();
                    this.AddUndoBuff( bi );	
					
					// A new edit starts a new branch of history, so redo is cleared. This happens
					// even when AddUndoBuff stored nothing because the box is read-only.
					this.RedoBuff.Clear();
					if( this.RedoBuffChanged != null )
						this.RedoBuffChanged( this.RedoBuff.Count );
				}

				// TextBoxChanged is not gated by UndoFlg, so it also fires when Undo or Redo
				// rewrites the text.
				if( !_RtfFlg )
				{
					if( TextBoxChanged != null )
						TextBoxChanged( this , e );
				}
			}
			catch{
			}
		}

        /// <summary>
        /// Records a snapshot after each completed stroke so that ink drawing can be undone in the
        /// same history as text edits.
        /// </summary>
        private void myInkOverlay_Stroke(object sender,InkCollectorStrokeEventArgs e)
        {
            try
            {
                if( !this.UndoFlg )
                {
                    BuffInfo bi             = new BuffInfo();
                    bi.iSelectionStart      = base.SelectionStart;
                    bi.rtf                  = base.Rtf;
                    bi.inkData              = myInkOverlay.Ink.Save();
                    this.AddUndoBuff( bi );	
					
					this.RedoBuff.Clear();
					if( this.RedoBuffChanged != null )
						this.RedoBuffChanged( this.RedoBuff.Count );
				}
			}
			catch{
			}
        }

        /// <summary>
        /// Records a snapshot after the eraser removes strokes.
        /// </summary>
        private void myInkOverlay_StrokesDeleted(object sender, System.EventArgs e)
        {
            try
            {
                if( !this.UndoFlg )
                {
                    BuffInfo bi             = new BuffInfo();
                    bi.iSelectionStart      = base.SelectionStart;
                    bi.rtf                  = base.Rtf;
                    bi.inkData              = myInkOverlay.Ink.Save();
                    this.AddUndoBuff( bi );	
					
					this.RedoBuff.Clear();
					if( this.RedoBuffChanged != null )
						this.RedoBuffChanged( this.RedoBuff.Count );
				}
			}
			catch{
			}
        }

		#endregion

		#region UNDO-REDO
		/// <summary>
		/// UNDO処理
		/// </summary>
		public void Undo()
		{
			// For example, with UndoBuff [A,B,C], C is pushed to redo, B is restored, C is
			// removed, and UndoBuffChanged reports 1.
			int iCount		= this.UndoBuff.Count;

			if( iCount <= 1 )
				return ;
			
			BuffInfo bi		= (BuffInfo)this.UndoBuff[ iCount - 2 ];

			this.AddRedoBuff( (BuffInfo)this.UndoBuff[ iCount - 1 ] );

			this.UndoFlg                        = true;
			base.Rtf		                    = bi.rtf;
			base.SelectionStart	                = bi.iSelectionStart;
            
            // The overlay is disabled while its Ink object is replaced, because an enabled
            // InkOverlay does not accept a new Ink. It is re-enabled only in pen mode.
            myInkOverlay.Enabled                = false;
            myInkOverlay.Ink                    = new Ink();
            myInkOverlay.Ink.Load(bi.inkData);
            if( this.Ink == true )
            {
                myInkOverlay.Enabled			= true;
            }

			this.UndoBuff.RemoveAt( iCount - 1 );
			if( this.UndoBuffChanged != null )
				this.UndoBuffChanged( this.UndoBuff.Count - 1 );
			this.UndoFlg		               = false;
		}

		public void Redo()
		{
			int iCount		= this.RedoBuff.Count;
			if( iCount <= 0 )
				return ;
			
			// For example, with redo [C] and undo [A,B], C is appended to undo so it becomes
			// current, it is restored, and the redo list ends up empty.
			BuffInfo bi		= (BuffInfo)this.RedoBuff[ iCount - 1 ];

			this.AddUndoBuff( bi );

			this.UndoFlg        = true;
			base.Rtf            = bi.rtf;
			base.SelectionStart	= bi.iSelectionStart;

            myInkOverlay.Enabled                = false;
            myInkOverlay.Ink                    = new Ink();
            myInkOverlay.Ink.Load(bi.inkData);
            if( this.Ink == true )
            {
                myInkOverlay.Enabled			= true;
            }
			
			this.RedoBuff.RemoveAt( iCount - 1 );
			if( this.RedoBuffChanged != null )
				this.RedoBuffChanged( this.RedoBuff.Count );
			this.UndoFlg		= false;
		}
		#endregion

		#region 文字操作
		/// <summary>
		/// SelectionFont is null when the selection mixes fonts, and then nothing changes. The new
		/// font uses the control's font name and the selection's style. The caret moves to the end
		/// of the former selection, and with resize the typing font returns to DefFontSize Regular.
		/// </summary>
		public void StringSizeChange( float size, bool resize )
		{
			if( this.SelectionFont == null )
				return ;

			FontStyle mStyle = this.SelectionFont.Style;			// 書式
			this.SelectionFont = new Font( this.Font.Name, size, mStyle );
			this.SelectionStart		+= this.SelectionLength ;	// カーソル位置を調整
			this.SelectionLength	= 0 ;						// 選択範囲を０に設定

			// フォントを戻す
			if( resize )
			{
				this.SelectionFont = new Font( this.Font.Name, DefFontSize, FontStyle.Regular );
			}
			this.SelectionColor		 = Color.Black;

            // Empties the clipboard so a following click does not paste into the box.
            Clipboard.SetDataObject( "" );
		}

		/// <summary>
		/// Replaces the whole style rather than adding to it, and keeps the selection's size. With
		/// restyle the typing font returns to Regular at that size.
		/// </summary>
		public void StringStyleChange( FontStyle fStyle , bool restyle )
		{
			if( this.SelectionFont == null )
				return ;

			float fSize = this.SelectionFont.Size;			// フォントサイズ
			this.SelectionFont = new Font( this.Font.Name, fSize, fStyle );
			this.SelectionStart		+= this.SelectionLength ;	// カーソル位置を調整
			this.SelectionLength	= 0 ;						// 選択範囲を０に設定
			// フォントを戻す
			if( restyle )
			{
				this.SelectionFont = new Font( this.Font.Name, fSize, FontStyle.Regular );
			}

			this.SelectionColor		 = Color.Black;
            
            Clipboard.SetDataObject( "" );
		}

		/// <summary>
		/// With recolor, text typed after the change is black again. Even without it, the size and
		/// style helpers above reset the color to black.
		/// </summary>
		public void StringColorChange( Color newColor , bool recolor )
		{
				this.SelectionColor		 = newColor;
				this.SelectionStart		+= this.SelectionLength ;	// カーソル位置を調整
				this.SelectionLength	= 0 ;						// 選択範囲を０に設定

				// フォントを戻す
				if( recolor )
				{
					this.SelectionColor = Color.Black;
				}
                Clipboard.SetDataObject( "" );
		}
        #endregion

        #region Ink
        /// <summary>
        /// インクファイル保存
        /// </summary>
        /// <param name="sFileName"></param>
        public void SaveInkData( string sFileName )
        {
            // Writes the overlay's serialized ink to the file, replacing any existing file.
            byte[]      data      = myInkOverlay.Ink.Save();

            FileStream file = null;
            file = new FileStream(sFileName, FileMode.Create, FileAccess.Write, FileShare.None);
            
            file.Write( data , 0 , data.Length );
            file.Close();
        }
            
        /// <summary>
        /// インクファイル読み込み
        /// </summary>
        /// <param name="sFileName"></param>
        public void LoadInkData( string sFileName )
        {
            // Existing strokes are removed even if the file does not exist. After loading, the
            // overlay is enabled again if pen mode is on.
            myInkOverlay.Ink.DeleteStrokes();
            if( System.IO.File.Exists( sFileName ) )
            {
                FileStream file = null;
                file = new FileStream(sFileName, FileMode.Open, FileAccess.Read, FileShare.Read);

                byte[] data = new byte[file.Length];
                file.Read(data,0,data.Length);
                Ink ink = new Ink();
                ink.Load(data);

                myInkOverlay.Enabled        = false;
                // The loaded file replaces the whole Ink object and does not add an undo snapshot.
                myInkOverlay.Ink            = ink;
                myInkOverlay.Enabled        = _Ink;
            
                file.Close();
            }
        }
        #endregion

        #region プライベートメソッド
		/// <summary>
		/// Turning the stylus over (Inverted) switches to the stroke eraser, and the normal end
		/// restores the chosen mode.
		/// </summary>
		private void inkOverlay_CursorInRange(object sender, InkCollectorCursorInRangeEventArgs e)
		{
			if( e.Cursor.Inverted == true )
				this.ChangePenType( enumInkMode.Eraser );
			if( e.Cursor.Inverted == false )
			{
				this.ChangePenType( _InkMode );
			}
		}

		/// <summary>
		/// Converts the pixel offset (0, -y) and the origin to ink space and translates the view by
		/// their difference, so strokes move up as the text scrolls down. Subtracting the converted
		/// origin removes any offset the conversion adds.
		/// </summary>
		private void OnScroll( object sender, Point pt )
		{
			Point ptMax	= new Point( -pt.X , -pt.Y );
			Point ptMin = new Point( 0 , 0 );
			Graphics g;

			g = CreateGraphics();
			myInkOverlay.Renderer.PixelToInkSpace( g , ref ptMax );
			myInkOverlay.Renderer.PixelToInkSpace( g , ref ptMin );

			Matrix transform = new Matrix();
			transform.Translate( ptMax.X - ptMin.X , ptMax.Y - ptMin.Y );
			myInkOverlay.Renderer.SetViewTransform( transform );
		}

		protected void ChangePenType( enumInkMode Type )
		{
			if( myInkOverlay != null )
			{
				// Clears the text selection whenever the pen type changes.
				this.SelectionLength = 0;
				if( Type == enumInkMode.Marker )
				{
					myInkOverlay.EditingMode = InkOverlayEditingMode.Ink;
					myInkOverlay.DefaultDrawingAttributes.PenTip = PenTip.Ball;
					myInkOverlay.DefaultDrawingAttributes.Width = (float)(100 * ( _MarkerSize - 1 ) + 5.0d * Math.Pow( (double)_MarkerSize , 2.0d ));
                    myInkOverlay.DefaultDrawingAttributes.Height = (float)(100 * (_MarkerSize - 1) + 5.0d * Math.Pow((double)_MarkerSize, 2.0d));
					myInkOverlay.DefaultDrawingAttributes.AntiAliased = false;
					myInkOverlay.DefaultDrawingAttributes.Color = this._PenColor;
					myInkOverlay.DefaultDrawingAttributes.Transparency = 0;
				}
				else if( Type == enumInkMode.Fluorescence )
				{
					myInkOverlay.EditingMode = InkOverlayEditingMode.Ink;
					myInkOverlay.DefaultDrawingAttributes.PenTip = PenTip.Rectangle;
					// The highlighter has a narrow, tall rectangular tip (50 by 400 ink units),
					// and Transparency 180 out of 255 lets the text show through.
					myInkOverlay.DefaultDrawingAttributes.Width = (float)50;
					myInkOverlay.DefaultDrawingAttributes.Height = (float)400;
					myInkOverlay.DefaultDrawingAttributes.AntiAliased = false;
					myInkOverlay.DefaultDrawingAttributes.Color = this._PenColor;
					myInkOverlay.DefaultDrawingAttributes.Transparency = 180;
				}
				else if( Type == enumInkMode.Eraser )
				{
					// StrokeErase removes each stroke the eraser touches as a whole.
					myInkOverlay.EditingMode = InkOverlayEditingMode.Delete;
					myInkOverlay.EraserMode = InkOverlayEraserMode.StrokeErase;
					myInkOverlay.DefaultDrawingAttributes.Transparency = 200;
				}
			}
		}
        #endregion

        #region 文章を挿入
        public void Add( object oAddObject )
        {
            // Replaces the user's clipboard content, pastes it at the end of the text, empties the
            // clipboard and scrolls to the caret. Passing false means the data is not kept after
            // the application exits.
            Clipboard.SetDataObject( oAddObject ,false );
            base.SelectionStart = this.TextLength;
            base.Paste();
            Clipboard.SetDataObject( "" );
            base.ScrollToCaret();
        }

        /// <summary>
        /// Pastes whatever the clipboard already holds at the end, then empties the clipboard.
        /// </summary>
        public void Add()
        {
            base.SelectionStart = this.TextLength;
            base.Paste();
            Clipboard.SetDataObject( "" );
            base.ScrollToCaret();
        }
        #endregion

        #region バッファ操作
        /// <summary>
        /// UNDOバッファ全削除
        /// </summary>
        public void UndoBuffClear()
        {
            // Keeps only the newest entry, the current state, as the new baseline, so
            // UndoBuffChanged then reports 0. Redo history is left as is.
            while( UndoBuff.Count > 1 )
            {
                UndoBuff.RemoveAt(0);
            }
            if( this.UndoBuffChanged != null )
                this.UndoBuffChanged( this.UndoBuff.Count - 1);
        }
        #endregion

        #region UNDOバッファ追加
        /// <summary>
        /// Works as a FIFO queue: at 11 entries the oldest is dropped before adding, so the count
        /// stays 11. A read-only box records nothing.
        /// </summary>
        private void AddUndoBuff( BuffInfo bi )
        {
            if( this.ReadOnly == false )
            {
                if( UndoBuff.Count >= BUFF_SIZE )
                {
                    UndoBuff.RemoveAt( 0 );
                }
                UndoBuff.Add( bi );
                if( this.UndoBuffChanged != null )
                    this.UndoBuffChanged( this.UndoBuff.Count - 1 );
            }
        }
        private void AddRedoBuff( BuffInfo bi )
		{
            if( this.ReadOnly == false )
            {
                if( RedoBuff.Count >= BUFF_SIZE )
                {
                    RedoBuff.RemoveAt( 0 );
                }
                RedoBuff.Add( bi );
				if( this.RedoBuffChanged != null )
					this.RedoBuffChanged( this.RedoBuff.Count );
            }
		}
        #endregion
    }

    /// <summary>
    /// One undo or redo state, holding the caret position, the full RTF and the ink bytes from
    /// Ink.Save.
    /// </summary>
    public class BuffInfo
    {
        public int      iSelectionStart   = 0;
        public string   rtf               = null;
        public byte[]   inkData   = null;
    }
}
