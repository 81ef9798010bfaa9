using System;
using System.Windows.Forms;
using KarteControl;

namespace 電子カルテ
{
	/// <summary>
	/// UserControl問診入力: the questionnaire screen. The tree of templates (KarteMonsinTree: categories holding sets)
	/// with the items of the chosen set beside it (KarteMonsin: number, list and yes/no items).
	/// EditMode true (the maintenance menu) edits the common templates, kept in data\共通\Consult.xml.
	/// EditMode false (the session) answers them for the patient 共変.環境.患者ID: a common set is copied and pasted into
	/// a category under 患者, answered there, and the patient's sets with their answers are kept in
	/// data\患者\&lt;患者ID&gt;\Consult.xml. Tab picks the page: 0 問診, 1 問診結果 (the ticked answers as text).
	/// </summary>
	public class UserControl問診入力 : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage問診;
		private System.Windows.Forms.TabPage tabPage問診結果;
		private KarteControl.KarteMonsinTree karteMonsinTree1;
		private System.Windows.Forms.Splitter splitter1;
		private KarteControl.KarteMonsin karteMonsin1;
		private System.Windows.Forms.TextBox textBox問診結果;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button button戻る;
		public System.EventHandler event画面遷移;

		private bool _EditMode = false;
		private int _Tab = 0;
		/// <summary>
		/// The set node whose items karteMonsin1 shows, or null when a category or a root is selected.
		/// </summary>
		private TreeNode 表示中ノード = null;

		public bool EditMode
		{
			get
			{
				return _EditMode;
			}
			set
			{
				_EditMode = value;
			}
		}

		public int Tab
		{
			get
			{
				return _Tab;
			}
			set
			{
				_Tab = value;
				if (_Tab >= 0 && _Tab < this.tabControl1.TabCount)
				{
					this.tabControl1.SelectedIndex = _Tab;
				}
			}
		}

		/// <summary>
		/// The ticked items of the shown set with their answers, one a line (KarteMonsin.GetSelectedString).
		/// </summary>
		public string 問診内容
		{
			get
			{
				return this.karteMonsin1.GetSelectedString();
			}
		}

		public UserControl問診入力()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage問診 = new System.Windows.Forms.TabPage();
			this.tabPage問診結果 = new System.Windows.Forms.TabPage();
			this.karteMonsinTree1 = new KarteControl.KarteMonsinTree();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.karteMonsin1 = new KarteControl.KarteMonsin();
			this.textBox問診結果 = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button戻る = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPage問診.SuspendLayout();
			this.tabPage問診結果.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage問診);
			this.tabControl1.Controls.Add(this.tabPage問診結果);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.TabIndex = 0;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage問診
			// 
			this.tabPage問診.Controls.Add(this.karteMonsin1);
			this.tabPage問診.Controls.Add(this.splitter1);
			this.tabPage問診.Controls.Add(this.karteMonsinTree1);
			this.tabPage問診.Name = "tabPage問診";
			this.tabPage問診.TabIndex = 0;
			this.tabPage問診.Text = "問診";
			// 
			// karteMonsinTree1
			// 
			this.karteMonsinTree1.Dock = System.Windows.Forms.DockStyle.Left;
			this.karteMonsinTree1.Name = "karteMonsinTree1";
			this.karteMonsinTree1.Size = new System.Drawing.Size(320, 360);
			this.karteMonsinTree1.TabIndex = 0;
			this.karteMonsinTree1.AfterSelect += new KarteControl.KarteMonsinTree.AfterSelectHandler(this.karteMonsinTree1_AfterSelect);
			this.karteMonsinTree1.BeforeSelect += new KarteControl.KarteMonsinTree.BeforeSelectHandler(this.karteMonsinTree1_BeforeSelect);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Left;
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(4, 360);
			this.splitter1.TabStop = false;
			// 
			// karteMonsin1
			// 
			this.karteMonsin1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.karteMonsin1.Name = "karteMonsin1";
			this.karteMonsin1.TabIndex = 1;
			// 
			// tabPage問診結果
			// 
			this.tabPage問診結果.Controls.Add(this.textBox問診結果);
			this.tabPage問診結果.Name = "tabPage問診結果";
			this.tabPage問診結果.TabIndex = 1;
			this.tabPage問診結果.Text = "問診結果";
			// 
			// textBox問診結果
			// 
			this.textBox問診結果.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox問診結果.Multiline = true;
			this.textBox問診結果.Name = "textBox問診結果";
			this.textBox問診結果.ReadOnly = true;
			this.textBox問診結果.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox問診結果.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button戻る);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(640, 40);
			this.panel1.TabIndex = 1;
			// 
			// button戻る
			// 
			this.button戻る.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.button戻る.BackColor = System.Drawing.Color.Silver;
			this.button戻る.Location = new System.Drawing.Point(528, 8);
			this.button戻る.Name = "button戻る";
			this.button戻る.Size = new System.Drawing.Size(96, 24);
			this.button戻る.TabIndex = 0;
			this.button戻る.Text = "戻る";
			this.button戻る.Click += new System.EventHandler(this.button戻る_Click);
			// 
			// UserControl問診入力
			// 
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.panel1);
			this.Name = "UserControl問診入力";
			this.Size = new System.Drawing.Size(640, 480);
			this.tabControl1.ResumeLayout(false);
			this.tabPage問診.ResumeLayout(false);
			this.tabPage問診結果.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Reads the templates: the common ones, and outside edit mode the patient's own. The folders are made when
		/// missing, so that 登録処理 can write into them.
		/// </summary>
		public void 初期処理()
		{
			try
			{
				string sW共通 = 共変.環境.DirData + "\\共通";
				string sW患者 = 共変.環境.DirData + "\\患者\\" + 共変.環境.患者ID;
				共通処理F.ディレクトリ作成(sW共通);
				if (!_EditMode)
				{
					共通処理F.ディレクトリ作成(sW患者);
				}
				this.karteMonsinTree1.EditMode = _EditMode;
				this.karteMonsin1.EditMode = _EditMode;
				this.karteMonsinTree1.共通用ディレクトリ = sW共通;
				this.karteMonsinTree1.患者用ディレクトリ = sW患者;
				this.表示中ノード = null;
				this.karteMonsin1.SetConsult(null, false);
				this.karteMonsinTree1.CreateTree();
				this.textBox問診結果.Text = "";
				this.Tab = _Tab;
			}
			catch (System.Exception ex)
			{
				共通処理.ErrProc(this.Name + "初期処理", ex.Message);
			}
		}

		/// <summary>
		/// Writes what the screen shows: in edit mode the common templates, otherwise the patient's sets with their
		/// answers. The items of the shown set are taken into the tree first.
		/// </summary>
		public void 登録処理()
		{
			try
			{
				if (this.表示中ノード != null && this.表示中ノード.TreeView != null)
				{
					this.karteMonsinTree1.SetTreeData(this.表示中ノード, this.karteMonsin1.GetSetData());
				}
				if (_EditMode)
				{
					this.karteMonsinTree1.Save();
				}
				else
				{
					this.karteMonsinTree1.Save患者ノード();
				}
			}
			catch (System.Exception ex)
			{
				共通処理.ErrProc(this.Name + "登録処理", ex.Message);
			}
		}

		/// <summary>
		/// Leaving a set keeps its items (and answers) in the tree, so that they are saved and shown again.
		/// </summary>
		private void karteMonsinTree1_BeforeSelect(TreeNode LastSelectNode)
		{
			if (LastSelectNode != null)
			{
				this.karteMonsinTree1.SetTreeData(LastSelectNode, this.karteMonsin1.GetSetData());
			}
		}

		private void karteMonsinTree1_AfterSelect(Set SetData, bool bFlg)
		{
			this.表示中ノード = SetData != null ? this.karteMonsinTree1.LastSelectNode : null;
			this.karteMonsin1.SetConsult(SetData, bFlg);
		}

		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			_Tab = this.tabControl1.SelectedIndex;
			if (this.tabControl1.SelectedTab == this.tabPage問診結果)
			{
				this.textBox問診結果.Text = this.問診内容.Replace("\r", "").Replace("\n", "\r\n");
			}
		}

		/// <summary>
		/// Asks, as the other screens do on leaving, whether to save: Yes saves, No drops the changes, Cancel stays.
		/// </summary>
		private void button戻る_Click(object sender, System.EventArgs e)
		{
			string str = "登録処理を行いますか？\n";
			str = str + "登録処理を行わない場合、入力データは破棄されます。";
			DialogResult result = MessageBox.Show(str, "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
			if (result == DialogResult.Cancel)
			{
				return;
			}
			if (result == DialogResult.Yes)
			{
				this.登録処理();
				MessageBox.Show("登録処理が完了しました。");
			}
			if (event画面遷移 != null)
			{
				event画面遷移(this, e);
			}
		}
	}
}
