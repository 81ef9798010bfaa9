/*
 * Provides a drawing tool bar as a user control. A flat toolbar switches between text, marker and
 * highlighter-pen modes, sets the text colour, and offers eraser, clipboard-clear, undo and redo
 * buttons. Every button click passes through toolBar1_ButtonClick, which updates the pushed states
 * and raises the matching event with the current size or colour. The drop-down menu handlers
 * change the stored marker size and the colours, paint a coloured strip onto the matching toolbar
 * icon and move the check mark. For the marker and pen menus they then replay that mode button's
 * click. The host turns the undo and redo buttons on and off through UndoEnabled and RedoEnabled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace KarteControl
{
	/// <summary>
	/// KarteTool の概要の説明です。
	/// </summary>
	public class KarteTool : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Buttons are shown in the order 1, 2, 3, 4, 5, 6, 10, 7, 8, 9, and 4 and 7 are
        /// separators. The click handler tells buttons apart by reference, not by position, so the
        /// order can change without touching it.
        /// </summary>
        private ToolBar toolBar1;
        private ToolBarButton toolBarButton1;
        private ToolBarButton toolBarButton2;
        private ToolBarButton toolBarButton3;
        private ToolBarButton toolBarButton4;
        private ToolBarButton toolBarButton5;
        private ToolBarButton toolBarButton6;
        private ToolBarButton toolBarButton7;
        private ToolBarButton toolBarButton8;
        private ToolBarButton toolBarButton9;
        /// <summary>
        /// Images 1, 2 and 3 are the marker, pen and text-colour icons that the menu handlers
        /// redraw. These indices must stay in step with the buttons' ImageIndex values.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Owner-drawn items whose Color and PenSize values are read by the click handlers. Within
        /// each group (marker size, marker colour, pen colour, text colour), only one item stays
        /// checked: the handler unchecks the whole group and then checks the clicked item.
        /// </summary>
        private KarteMenuItem menuItemマーカー細;
        private KarteMenuItem menuItemマーカー中;
        private KarteMenuItem menuItemマーカー太;
        private KarteMenuItem menuItemマーカー黒;
        private KarteMenuItem menuItemマーカー赤;
        private KarteMenuItem menuItemマーカー青;
        private KarteMenuItem menuItemマーカー黄色;
        private KarteMenuItem menuItemマーカー緑;
        private KarteMenuItem menuItemマーカー色選択;
        private KarteMenuItem menuItem文字色黒;
        private KarteMenuItem menuItem文字色赤;
        private KarteMenuItem menuItem文字色青;
        private KarteMenuItem menuItem文字色黄色;
        private KarteMenuItem menuItem文字色緑;
        private KarteMenuItem menuItem文字色選択;
        private KarteMenuItem menuItem蛍光ペン赤;
        private KarteMenuItem menuItem蛍光ペン青;
        private KarteMenuItem menuItem蛍光ペン黄色;
        private KarteMenuItem menuItem蛍光ペン緑;
        private KarteMenuItem menuItem蛍光ペン色選択;
        private ContextMenu contextMenu文字;
        private ContextMenu contextMenuマーカー;
        private ContextMenu contextMenu蛍光ペン;
        private MenuItem menuItemセパレータ1;
        private MenuItem menuItemセパレータ2;
        private MenuItem menuItemセパレータ3;
        private MenuItem menuItemセパレータ4;
        /// <summary>
        /// Shared by the three custom-colour handlers, each of which sets its starting Color before
        /// showing it.
        /// </summary>
        private ColorDialog colorDialog1;

		/// <summary> 必要なデザイナ変数です。</summary>
	    private System.ComponentModel.IContainer components;

        /// <summary>
        /// Height in pixels of the strip drawn along the bottom of the marker icon, and the size
        /// passed to MarkerClick. It is set from the cast PenSize of the chosen size item.
        /// </summary>
        private int MarkerSize;
        private Color PenColor;
        private Color MarkerColor;
        private Color TextColor;
        /// <summary>
        /// The unpainted marker icon, taken in the constructor. Every marker redraw starts from a
        /// clone of it, so a taller strip from an earlier, larger size cannot show through after
        /// the size shrinks.
        /// </summary>
        private Image PenImage;
        private ToolBarButton toolBarButton10;

        /// <summary>
        /// The designer setup has to run first, because imageList1 must exist before PenImage is
        /// taken from it.
        /// </summary>
        public KarteTool()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // The colour defaults match the items the designer marks as checked (black marker,
            // blue pen, black text). Nothing brings the fields and menus back into line until a
            // menu item is clicked, so the two must be changed together.
            this.MarkerSize = 1;
            this.PenColor = Color.Blue;
            this.MarkerColor = Color.Black;
            this.TextColor = Color.Black;
            this.PenImage = imageList1.Images[1];
        }

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container also holds imageList1, so the image list is released here
            // only when disposing is true, meaning an explicit Dispose rather than a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(KarteTool));
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.contextMenuマーカー = new System.Windows.Forms.ContextMenu();
            this.menuItemマーカー細 = new KarteControl.KarteMenuItem();
            this.menuItemマーカー中 = new KarteControl.KarteMenuItem();
            this.menuItemマーカー太 = new KarteControl.KarteMenuItem();
            this.menuItemセパレータ1 = new System.Windows.Forms.MenuItem();
            this.menuItemマーカー黒 = new KarteControl.KarteMenuItem();
            this.menuItemマーカー赤 = new KarteControl.KarteMenuItem();
            this.menuItemマーカー青 = new KarteControl.KarteMenuItem();
            this.menuItemマーカー黄色 = new KarteControl.KarteMenuItem();
            this.menuItemマーカー緑 = new KarteControl.KarteMenuItem();
            this.menuItemセパレータ2 = new System.Windows.Forms.MenuItem();
            this.menuItemマーカー色選択 = new KarteControl.KarteMenuItem();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.contextMenu蛍光ペン = new System.Windows.Forms.ContextMenu();
            this.menuItem蛍光ペン赤 = new KarteControl.KarteMenuItem();
            this.menuItem蛍光ペン青 = new KarteControl.KarteMenuItem();
            this.menuItem蛍光ペン黄色 = new KarteControl.KarteMenuItem();
            this.menuItem蛍光ペン緑 = new KarteControl.KarteMenuItem();
            this.menuItemセパレータ3 = new System.Windows.Forms.MenuItem();
            this.menuItem蛍光ペン色選択 = new KarteControl.KarteMenuItem();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.contextMenu文字 = new System.Windows.Forms.ContextMenu();
            this.menuItem文字色黒 = new KarteControl.KarteMenuItem();
            this.menuItem文字色赤 = new KarteControl.KarteMenuItem();
            this.menuItem文字色青 = new KarteControl.KarteMenuItem();
            this.menuItem文字色黄色 = new KarteControl.KarteMenuItem();
            this.menuItem文字色緑 = new KarteControl.KarteMenuItem();
            this.menuItemセパレータ4 = new System.Windows.Forms.MenuItem();
            this.menuItem文字色選択 = new KarteControl.KarteMenuItem();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.SuspendLayout();
            // 
            // toolBar1
            // 
            this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButton1,
            this.toolBarButton2,
            this.toolBarButton3,
            this.toolBarButton4,
            this.toolBarButton5,
            this.toolBarButton6,
            this.toolBarButton10,
            this.toolBarButton7,
            this.toolBarButton8,
            this.toolBarButton9});
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(464, 28);
            this.toolBar1.TabIndex = 0;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.ImageIndex = 0;
            this.toolBarButton1.Pushed = true;
            this.toolBarButton1.ToolTipText = "テキスト入力モード";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.DropDownMenu = this.contextMenuマーカー;
            this.toolBarButton2.ImageIndex = 1;
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.toolBarButton2.ToolTipText = "マーカー入力モード";
            // 
            // contextMenuマーカー
            // 
            this.contextMenuマーカー.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemマーカー細,
            this.menuItemマーカー中,
            this.menuItemマーカー太,
            this.menuItemセパレータ1,
            this.menuItemマーカー黒,
            this.menuItemマーカー赤,
            this.menuItemマーカー青,
            this.menuItemマーカー黄色,
            this.menuItemマーカー緑,
            this.menuItemセパレータ2,
            this.menuItemマーカー色選択});
            // 
            // menuItemマーカー細
            // 
            this.menuItemマーカー細.Checked = true;
            this.menuItemマーカー細.Color = System.Drawing.Color.Empty;
            this.menuItemマーカー細.Index = 0;
            this.menuItemマーカー細.OwnerDraw = true;
            this.menuItemマーカー細.PenSize = KarteControl.KarteMenuItem.enumPenSize.thin;
            this.menuItemマーカー細.Text = "細";
            this.menuItemマーカー細.Click += new System.EventHandler(this.menuItemマーカーサイズ_Click);
            // 
            // menuItemマーカー中
            // 
            this.menuItemマーカー中.Color = System.Drawing.Color.Empty;
            this.menuItemマーカー中.Index = 1;
            this.menuItemマーカー中.OwnerDraw = true;
            this.menuItemマーカー中.PenSize = KarteControl.KarteMenuItem.enumPenSize.middle;
            this.menuItemマーカー中.Text = "中";
            this.menuItemマーカー中.Click += new System.EventHandler(this.menuItemマーカーサイズ_Click);
            // 
            // menuItemマーカー太
            // 
            this.menuItemマーカー太.Color = System.Drawing.Color.Empty;
            this.menuItemマーカー太.Index = 2;
            this.menuItemマーカー太.OwnerDraw = true;
            this.menuItemマーカー太.PenSize = KarteControl.KarteMenuItem.enumPenSize.thick;
            this.menuItemマーカー太.Text = "太";
            this.menuItemマーカー太.Click += new System.EventHandler(this.menuItemマーカーサイズ_Click);
            // 
            // menuItemセパレータ1
            // 
            this.menuItemセパレータ1.Index = 3;
            this.menuItemセパレータ1.Text = "-";
            // 
            // menuItemマーカー黒
            // 
            this.menuItemマーカー黒.Checked = true;
            this.menuItemマーカー黒.Color = System.Drawing.Color.Black;
            this.menuItemマーカー黒.Index = 4;
            this.menuItemマーカー黒.OwnerDraw = true;
            this.menuItemマーカー黒.PenSize = KarteControl.KarteMenuItem.enumPenSize.None;
            this.menuItemマーカー黒.Text = "黒";
            this.menuItemマーカー黒.Click += new System.EventHandler(this.menuItemマーカー_Click);
            // 
            // menuItemマーカー赤
            // 
            this.menuItemマーカー赤.Color = System.Drawing.Color.Red;
            this.menuItemマーカー赤.Index = 5;
            this.menuItemマーカー赤.OwnerDraw = true;
            this.menuItemマーカー赤.PenSize = KarteControl.KarteMenuItem.enumPenSize.None;
            this.menuItemマーカー赤.Text = "赤";
            this.menuItemマーカー赤.Click += new System.EventHandler(this.menuItemマーカー_Click);
            // 
            // menuItemマーカー青
            // 
            this.menuItemマーカー青.Color = System.Drawing.Color.Blue;
            this.menuItemマーカー青.Index = 6;
            this.menuItemマーカー青.OwnerDraw = true;
            this.menuItemマーカー青.PenSize = KarteControl.KarteMenuItem.enumPenSize.None;
            this.menuItemマーカー青.Text = "青";
            this.menuItemマーカー青.Click += new System.EventHandler(this.menuItemマーカー_Click);
            // 
            // menuItemマーカー黄色
            // 
            this.menuItemマーカー黄色.Color = System.Drawing.Color.Yellow;
            this.menuItemマーカー黄色.Index = 7;
            this.menuItemマーカー黄色.OwnerDraw = true;
            this.menuItemマーカー黄色.PenSize = KarteControl.KarteMenuItem.enumPenSize.None;
            this.menuItemマーカー黄色.Text = "黄色";
            this.menuItemマーカー黄色.Click += new System.EventHandler(this.menuItemマーカー_Click);
            // 
            // menuItemマーカー緑
            // 
            this.menuItemマーカー緑.Color = System.Drawing.Color.Green;
            this.menuItemマーカー緑.Index = 8;
            this.menuItemマーカー緑.OwnerDraw = true;
            this.menuItemマーカー緑.PenSize = KarteControl.KarteMenuItem.enumPenSize.None;
            this.menuItemマーカー緑.Text = "緑";
            this.menuItemマーカー緑.Click += new System.EventHandler(this.menuItemマーカー_Click);
            // 
            // menuItemセパレータ2
            // 
            this.menuItemセパレータ2.Index = 9;
            this.menuItemセパレータ2.Text = "-";
            // 
            // menuItemマーカー色選択
            // 
            this.menuItemマーカー色選択.Color = System.Drawing.Color.Empty;
            this.menuItemマーカー色選択.Index = 10;
            this.menuItemマーカー色選択.OwnerDraw = true;
            this.menuItemマーカー色選択.PenSize = KarteControl.KarteMenuItem.enumPenSize.None;
            this.menuItemマーカー色選択.Text = "色の選択...";
            this.menuItemマーカー色選択.Click += new System.EventHandler(this.menuItemマーカー色選択_Click);
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.DropDownMenu = this.contextMenu蛍光ペン;
            this.toolBarButton3.ImageIndex = 2;
            this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.toolBarButton3.ToolTipText = "蛍光ペン入力モード";
            // 
            // contextMenu蛍光ペン
            // 
            this.contextMenu蛍光ペン.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem蛍光ペン赤,
            this.menuItem蛍光ペン青,
            this.menuItem蛍光ペン黄色,
            this.menuItem蛍光ペン緑,
            this.menuItemセパレータ3,
            this.menuItem蛍光ペン色選択});
            // 
            // menuItem蛍光ペン赤
            // 
            this.menuItem蛍光ペン赤.Color = System.Drawing.Color.Red;
            this.menuItem蛍光ペン赤.Index = 0;
            this.menuItem蛍光ペン赤.OwnerDraw = true;
            this.menuItem蛍光ペン赤.PenSize = KarteControl.KarteMenuItem.enumPenSize.None;
            this.menuItem蛍光ペン赤.Text = "赤";
            this.menuItem蛍光ペン赤.Click += new System.EventHandler(this.menuItem蛍光ペン_Click);
            // 
            // menuItem蛍光ペン青
            // 
            this.menuItem蛍光ペン青.Checked = true;
            this.menuItem蛍光ペン青.Color = System.Drawing.Color.Blue;
            this.menuItem蛍光ペン青.Index = 1;
            this.menuItem蛍光ペン青.OwnerDraw = true;
            this.menuItem蛍光ペン青.PenSize = KarteControl.KarteMenuItem.enumPenSize.None;
            this.menuItem蛍光ペン青.Text = "青";
            this.menuItem蛍光ペン青.Click += new System.EventHandler(this.menuItem蛍光ペン_Click);
            // 
            // menuItem蛍光ペン黄色
            // 
            this.menuItem蛍光ペン黄色.Color = System.Drawing.Color.Yellow;
            this.menuItem蛍光ペン黄色.Index = 2;
            this.menuItem蛍光ペン黄色.OwnerDraw = true;
            this.menuItem蛍光ペン黄色.PenSize = KarteControl.KarteMenuItem.enumPenSize.None;
            this.menuItem蛍光ペン黄色.Text = "黄色";
            this.menuItem蛍光ペン黄色.Click += new System.EventHandler(this.menuItem蛍光ペン_Click);
            // 
            // menuItem蛍光ペン緑
            // 
            this.menuItem蛍光ペン緑.Color = System.Drawing.Color.Green;
            this.menuItem蛍光ペン緑.Index = 3;
            this.menuItem蛍光ペン緑.OwnerDraw = true;
            this.menuItem蛍光ペン緑.PenSize = KarteControl.KarteMenuItem.enumPenSize.None;
            this.menuItem蛍光ペン緑.Text = "緑";
            this.menuItem蛍光ペン緑.Click += new System.EventHandler(this.menuItem蛍光ペン_Click);
            // 
            // menuItemセパレータ3
            // 
            this.menuItemセパレータ3.Index = 4;
            this.menuItemセパレータ3.Text = "-";
            // 
            // menuItem蛍光ペン色選択
            // 
            this.menuItem蛍光ペン色選択.Color = System.Drawing.Color.Empty;
            this.menuItem蛍光ペン色選択.Index = 5;
            this.menuItem蛍光ペン色選択.OwnerDraw = true;
            this.menuItem蛍光ペン色選択.PenSize = KarteControl.KarteMenuItem.enumPenSize.None;
            this.menuItem蛍光ペン色選択.Text = "色の選択... ";
            this.menuItem蛍光ペン色選択.Click += new System.EventHandler(this.menuItem蛍光ペン色選択_Click);
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButton5
            // 
            this.toolBarButton5.DropDownMenu = this.contextMenu文字;
            this.toolBarButton5.ImageIndex = 3;
            this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.toolBarButton5.ToolTipText = "文字色変更";
            // 
            // contextMenu文字
            // 
            this.contextMenu文字.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem文字色黒,
            this.menuItem文字色赤,
            this.menuItem文字色青,
            this.menuItem文字色黄色,
            this.menuItem文字色緑,
            this.menuItemセパレータ4,
            this.menuItem文字色選択});
            // 
            // menuItem文字色黒
            // 
            this.menuItem文字色黒.Checked = true;
            this.menuItem文字色黒.Color = System.Drawing.Color.Black;
            this.menuItem文字色黒.Index = 0;
            this.menuItem文字色黒.OwnerDraw = true;
            this.menuItem文字色黒.PenSize = KarteControl.KarteMenuItem.enumPenSize.None;
            this.menuItem文字色黒.Text = "黒";
            this.menuItem文字色黒.Click += new System.EventHandler(this.menuItem文字色_Click);
            // 
            // menuItem文字色赤
            // 
            this.menuItem文字色赤.Color = System.Drawing.Color.Red;
            this.menuItem文字色赤.Index = 1;
            this.menuItem文字色赤.OwnerDraw = true;
            this.menuItem文字色赤.PenSize = KarteControl.KarteMenuItem.enumPenSize.None;
            this.menuItem文字色赤.Text = "赤";
            this.menuItem文字色赤.Click += new System.EventHandler(this.menuItem文字色_Click);
            // 
            // menuItem文字色青
            // 
            this.menuItem文字色青.Color = System.Drawing.Color.Blue;
            this.menuItem文字色青.Index = 2;
            this.menuItem文字色青.OwnerDraw = true;
            this.menuItem文字色青.PenSize = KarteControl.KarteMenuItem.enumPenSize.None;
            this.menuItem文字色青.Text = "青";
            this.menuItem文字色青.Click += new System.EventHandler(this.menuItem文字色_Click);
            // 
            // menuItem文字色黄色
            // 
            this.menuItem文字色黄色.Color = System.Drawing.Color.Yellow;
            this.menuItem文字色黄色.Index = 3;
            this.menuItem文字色黄色.OwnerDraw = true;
            this.menuItem文字色黄色.PenSize = KarteControl.KarteMenuItem.enumPenSize.None;
            this.menuItem文字色黄色.Text = "黄色";
            this.menuItem文字色黄色.Click += new System.EventHandler(this.menuItem文字色_Click);
            // 
            // menuItem文字色緑
            // 
            this.menuItem文字色緑.Color = System.Drawing.Color.Green;
            this.menuItem文字色緑.Index = 4;
            this.menuItem文字色緑.OwnerDraw = true;
            this.menuItem文字色緑.PenSize = KarteControl.KarteMenuItem.enumPenSize.None;
            this.menuItem文字色緑.Text = "緑";
            this.menuItem文字色緑.Click += new System.EventHandler(this.menuItem文字色_Click);
            // 
            // menuItemセパレータ4
            // 
            this.menuItemセパレータ4.Index = 5;
            this.menuItemセパレータ4.Text = "-";
            // 
            // menuItem文字色選択
            // 
            this.menuItem文字色選択.Color = System.Drawing.Color.Empty;
            this.menuItem文字色選択.Index = 6;
            this.menuItem文字色選択.OwnerDraw = true;
            this.menuItem文字色選択.PenSize = KarteControl.KarteMenuItem.enumPenSize.None;
            this.menuItem文字色選択.Text = "色の選択...";
            this.menuItem文字色選択.Click += new System.EventHandler(this.menuItem文字色選択_Click);
            // 
            // toolBarButton6
            // 
            this.toolBarButton6.ImageIndex = 5;
            this.toolBarButton6.ToolTipText = "消しゴム";
            // 
            // toolBarButton10
            // 
            this.toolBarButton10.ImageIndex = 8;
            this.toolBarButton10.ToolTipText = "クリップボードの内容をクリア";
            // 
            // toolBarButton7
            // 
            this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButton8
            // 
            this.toolBarButton8.Enabled = false;
            this.toolBarButton8.ImageIndex = 6;
            this.toolBarButton8.ToolTipText = "元に戻す";
            // 
            // toolBarButton9
            // 
            this.toolBarButton9.Enabled = false;
            this.toolBarButton9.ImageIndex = 7;
            this.toolBarButton9.ToolTipText = "やり直し";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // KarteTool
            // 
            this.Controls.Add(this.toolBar1);
            this.Name = "KarteTool";
            this.Size = new System.Drawing.Size(464, 160);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Signature for events that hand out a single colour: TextColorClick passes TextColor and
        /// PenClick passes PenColor.
        /// </summary>
        public delegate void ColorClickHandler(Color selColor);
        /// <summary>
        /// Backing delegates for the explicit events below. Each one stays null while nobody
        /// subscribes, which is why every raise in the click handler is guarded by a null check.
        /// </summary>
        private ColorClickHandler ColorClick1;
        private ColorClickHandler ColorClick2;
        private SizeColorClickHandler SizeColorClick;
        private TextClickHandler TextClick1;
        private EraserClickHandler EraserClick1;
        private ClearClickHandler ClearClick1;
        private UndoActionHandler UndoClick1;
        private UndoActionHandler RedoClick1;

        /// <summary>
        /// Each accessor combines the handler into, or removes it from, its own backing field.
        /// ColorClick1 serves the text colour and ColorClick2 the pen.
        /// </summary>
        public event ColorClickHandler TextColorClick
        {
            add { ColorClick1 = (ColorClickHandler)Delegate.Combine(this.ColorClick1, value); }
            remove { ColorClick1 = (ColorClickHandler)Delegate.Remove(this.ColorClick1, value); }
        }

        public event ColorClickHandler PenClick
        {
            add { ColorClick2 = (ColorClickHandler)Delegate.Combine(this.ColorClick2, value); }
            remove { ColorClick2 = (ColorClickHandler)Delegate.Remove(this.ColorClick2, value); }
        }

        /// <summary>
        /// Raised with MarkerSize and MarkerColor whenever marker mode is chosen, including the
        /// replayed clicks from the marker menu.
        /// </summary>
        public event SizeColorClickHandler MarkerClick
        {
            add { SizeColorClick = (SizeColorClickHandler)Delegate.Combine(this.SizeColorClick, value); }
            remove { SizeColorClick = (SizeColorClickHandler)Delegate.Remove(this.SizeColorClick, value); }
        }

        public event TextClickHandler TextClick
        {
            add { TextClick1 = (TextClickHandler)Delegate.Combine(this.TextClick1, value); }
            remove { TextClick1 = (TextClickHandler)Delegate.Remove(this.TextClick1, value); }
        }

        public event EraserClickHandler EraserClick
        {
            add { EraserClick1 = (EraserClickHandler)Delegate.Combine(this.EraserClick1, value); }
            remove { EraserClick1 = (EraserClickHandler)Delegate.Remove(this.EraserClick1, value); }
        }

        public event ClearClickHandler ClearClick
        {
            add { ClearClick1 = (ClearClickHandler)Delegate.Combine(this.ClearClick1, value); }
            remove { ClearClick1 = (ClearClickHandler)Delegate.Remove(this.ClearClick1, value); }
        }

        /// <summary>
        /// Undo and redo share one handler type but have separate backing fields, so each button
        /// raises only its own event.
        /// </summary>
        public event UndoActionHandler UndoClick
        {
            add { UndoClick1 = (UndoActionHandler)Delegate.Combine(this.UndoClick1, value); }
            remove { UndoClick1 = (UndoActionHandler)Delegate.Remove(this.UndoClick1, value); }
        }

        public event UndoActionHandler RedoClick
        {
            add { RedoClick1 = (UndoActionHandler)Delegate.Combine(this.RedoClick1, value); }
            remove { RedoClick1 = (UndoActionHandler)Delegate.Remove(this.RedoClick1, value); }
        }

        /// <summary>
        /// iSize carries MarkerSize, the strip height taken from the chosen item's PenSize.
        /// </summary>
        public delegate void SizeColorClickHandler(int iSize, Color selColor);
        public delegate void TextClickHandler();
        public delegate void EraserClickHandler();
        public delegate void ClearClickHandler();
        public delegate void UndoActionHandler();

        // プロパティの宣言
        bool _PenOnly = false;
        /// <summary>
        /// When set to true, this hides every button except marker (2) and eraser (6) and pushes
        /// the marker button; setting false shows them again and releases marker. The text button's
        /// pushed state is left unchanged, which the eraser branch has to allow for.
        /// </summary>
        public bool PenOnly
        {
            get { return _PenOnly; }
            set
            {
                _PenOnly = value;
                this.toolBarButton1.Visible = !value; // 文字
                this.toolBarButton3.Visible = !value; // 蛍光ペン
                this.toolBarButton4.Visible = !value;
                this.toolBarButton5.Visible = !value; // 文字色
                this.toolBarButton7.Visible = !value;
                this.toolBarButton8.Visible = !value;
                this.toolBarButton9.Visible = !value; 
                this.toolBarButton10.Visible = !value;
                this.toolBarButton2.Pushed = value;
            }
        }

        /// <summary>
        /// Dispatches by comparing the clicked button with each field. The menu handlers also call
        /// this directly with a constructed ToolBarButtonClickEventArgs, so picking a marker or pen
        /// option switches the mode and raises the event in the same way as a real click.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            // テキスト入力モードボタン
            if (e.Button.Equals(this.toolBarButton1))
            {
                // The three mode buttons work as a radio group: the chosen one is pushed, the
                // other two and the eraser are released, and the text-colour button is usable only
                // in text mode.
                this.toolBarButton1.Pushed = true;
                this.toolBarButton2.Pushed = false;
                this.toolBarButton3.Pushed = false;
                toolBarButton5.Enabled = true;
                this.toolBarButton6.Pushed = false; // 消しゴムボタン
                // The clipboard is emptied only when a subscriber exists, just before that
                // subscriber is notified. The same pattern is used for the marker and pen modes.
                if (this.TextClick1 != null)
                {
                    Clipboard.SetDataObject("");
                    this.TextClick1();
                }
            }
            // マーカー入力モードボタン
            else if (e.Button.Equals(this.toolBarButton2))
            {
                this.toolBarButton1.Pushed = false;
                this.toolBarButton2.Pushed = true;
                this.toolBarButton3.Pushed = false;
                toolBarButton5.Enabled = false;
                this.toolBarButton6.Pushed = false;
                if (this.SizeColorClick != null)
                {
                    Clipboard.SetDataObject("");
                    this.SizeColorClick(MarkerSize,MarkerColor);
                }
            }
            // 蛍光ペン入力モードボタン
            else if (e.Button.Equals(this.toolBarButton3))
            {
                this.toolBarButton1.Pushed = false;
                this.toolBarButton2.Pushed = false;
                this.toolBarButton3.Pushed = true;
                toolBarButton5.Enabled = false;
                this.toolBarButton6.Pushed = false;
                if (this.ColorClick2 != null)
                {
                    Clipboard.SetDataObject("");
                    this.ColorClick2 (PenColor);
                }
            }
            //文字色ボタン
            if (e.Button.Equals(this.toolBarButton5))
            {
                // This event is raised only by clicking the button face itself. Picking a colour
                // from its menu updates TextColor but raises nothing.
                if (this.ColorClick1 != null)
                {
                    this.ColorClick1 (TextColor);
                }	
            }
            // 消しゴムボタン
            if (e.Button.Equals(this.toolBarButton6))
            {
                // In text mode the eraser does not take the pushed state. With PenOnly, the hidden
                // text button still reads pushed from its initial state. Without the _PenOnly test
                // the eraser could therefore never push there. The text button is not released by
                // this branch.
                if (this.toolBarButton1.Pushed == false || this._PenOnly)
                {
                    this.toolBarButton2.Pushed = false;
                    this.toolBarButton3.Pushed = false;
                    this.toolBarButton6.Pushed = true;
                }
                // EraserClick is raised in every mode, including text mode, where no button state
                // changes.
                if (this.EraserClick1 != null)
                {
                    this.EraserClick1 ();
                }
            }
            // クリアボタン
            if (e.Button.Equals(this.toolBarButton10))
            {
                // The clipboard is cleared whether or not anyone subscribes, and no event is
                // raised.
                Clipboard.SetDataObject("");
            }
            // Undoボタン
            if (e.Button.Equals(this.toolBarButton8))
            {
                // Undo and redo only notify subscribers; whether the buttons are enabled is
                // decided by the host through UndoEnabled and RedoEnabled.
                if (this.UndoClick1 != null)
                {
                    this.UndoClick1 ();
                }
            }
            // Redoボタン
            if (e.Button.Equals(this.toolBarButton9))
            {
                if (this.RedoClick1 != null)
                {
                    this.RedoClick1 ();
                }
            }
        }

        // Markerサイズ変更
        private void menuItemマーカーサイズ_Click(object sender, System.EventArgs e)
        {
            // The cast turns the item's enumPenSize into a pixel height. For example, a value of 3
            // fills y = 13 to 15 across the full 16-pixel width. The strip is drawn on a fresh
            // clone in the current MarkerColor, so the icon shows both settings.
            KarteMenuItem m1 = (KarteMenuItem)sender;
            this.MarkerSize = (int)m1.PenSize;
            Image PenMarkerImage = (Image)this.PenImage.Clone();
            Graphics PenMarkerGraphic = Graphics.FromImage(PenMarkerImage);
            SolidBrush PenMarkerBrush = new SolidBrush (this.MarkerColor);
            PenMarkerGraphic.FillRectangle(PenMarkerBrush,0,16-this.MarkerSize,16,this.MarkerSize);	
            // Replacing the list entry and refreshing shows the new icon. The closing call replays
            // a marker button click, so marker mode is entered and MarkerClick fires with the new
            // size.
            this.imageList1.Images[1] = PenMarkerImage;
            this.menuItemマーカー細.Checked = false;
            this.menuItemマーカー中.Checked = false;
            this.menuItemマーカー太.Checked = false;
            m1.Checked = true;
            this.Refresh();
            this.toolBar1_ButtonClick(this.toolBar1, new System.Windows.Forms.ToolBarButtonClickEventArgs(this.toolBarButton2));
        }

        // Markerの色変更
        private void menuItemマーカー_Click(object sender, System.EventArgs e)
        {
            // This mirrors the size handler but keeps the current MarkerSize. The custom-colour
            // item is unchecked as well, so only one colour in the group shows as selected.
            KarteMenuItem m1 = (KarteMenuItem)sender;
            this.MarkerColor = m1.Color;
            Image PenMarkerImage = (Image)this.PenImage.Clone();
            Graphics PenMarkerGraphic = Graphics.FromImage(PenMarkerImage);
            SolidBrush PenMarkerBrush = new SolidBrush (this.MarkerColor);
            PenMarkerGraphic.FillRectangle(PenMarkerBrush,0,16-this.MarkerSize,16,this.MarkerSize);	
            this.imageList1.Images[1] = PenMarkerImage;
            this.menuItemマーカー黒.Checked = false;
            this.menuItemマーカー赤.Checked = false;
            this.menuItemマーカー青.Checked = false;
            this.menuItemマーカー黄色.Checked = false;
            this.menuItemマーカー緑.Checked = false;
            this.menuItemマーカー色選択.Checked = false;
            m1.Checked = true;
            this.Refresh();
            this.toolBar1_ButtonClick(this.toolBar1, new System.Windows.Forms.ToolBarButtonClickEventArgs(this.toolBarButton2));
        }

        // Markerの色選択
        private void menuItemマーカー色選択_Click(object sender, System.EventArgs e)
        {
            // The dialog opens on black the first time, because the custom item's Color starts out
            // Empty, and on the last picked colour after that. Cancelling leaves all state, icons
            // and checks unchanged.
            if (this.menuItemマーカー色選択.Color.Equals (Color.Empty))
            {
                this.colorDialog1.Color = Color.Black;
            }
            else
            {
                this.colorDialog1.Color = this.menuItemマーカー色選択.Color;
            }
            if (this.colorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // The picked colour is stored on the item itself, so the item remembers it and the
                // dialog starts from it next time.
                this.menuItemマーカー色選択.Color = this.colorDialog1.Color;
                this.MarkerColor = this.menuItemマーカー色選択.Color;
                Image PenMarkerImage = (Image)this.PenImage.Clone();
                Graphics PenMarkerGraphic = Graphics.FromImage(PenMarkerImage);
                SolidBrush PenMarkerBrush = new SolidBrush (this.MarkerColor);
                PenMarkerGraphic.FillRectangle(PenMarkerBrush,0,16-this.MarkerSize,16,this.MarkerSize);	
                this.imageList1.Images[1] = PenMarkerImage;
                this.menuItemマーカー黒.Checked = false;
                this.menuItemマーカー赤.Checked = false;
                this.menuItemマーカー青.Checked = false;
                this.menuItemマーカー黄色.Checked = false;
                this.menuItemマーカー緑.Checked = false;
                this.menuItemマーカー色選択.Checked = true;
                this.Refresh();
                this.toolBar1_ButtonClick(this.toolBar1, new System.Windows.Forms.ToolBarButtonClickEventArgs(this.toolBarButton2));
            }
        }

        // 蛍光ペンの色変更
        private void menuItem蛍光ペン_Click(object sender, System.EventArgs e)
        {
            // Unlike the marker, this draws straight onto image 2 rather than a clean copy. The
            // strip always covers rows 14 and 15, so each new colour is painted over the previous
            // strip.
            KarteMenuItem m1 = (KarteMenuItem)sender;
            this.PenColor = m1.Color;
            Image PenImage = (Image)this.imageList1.Images[2];
            Graphics PenGraphic = Graphics.FromImage(PenImage);
            SolidBrush PenBrush = new SolidBrush (this.PenColor);
            PenGraphic.FillRectangle(PenBrush,0,14,16,2);	
            this.imageList1.Images[2] = PenImage;
            this.menuItem蛍光ペン赤.Checked = false;
            this.menuItem蛍光ペン青.Checked = false;
            this.menuItem蛍光ペン黄色.Checked = false;
            this.menuItem蛍光ペン緑.Checked = false;
            this.menuItem蛍光ペン色選択.Checked = false;
            m1.Checked = true;
            this.Refresh();
            // Replays a pen button click, so pen mode is entered and PenClick fires with the new
            // colour.
            this.toolBar1_ButtonClick(this.toolBar1, new System.Windows.Forms.ToolBarButtonClickEventArgs(this.toolBarButton3));
        }

        // 蛍光ペンの色選択
        private void menuItem蛍光ペン色選択_Click(object sender, System.EventArgs e)
        {
            // Same flow as the marker's custom colour: start on black until a colour has been
            // picked, and change nothing on cancel.
            if (this.menuItem蛍光ペン色選択.Color.Equals (Color.Empty))
            {
                this.colorDialog1.Color = Color.Black;
            }
            else
            {
                this.colorDialog1.Color = this.menuItem蛍光ペン色選択.Color;
            }
            if (this.colorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                this.menuItem蛍光ペン色選択.Color = this.colorDialog1.Color;
                this.PenColor = this.menuItem蛍光ペン色選択.Color;
                Image PenImage = (Image)this.imageList1.Images[2];
                Graphics PenGraphic = Graphics.FromImage(PenImage);
                SolidBrush PenBrush = new SolidBrush (this.PenColor);
                PenGraphic.FillRectangle(PenBrush,0,14,16,2);	
                this.imageList1.Images[2] = PenImage;
                this.menuItem蛍光ペン赤.Checked = false;
                this.menuItem蛍光ペン青.Checked = false;
                this.menuItem蛍光ペン黄色.Checked = false;
                this.menuItem蛍光ペン緑.Checked = false;
                this.menuItem蛍光ペン色選択.Checked = true;
                this.Refresh();
                this.toolBar1_ButtonClick(this.toolBar1, new System.Windows.Forms.ToolBarButtonClickEventArgs(this.toolBarButton3));
            }
        }


        // 文字色の色変更
        private void menuItem文字色_Click(object sender, System.EventArgs e)
        {
            // Same as the pen handler but on image 3, covering rows 13 to 15. No button click is
            // replayed, so the current mode stays as it is and subscribers receive the colour only
            // on the next click of the text-colour button.
            KarteMenuItem m1 = (KarteMenuItem)sender;
            this.TextColor = m1.Color;
            Image TextImage = (Image)this.imageList1.Images[3];
            Graphics TextGraphic = Graphics.FromImage(TextImage);
            SolidBrush PenBrush = new SolidBrush (this.TextColor);
            TextGraphic.FillRectangle(PenBrush,0,13,16,3);	
            this.imageList1.Images[3] = TextImage;
            this.menuItem文字色黒.Checked = false;
            this.menuItem文字色赤.Checked = false;
            this.menuItem文字色青.Checked = false;
            this.menuItem文字色黄色.Checked = false;
            this.menuItem文字色緑.Checked = false;
            this.menuItem文字色選択.Checked = false;
            m1.Checked = true;
            this.Refresh();
        }

        // 文字色の色選択
        private void menuItem文字色選択_Click(object sender, System.EventArgs e)
        {
            // Opens on black until a custom colour has been picked. On OK, the item keeps the
            // picked colour and becomes the checked one.
            if (this.menuItem文字色選択.Color.Equals (Color.Empty))
            {
                this.colorDialog1.Color = Color.Black;
            }
            else
            {
                this.colorDialog1.Color = this.menuItem文字色選択.Color;
            }
            if (this.colorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                this.menuItem文字色選択.Color = this.colorDialog1.Color;
                this.TextColor = this.menuItem文字色選択.Color;
                Image TextImage = (Image)this.imageList1.Images[3];
                Graphics TextGraphic = Graphics.FromImage(TextImage);
                SolidBrush PenBrush = new SolidBrush (this.TextColor);
                TextGraphic.FillRectangle(PenBrush,0,13,16,3);	
                this.imageList1.Images[3] = TextImage;
                this.menuItem文字色黒.Checked = false;
                this.menuItem文字色赤.Checked = false;
                this.menuItem文字色青.Checked = false;
                this.menuItem文字色黄色.Checked = false;
                this.menuItem文字色緑.Checked = false;
                this.menuItem文字色選択.Checked = true;
                this.Refresh();
            }
        }

        /// <summary>
        /// Called by the host as its undo history changes. Both the undo and redo buttons start
        /// disabled.
        /// </summary>
        public void UndoEnabled(bool bFlg)
        {
            this.toolBarButton8.Enabled = bFlg ;
            this.Refresh();
        }
        public void RedoEnabled(bool bFlg)
        {
            this.toolBarButton9.Enabled = bFlg ;
            this.Refresh();
        }
    }
}
