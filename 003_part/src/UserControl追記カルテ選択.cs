using System;
using System.Drawing;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// UserControl追記カルテ選択: the patient's charts (共変.カルテ履歴, read by FormMain before it shows this screen), one of
	/// which is picked for an addendum: ＯＫ raises event画面遷移ＯＫ with 選択カルテNO set, 戻る event画面遷移キャンセル.
	/// </summary>
	public class UserControl追記カルテ選択 : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListView listView一覧;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button buttonＯＫ;
		private System.Windows.Forms.Button button戻る;
		public System.EventHandler event画面遷移ＯＫ;
		public System.EventHandler event画面遷移キャンセル;

		public UserControl追記カルテ選択()
		{
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.listView一覧 = new System.Windows.Forms.ListView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonＯＫ = new System.Windows.Forms.Button();
			this.button戻る = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// listView一覧
			// 
			this.listView一覧.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.listView一覧.Columns.Add("カルテNO", 90, HorizontalAlignment.Left);
			this.listView一覧.Columns.Add("修正NO", 60, HorizontalAlignment.Left);
			this.listView一覧.Columns.Add("受診日", 110, HorizontalAlignment.Left);
			this.listView一覧.Columns.Add("診療科", 90, HorizontalAlignment.Left);
			this.listView一覧.Columns.Add("医師", 120, HorizontalAlignment.Left);
			this.listView一覧.Columns.Add("承認", 40, HorizontalAlignment.Left);
			this.listView一覧.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView一覧.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.listView一覧.FullRowSelect = true;
			this.listView一覧.GridLines = true;
			this.listView一覧.HideSelection = false;
			this.listView一覧.MultiSelect = false;
			this.listView一覧.Name = "listView一覧";
			this.listView一覧.TabIndex = 0;
			this.listView一覧.View = System.Windows.Forms.View.Details;
			this.listView一覧.DoubleClick += new System.EventHandler(this.buttonＯＫ_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.buttonＯＫ);
			this.panel1.Controls.Add(this.button戻る);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Height = 48;
			this.panel1.Name = "panel1";
			// 
			// buttonＯＫ
			// 
			this.buttonＯＫ.Location = new System.Drawing.Point(8, 8);
			this.buttonＯＫ.Name = "buttonＯＫ";
			this.buttonＯＫ.Size = new System.Drawing.Size(112, 32);
			this.buttonＯＫ.TabIndex = 1;
			this.buttonＯＫ.Text = "ＯＫ";
			this.buttonＯＫ.Click += new System.EventHandler(this.buttonＯＫ_Click);
			// 
			// button戻る
			// 
			this.button戻る.Location = new System.Drawing.Point(128, 8);
			this.button戻る.Name = "button戻る";
			this.button戻る.Size = new System.Drawing.Size(112, 32);
			this.button戻る.TabIndex = 2;
			this.button戻る.Text = "戻る";
			this.button戻る.Click += new System.EventHandler(this.button戻る_Click);
			// 
			// UserControl追記カルテ選択
			// 
			this.Controls.Add(this.listView一覧);
			this.Controls.Add(this.panel1);
			this.Name = "UserControl追記カルテ選択";
			this.Size = new System.Drawing.Size(640, 480);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary> the chart picked ("" when none) </summary>
		public string 選択カルテNO
		{
			get { return listView一覧.SelectedItems.Count == 0 ? "" : listView一覧.SelectedItems[0].Text; }
		}

		/// <summary> lists the charts, the newest first, each under its last revision </summary>
		public void 初期処理(string Vsタイトル)
		{
			try
			{
				listView一覧.Items.Clear();
				System.Collections.ArrayList aカルテNO = new System.Collections.ArrayList();
				// Walking from the end keeps, for each カルテNO, the entry stored last in カルテ履歴 and
				// skips the earlier ones with the same number.
				for (int i = 共変.カルテ履歴.Length - 1; i >= 0; i--)
				{
					共構_カルテ k = 共変.カルテ履歴[i];
					if (aカルテNO.Contains(k.N02_カルテNO))
					{
						continue;
					}
					aカルテNO.Add(k.N02_カルテNO);
					listView一覧.Items.Add(new ListViewItem(new string[] { k.N02_カルテNO, k.N03_修正NO, 共通処理.書式設定_年月日(k.N04_受診日),
						k.N05_診療科, k.N27_医師名, k.N42_承認フラグ }));
				}
				if (listView一覧.Items.Count > 0)
				{
					// The first row is preselected so that ＯＫ works at once. An empty history
					// selects nothing, and ＯＫ then warns.
					listView一覧.Items[0].Selected = true;
				}
			}
			catch (Exception ex)
			{
				共通処理.ErrProc(this.Name + "初期処理", ex.Message);
			}
		}

		private void buttonＯＫ_Click(object sender, System.EventArgs e)
		{
			// The list's double-click also comes here, so both paths need a selected chart.
			if (選択カルテNO == "")
			{
				MessageBox.Show("カルテを選択してください。", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (event画面遷移ＯＫ != null)
			{
				event画面遷移ＯＫ(this, e);
			}
		}

		private void button戻る_Click(object sender, System.EventArgs e)
		{
			if (event画面遷移キャンセル != null)
			{
				event画面遷移キャンセル(this, e);
			}
		}
	}
}
