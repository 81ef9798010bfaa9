/*
 * Owned tool windows that keep a front-to-back list of themselves in their owner and mirror that
 * list into the real Win32 stacking order. Assigning Owner adds the form to the owner's arChild
 * list, and activation moves it to index 0. The Zオーダー property reads or rewrites that index and
 * then calls SetWindowPos to slot the window directly behind the form listed before it. Closing an
 * owned form only hides it, and key presses are passed up to the owner first. A linked menu item's
 * check mark follows the visibility, and the ShowHide flag locks a form hidden so the Visible
 * setter can no longer show it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
 
namespace KarteControl
{
	/// <summary>
	/// KarteForm の概要の説明です。
	/// </summary>
	public class KarteForm : System.Windows.Forms.Form 
    {
        // z-order用定数

        private const int SWP_NOSIZE         = 0x0001;
        /// <summary>
        /// Flag values for the uFlags argument of the Win32 SetWindowPos call; the methods below
        /// combine SWP_NOACTIVATE with SWP_NOSIZE and/or SWP_NOMOVE so that only one aspect of the
        /// window changes.
        /// </summary>
        private const int SWP_NOMOVE         = 0x0002;
        private const int SWP_NOZORDER       = 0x0004;
        private const int SWP_NOREDRAW       = 0x0008;
        private const int SWP_NOACTIVATE     = 0x0010;
        private const int SWP_FRAMECHANGED   = 0x0020; // The frame changed: send 
        private const int SWP_SHOWWINDOW     = 0x0040;
        private const int SWP_HIDEWINDOW     = 0x0080;
        private const int SWP_NOCOPYBITS     = 0x0100;
        private const int SWP_NOOWNERZORDER  = 0x0200;
        private const int SWP_DRAWFRAME      = SWP_FRAMECHANGED;
        private const int SWP_NOREPOSITION   = SWP_NOOWNERZORDER;
        private const int ABS_SIZE           = 5;

        //Windows定義
        [DllImport("user32.dll")]
        private static extern bool SetWindowPos( 
            IntPtr myhWnd,            // ウィンドウのハンドル
            IntPtr hWndInsertAfter,   // 配置順序のハンドル
            int     x,                // 水平位置
            int     y,                // 垂直位置
            int     cx,               // 幅
            int     cy,               // 高さ
            uint    nFlags );         // ウィンドウ位置のオプション

        #region メンバ変数
        private System.Windows.Forms.ContextMenu contextMenu1;

        /// <summary>
        /// Owned forms in front-to-back order, where index 0 is the most recently activated or
        /// explicitly front-most child. Zオーダー and the SetWindowPos overloads place a form behind
        /// the entry listed before it, and they cast every entry to KarteForm.
        /// </summary>
        protected System.Collections.ArrayList arChild;  // このフォームが保持しているフォームの配列

        /// <summary>
        /// Holds the last index computed or assigned through Zオーダー, with -1 meaning no owner or not
        /// listed; the getter recomputes it before every return.
        /// </summary>
        private int _Zオーダー = -1;  // z-order用変数（親側から保持）

        private System.Windows.Forms.MenuItem _menuItem = null;

        private bool _Hide = false;

        private bool MagnetFlg;
        #endregion
 
        #region プロパティー
        /// <summary>
        /// Hides Form.Visible, so the guard applies only when the form is used through a KarteForm
        /// reference. While ShowHide is true every assignment is ignored; otherwise the value is
        /// applied and the linked menu item's check mark is set to the resulting visibility.
        /// </summary>
        public new bool Visible
		{
			get 
			{
				return base.Visible;
			}
			set 
			{
				if (! _Hide)
				{
					base.Visible = value;
					if (_menuItem != null)
					{
						_menuItem.Checked = base.Visible;
					}
				}
			} 
		}

		public new Form Owner
		{
			get 
			{
				return base.Owner;
			}
			set 
			{
                base.Owner = value;  // 親フォームセット（安全な右のセットはしない）

                // The owner must be a KarteForm because its arChild list is used, and the form
                // goes in at index 0 (front-most). Maximized bounds are x = owner Left, y = owner
                // Height, width = owner Width, height = primary working-area height minus owner
                // Height; e.g. an owner 200 high on a 1040-pixel working area gives 840.
                if (base.Owner != null)
				{
                    KarteForm f = (KarteForm)Owner;
                    f.arChild.Insert(0, this);  // 親に保持
                    // 最大化時の大きさ
                    MaximizedBounds = new Rectangle(Owner.Left, Owner.Height, Owner.Width, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - Owner.Height);
				}
			} 
		}

        /// <summary>
        /// The getter does a linear search of the owner's list and returns the position (0 =
        /// front-most), or -1 when there is no owner or the form is not listed.
        /// </summary>
        public int Zオーダー
		{
			get 
			{
                _Zオーダー = -1;
				if (Owner != null)
				{
					KarteForm f = (KarteForm)Owner;
					for (int i = 0; i < f.arChild.Count; i++)
					{
						if (f.arChild[i] == this)
						{
							_Zオーダー = i;
							break;
						}
					}
				}
                return _Zオーダー;
			} 
			set 
			{
                _Zオーダー = -1;
                if (Owner != null)
				{
					KarteForm f = (KarteForm)Owner;

					// Clamp to the valid range: anything at or past Count goes to the last slot,
					// anything at or below zero goes to the front. Removing first and then
					// inserting at the clamped value keeps one entry per form; e.g. list [A,B,C]
					// with C set to 1 becomes [A,C,B].
					if (value >= f.arChild.Count)
					{
                        value = f.arChild.Count - 1;  // 最新にセット
					}
					else if (value <= 0)
					{
                        value = 0;   // 最前面へセット
					}

                    f.arChild.Remove(this);      // 配列から削除
					f.arChild.Insert(value, this);  // 配列へセット

                    // z-orderへのセット
					if (value <= 0)
					{
						// 最前面へセット
						SetWindowPos(this.Handle,(IntPtr)0,Location.X,Location.Y,this.Size.Width,this.Size.Height,SWP_NOACTIVATE | SWP_NOSIZE | SWP_NOMOVE); 
					}
					else
					{
						// Insert this window directly behind the form now listed before it, e.g.
						// behind A in [A,C,B]. The index-0 branch above passes a zero handle,
						// which is HWND_TOP. NOSIZE and NOMOVE leave the bounds alone, and
						// NOACTIVATE leaves focus where it is.
						KarteForm fbefo = (KarteForm)f.arChild[value-1];
						SetWindowPos(this.Handle,fbefo.Handle,Location.X,Location.Y,this.Size.Width,this.Size.Height,SWP_NOACTIVATE | SWP_NOSIZE | SWP_NOMOVE); 
					}
				}
			}
		}

		/// <summary>
		/// Links a menu item whose check mark mirrors this form's visibility and whose click
		/// toggles it. The handler is detached from the previously linked item first, so that item
		/// stops toggling this form once the link moves.
		/// </summary>
		public System.Windows.Forms.MenuItem menuItem
		{
			set 
			{
                // すでにクリックイベントがセットされていたら、クリアしておく（他のフォームと共有するメニューの場合があるから）
				if (_menuItem != null)
				{
					_menuItem.Click -= new System.EventHandler(menuItem_Click);
				}

				_menuItem = value;

                // メニューアイテムクリック
				_menuItem.Click += new System.EventHandler(menuItem_Click);
			} 
		}

		/// <summary>
		/// Locks the form hidden (true) or releases it (false), writing base.Visible directly so
		/// the guard in Visible does not block it. Any assignment also makes the linked menu item
		/// invisible.
		/// </summary>
		public bool ShowHide
		{
			get 
			{
				return _Hide;
			}
			set 
			{
				_Hide = value;
				base.Visible = ! _Hide;
				if (_menuItem != null)
				{
					_menuItem.Visible = false;
				}
			} 
		}
        #endregion

        #region System.Windows.Forms.Form 生成コード
        private void InitializeComponent()
        {
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            // 
            // KarteForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KarteForm";
        }
        #endregion

        public KarteForm()
        {
            InitializeComponent();

            // The list must exist before any child sets this form as its Owner, because that
            // setter inserts into it.
            arChild = new ArrayList();
        }

        /// <summary>
        /// フォームアクティブ化時
        /// ・自分の親に持たせている子の配列への位置付けを最新にしておく
        /// </summary>
        /// <param name="e"></param>
        protected override void OnActivated(EventArgs e)
        {
            // Moving the form to index 0 on every activation keeps arChild in
            // most-recently-activated-first order, which Zオーダー reports and the SetWindowPos
            // overloads reuse.
            if (Owner != null)
            {
                KarteForm f = (KarteForm)Owner;
                f.arChild.Remove(this);
                f.arChild.Insert(0, this);
            }
            base.OnActivated(e);  // コールバックのアクティブ化イベントを起こす
        }

        /// <summary>
        /// 閉じる時
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Owned forms are never really closed: the close is cancelled, the form is hidden
            // through Visible and focus returns to the owner. Forms without an owner close
            // normally.
            if (Owner != null)
            {
                this.Visible = false;	  // キャンセル（&非表示）
                e.Cancel = true;
                Owner.Select();  // 親の選択
            }
            base.OnClosing(e);    // コールバックのクローズ開始イベントを起こす
        }

        /// <summary>
        /// キーダウン在中時
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Key presses reach the owner's OnKeyDown before this form's own handling. Since the
            // owner does the same, a press climbs through every owning KarteForm, and the top one
            // handles it first with the same KeyEventArgs.
            if (Owner != null)
            {
                KarteForm m_Karte = (KarteForm)Owner;
                m_Karte.OnKeyDown(e);  // 親の「OnKeyDown」を実行
            }
            base.OnKeyDown(e);     // コールバックのキーダウンイベントを起こす
        }

        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
        }

        /// <summary>
        /// Empty hook that derived forms can override.
        /// </summary>
        public virtual void Init()
		{
		}
        /// <summary>
        /// 位置のセット
        /// </summary>
        /// <param name="location">場所</param>
        /// <param name="size">大きさ</param>
        /// <param name="visibleFlg">表示状態</param>
        /// <param name="zorder">z-order</param>
        public void SetWindowPropaty(Point location,Size size,bool visibleFlg, int zorder)
        {
            // Location and Size are applied first; the Zオーダー assignment at the end changes only
            // the stacking order (NOMOVE | NOSIZE), so it keeps them.
            this.Location = location;
            this.Size = size;

            // While ShowHide is set, the requested visibility is not used.
            if (_Hide)
            {
                Visible = false;
            }
            else
            {
                Visible = visibleFlg;
            }

            this.Zオーダー = zorder;
        }

        /// <summary>
        /// 場所のセット
        /// </summary>
        /// <param name="location">場所</param>
		public void SetWindowPos(Point location)
		{
			// Moves the window without resizing while restating its stacking slot: index 0 or -1
			// goes to the top, and any other index goes behind the previous entry in the owner's
			// list. Nothing happens when the form has no owner.
			if (this.Owner != null)
			{
                int No = Zオーダー;
				if (No <= 0)
				{
					SetWindowPos(this.Handle,(IntPtr)0,location.X,location.Y,this.Size.Width,this.Size.Height,SWP_NOACTIVATE | SWP_NOSIZE); 
				}
				else
				{
					KarteForm fowner = (KarteForm)this.Owner;
					KarteForm fbefo = (KarteForm)fowner.arChild[No-1];
					SetWindowPos(this.Handle,fbefo.Handle,location.X,location.Y,this.Size.Width,this.Size.Height,SWP_NOACTIVATE | SWP_NOSIZE); 
				}
			}
		}

        /// <summary>
        /// 大きさのセット
        /// </summary>
        /// <param name="size">大きさ</param>
		public void SetWindowPos(Size size)
		{
			// Same stacking rule as the Point overload, but it resizes while keeping the position.
			if (this.Owner != null)
			{
				int No = Zオーダー;
				if (No <= 0)
				{
					SetWindowPos(this.Handle,(IntPtr)0,this.Location.X,this.Location.Y,size.Width,size.Height,SWP_NOACTIVATE | SWP_NOMOVE); 
				}
				else
				{
					KarteForm fowner = (KarteForm)this.Owner;
					KarteForm fbefo = (KarteForm)fowner.arChild[No-1];
					SetWindowPos(this.Handle,fbefo.Handle,this.Location.X,this.Location.Y,size.Width,size.Height,SWP_NOACTIVATE | SWP_NOMOVE); 
				}
			}
		}

        /// <summary>
        /// 場所と大きさのセット
        /// </summary>
        /// <param name="location">場所</param>
        /// <param name="size">大きさ</param>
        public void SetWindowPos(Point location, Size size)
		{
			// Same stacking rule, applying position and size together.
			if (this.Owner != null)
			{
   				int No = Zオーダー;
				if (No <= 0)
				{
					SetWindowPos(this.Handle,(IntPtr)0,location.X,location.Y,size.Width,size.Height,SWP_NOACTIVATE); 
				}
				else
				{
					KarteForm fowner = (KarteForm)this.Owner;
					KarteForm fbefo = (KarteForm)fowner.arChild[No-1];
					SetWindowPos(this.Handle,fbefo.Handle,location.X,location.Y,size.Width,size.Height,SWP_NOACTIVATE); 
				}
			}
		}

        /// <summary>
        /// 場所、大きさ、表示のセット
        /// </summary>
        /// <param name="location">場所</param>
        /// <param name="size">大きさ</param>
        /// <param name="bViewFlg">表示状態</param>
		public void SetWindowPos(Point location, Size size, bool bViewFlg)
		{
            // Puts the window at the top of the stacking order and shows or hides it through Win32
            // flags alone, without SWP_NOACTIVATE. This bypasses the Visible property, so ShowHide
            // and the menu item's check mark are neither consulted nor updated.
            if (this.Owner != null)
			{
				if (bViewFlg)
				{
					SetWindowPos(this.Handle,(IntPtr)0,location.X,location.Y,size.Width,size.Height,SWP_SHOWWINDOW); 
				}
				else
				{
					SetWindowPos(this.Handle,(IntPtr)0,location.X,location.Y,size.Width,size.Height,SWP_HIDEWINDOW); 
				}
			}
		}

		/// <summary>
        /// メニューアイテムのクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItem_Click(object sender, System.EventArgs e)
		{
			// Toggles from the menu's current check state: a checked item hides the form and an
			// unchecked one shows it, after which the Visible setter re-syncs the check. A locked
			// form stays hidden.
			if (_Hide)
			{
				Visible = false;
				return;
			}
			Visible = ! _menuItem.Checked;
		}

  	}
}
