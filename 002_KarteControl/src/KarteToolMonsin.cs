/*
 * Hosts a flat toolbar whose clicks are turned into parameterless events a host form subscribes
 * to, one event per button. A click on any button goes through toolBar1_ButtonClick, which picks
 * the event from the clicked button's ImageIndex. The bool properties let the host switch groups
 * of buttons between visible and hidden, or enable and disable single buttons, as its selection
 * changes. Delete, cut, copy, paste, up and down start disabled, so the host has to enable them
 * before they can be clicked.
 */
using System.Windows.Forms;

namespace KarteControl
{
	/// <summary>
	/// KarteToolMonsin の概要の説明です。
	/// </summary>
	public class KarteToolMonsin : System.Windows.Forms.UserControl
	{
		
		/// <summary>
		/// Shared signature for every toolbar event; no arguments are passed, so a handler has to
		/// work out the current selection from its own state.
		/// </summary>
		public delegate void ToolButtonClickHandler();
		public event ToolButtonClickHandler TuikaClick;
		public event ToolButtonClickHandler SetTuikaClick;
		public event ToolButtonClickHandler SakujoClick;
		public event ToolButtonClickHandler SuutiClick;
		public event ToolButtonClickHandler ComboClick;
		public event ToolButtonClickHandler RadioClick;
		
		public event ToolButtonClickHandler CutClick;
		public event ToolButtonClickHandler CopyClick;
		public event ToolButtonClickHandler PasteClick;
		public event ToolButtonClickHandler UpClick;
		public event ToolButtonClickHandler DownClick;
		
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton追加;
		private System.Windows.Forms.ToolBarButton toolBarButton削除;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		/// <summary>
		/// Owns imageList1, which is why Dispose releases it here.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolBarButton toolBarButton切取;
		private System.Windows.Forms.ToolBarButton toolBarButton貼付;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton上移動;
		private System.Windows.Forms.ToolBarButton toolBarButton下移動;
		private System.Windows.Forms.ToolBarButton toolBarButton数値追加;
		private System.Windows.Forms.ToolBarButton toolBarButtonコンボ追加;
		private System.Windows.Forms.ToolBarButton toolBarButtonラジオ追加;
		private System.Windows.Forms.ToolBarButton toolBarButtonコピー;
		private System.Windows.Forms.ToolBarButton toolBarButtonセット追加;

		/// <summary>
		/// The designer sizes the toolbar at 28 pixels high, but the control itself is forced to 24
		/// and docked to the top of its parent.
		/// </summary>
		public KarteToolMonsin()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();

			this.Height = 24;
			this.Dock = System.Windows.Forms.DockStyle.Top;
			// Starting with false shows the numeric, combo and radio add buttons and hides the
			// category add button; EditMode is not set, so the cut, copy and paste group keeps its
			// designer visibility.
			this.TreeViewMode = false;
			this.UpDown = true;
		}

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(KarteToolMonsin));
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton数値追加 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonコンボ追加 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonラジオ追加 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton追加 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonセット追加 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton削除 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton切取 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonコピー = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton貼付 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton上移動 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton下移動 = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButton数値追加,
																						this.toolBarButtonコンボ追加,
																						this.toolBarButtonラジオ追加,
																						this.toolBarButton追加,
																						this.toolBarButtonセット追加,
																						this.toolBarButton削除,
																						this.toolBarButton1,
																						this.toolBarButton切取,
																						this.toolBarButtonコピー,
																						this.toolBarButton貼付,
																						this.toolBarButton2,
																						this.toolBarButton上移動,
																						this.toolBarButton下移動});
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(280, 28);
			this.toolBar1.TabIndex = 0;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButton数値追加
			// 
			this.toolBarButton数値追加.ImageIndex = 0;
			this.toolBarButton数値追加.ToolTipText = "数値項目の追加";
			// 
			// toolBarButtonコンボ追加
			// 
			this.toolBarButtonコンボ追加.ImageIndex = 1;
			this.toolBarButtonコンボ追加.ToolTipText = "複数選択項目の追加";
			// 
			// toolBarButtonラジオ追加
			// 
			this.toolBarButtonラジオ追加.ImageIndex = 2;
			this.toolBarButtonラジオ追加.ToolTipText = "有無項目の追加";
			// 
			// toolBarButton追加
			// 
			this.toolBarButton追加.ImageIndex = 3;
			this.toolBarButton追加.ToolTipText = "カテゴリーの追加";
			// 
			// toolBarButtonセット追加
			// 
			this.toolBarButtonセット追加.ImageIndex = 4;
			this.toolBarButtonセット追加.ToolTipText = "セットの追加";
			this.toolBarButtonセット追加.Visible = false;
			// 
			// toolBarButton削除
			// 
			this.toolBarButton削除.Enabled = false;
			this.toolBarButton削除.ImageIndex = 5;
			this.toolBarButton削除.ToolTipText = "項目の削除";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton切取
			// 
			this.toolBarButton切取.Enabled = false;
			this.toolBarButton切取.ImageIndex = 6;
			this.toolBarButton切取.ToolTipText = "項目の切り取り";
			// 
			// toolBarButtonコピー
			// 
			this.toolBarButtonコピー.Enabled = false;
			this.toolBarButtonコピー.ImageIndex = 7;
			this.toolBarButtonコピー.ToolTipText = "項目のコピー";
			// 
			// toolBarButton貼付
			// 
			this.toolBarButton貼付.Enabled = false;
			this.toolBarButton貼付.ImageIndex = 8;
			this.toolBarButton貼付.ToolTipText = "項目の貼り付け";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButton上移動
			// 
			this.toolBarButton上移動.Enabled = false;
			this.toolBarButton上移動.ImageIndex = 9;
			this.toolBarButton上移動.ToolTipText = "上に移動";
			// 
			// toolBarButton下移動
			// 
			this.toolBarButton下移動.Enabled = false;
			this.toolBarButton下移動.ImageIndex = 10;
			this.toolBarButton下移動.ToolTipText = "下に移動";
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// KarteToolMonsin
			// 
			this.Controls.Add(this.toolBar1);
			this.Name = "KarteToolMonsin";
			this.Size = new System.Drawing.Size(280, 24);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Buttons are told apart by ImageIndex rather than by reference, so changing a button's
		/// image index in the designer also changes which event it raises. For example, index 5
		/// raises SakujoClick. Separators have no image index set, match no case and raise nothing.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Each event is raised only when it has at least one subscriber; with no handler the
			// click is ignored.
			switch(e.Button.ImageIndex){
				case 0:
					if(SuutiClick != null)SuutiClick();
					break;
				case 1:
					if(ComboClick != null)ComboClick();
					break;
				case 2:
					if(RadioClick != null)RadioClick();
					break;
				case 3:
					if(TuikaClick != null)TuikaClick();
					break;
				case 4:
					if(SetTuikaClick != null)SetTuikaClick();
					break;
				case 5:
					if(SakujoClick != null)SakujoClick();
					break;
				case 6:
					if(CutClick != null)CutClick();
					break;
				case 7:
					if(CopyClick != null)CopyClick();
					break;
				case 8:
					if(PasteClick != null)PasteClick();
					break;
				case 9:
					if(UpClick != null)UpClick();
					break;
				case 10:
					if(DownClick != null)DownClick();
					break;
			}
		}

		/// <summary>
		/// Shows or hides the second separator together with the up and down buttons; the getter
		/// reports the separator's visibility as the state of the whole group.
		/// </summary>
		public bool UpDown
		{
			get{return this.toolBarButton2.Visible;}
			set{
				this.toolBarButton2.Visible = value;
				this.toolBarButton上移動.Visible = value;
				this.toolBarButton下移動.Visible = value;
			}
		}
	
		/// <summary>
		/// The two modes are exclusive. True shows only the category add button, and false shows
		/// only the numeric, combo and radio add buttons.
		/// </summary>
		public bool TreeViewMode
		{
			get{return this.toolBarButton追加.Visible;}
			set{
				this.toolBarButton追加.Visible = value;
				this.toolBarButton数値追加.Visible = !value;
				this.toolBarButtonコンボ追加.Visible = !value;
				this.toolBarButtonラジオ追加.Visible = !value;
			}
		}
		
		/// <summary>
		/// The getter reads the copy button's visibility as the state of the group, so it stays
		/// accurate only while the group is changed through this setter.
		/// </summary>
		public bool EditMode
		{
			get{return this.toolBarButtonコピー.Visible;}
			set{
				this.toolBarButtonコピー.Visible = value;
				this.toolBarButton切取.Visible = value;
				this.toolBarButton貼付.Visible = value;
				this.toolBarButton1.Visible = value;
			}
		}

		public bool Is数値Add
		{
			get{return this.toolBarButton数値追加.Enabled;}
			set{this.toolBarButton数値追加.Enabled = value;}
		}

		public bool IsコンボAdd
		{
			get{return this.toolBarButtonコンボ追加.Enabled;}
			set{this.toolBarButtonコンボ追加.Enabled = value;}
		}

		public bool IsラジオAdd
		{
			get{return this.toolBarButtonラジオ追加.Enabled;}
			set{this.toolBarButtonラジオ追加.Enabled = value;}
		}
		
		public bool IsAdd
		{
			get{return this.toolBarButton追加.Enabled;}
			set{this.toolBarButton追加.Enabled = value;}
		}

		/// <summary>
		/// These setters change only Enabled, not Visible; a button hidden by UpDown, TreeViewMode
		/// or EditMode stays hidden even when enabled.
		/// </summary>
		public bool IsUp
		{
			get{return this.toolBarButton上移動.Enabled;}
			set{this.toolBarButton上移動.Enabled = value;}
		}

		public bool IsDown
		{
			get{return this.toolBarButton下移動.Enabled;}
			set{this.toolBarButton下移動.Enabled = value;}
		}

		public bool IsSakujo
		{
			get{return this.toolBarButton削除.Enabled;}
			set{this.toolBarButton削除.Enabled = value;}
		}

		public bool IsCut
		{
			get{return this.toolBarButton切取.Enabled;}
			set{this.toolBarButton切取.Enabled = value;}
		}

		public bool IsCopy
		{
			get{return this.toolBarButtonコピー.Enabled;}
			set{this.toolBarButtonコピー.Enabled = value;}
		}

		public bool IsPaste
		{
			get{return this.toolBarButton貼付.Enabled;}
			set{this.toolBarButton貼付.Enabled = value;}
		}
	
	}
}
