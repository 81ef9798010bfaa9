using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// UserControl患者一覧: the patient list of the menu screen, every registered patient with today's
	/// reception row (共通DB.検索 over the joined tables); a click on a patient raises event画面遷移.
	/// </summary>
	public class UserControl患者一覧 : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListView listView一覧;

		#region 列挙型
		private const int Mc表_状態 = 0;
		private const int Mc表_受付 = 1;
		private const int Mc表_患者ID = 2;
		private const int Mc表_名称 = 3;
		private const int Mc表_カナ = 4;
		private const int Mc表_性別 = 5;
		private const int Mc表_生年月日 = 6;
		private const int Mc表_担当医師 = 7;
		private const int Mc表_伝言 = 8;
		private const int Mc表_検査 = 9;
		// 患者情報一覧1 with the second info, the attributes and today's reception (past rows are deleted at login)
		private const string CMsSQL = "select * from ((患者情報一覧1 left join 患者情報一覧2 on 患者情報一覧1.患者ID = 患者情報一覧2.患者ID)"
			+ " left join 患者属性一覧 on 患者情報一覧1.患者ID = 患者属性一覧.患者ID)"
			+ " left join 受付テーブル on 患者情報一覧1.患者ID = 受付テーブル.患者ID";
		#endregion

		/// <summary>
		/// 画面遷移発生 (a patient was picked)
		/// </summary>
		public System.EventHandler event画面遷移;
		/// <summary> 必要なデザイナ変数です。</summary>
		private System.ComponentModel.Container components = null;

		public UserControl患者一覧()
		{
			InitializeComponent();
		}

		/// <summary> 使用されているリソースに後処理を実行します。 </summary>
		protected override void Dispose(bool disposing)
		{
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
		private void InitializeComponent()
		{
			this.listView一覧 = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			// 
			// listView一覧
			// 
			this.listView一覧.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.listView一覧.Columns.Add("状態", 64, HorizontalAlignment.Left);
			this.listView一覧.Columns.Add("受付", 52, HorizontalAlignment.Left);
			this.listView一覧.Columns.Add("患者ID", 90, HorizontalAlignment.Left);
			this.listView一覧.Columns.Add("氏名", 140, HorizontalAlignment.Left);
			this.listView一覧.Columns.Add("カナ", 140, HorizontalAlignment.Left);
			this.listView一覧.Columns.Add("性別", 40, HorizontalAlignment.Left);
			this.listView一覧.Columns.Add("生年月日", 90, HorizontalAlignment.Left);
			this.listView一覧.Columns.Add("担当医師", 110, HorizontalAlignment.Left);
			this.listView一覧.Columns.Add("伝言", 120, HorizontalAlignment.Left);
			this.listView一覧.Columns.Add("検査", 40, HorizontalAlignment.Left);
			this.listView一覧.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView一覧.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.listView一覧.FullRowSelect = true;
			this.listView一覧.GridLines = true;
			this.listView一覧.HideSelection = false;
			this.listView一覧.MultiSelect = false;
			this.listView一覧.Name = "listView一覧";
			this.listView一覧.TabIndex = 0;
			this.listView一覧.View = System.Windows.Forms.View.Details;
			this.listView一覧.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listView一覧_MouseUp);
			// 
			// UserControl患者一覧
			// 
			this.Controls.Add(this.listView一覧);
			this.Name = "UserControl患者一覧";
			this.Size = new System.Drawing.Size(640, 480);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary> 選択中の患者 ("" when none) </summary>
		public string 選択患者ID { get { return 選択(Mc表_患者ID); } }
		/// <summary> 受付状態: "", 予約済, 受付済, 保留中, 診療済, 会計中, 会計済 or 承認済 </summary>
		public string 選択状態 { get { return 選択(Mc表_状態); } }
		public string 選択担当医師ID { get { return listView一覧.SelectedItems.Count == 0 ? "" : ((共構_患者情報1)listView一覧.SelectedItems[0].Tag).wk担当医師ID; } }
		public string 選択伝言 { get { return 選択(Mc表_伝言); } }

		private string 選択(int Vi列)
		{
			return listView一覧.SelectedItems.Count == 0 ? "" : listView一覧.SelectedItems[0].SubItems[Vi列].Text;
		}

		public void 初期処理()
		{
			再表示();
		}

		/// <summary>
		/// Reads the list again and keeps the selected patient selected. The reception list 共変.受付一覧
		/// is read with it, since FormMain checks states there.
		/// </summary>
		public void 再表示()
		{
			// The link listeners call this from their own threads.
			if (InvokeRequired) { Invoke(new MethodInvoker(再表示)); return; }
			try
			{
				string s選択 = 選択患者ID;
				共通処理F.受付Read();
				if (共通DB.検索(CMsSQL) == false)
				{
					return;
				}
				共構_患者情報1[] Mk一覧 = (共構_患者情報1[])共変.患者情報一覧1.Clone();
				// Patients received today come first, in reception order; the others follow by ID.
				Array.Sort(Mk一覧, delegate (共構_患者情報1 a, 共構_患者情報1 b)
				{
					if ((a.wk受付時刻 == "") != (b.wk受付時刻 == "")) return a.wk受付時刻 == "" ? 1 : -1;
					int i = string.CompareOrdinal(a.wk受付時刻, b.wk受付時刻);
					return i != 0 ? i : string.CompareOrdinal(a.N01_患者ID, b.N01_患者ID);
				});
				listView一覧.BeginUpdate();
				listView一覧.Items.Clear();
				foreach (共構_患者情報1 k in Mk一覧)
				{
					string s医師 = "";
					for (int i = 0; 共変.マ利用者 != null && i < 共変.マ利用者.Length; i++)
					{
						if (共変.マ利用者[i].N01_コード == k.wk担当医師ID) s医師 = 共変.マ利用者[i].N03_名称;
					}
					ListViewItem item = new ListViewItem(new string[] { k.wk状態, k.wk受付時刻, k.N01_患者ID, k.N02_名称,
						k.N03_カナ, k.N04_性別, k.N05_生年月日, s医師, k.wk伝言, k.wk検査状態 });
					item.Tag = k;
					listView一覧.Items.Add(item);
					item.Selected = k.N01_患者ID == s選択;
				}
				listView一覧.EndUpdate();
			}
			catch (Exception ex)
			{
				共通処理.ErrProc(this.Name + "再表示", ex.Message);
			}
		}

		private void listView一覧_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ListViewItem item = listView一覧.GetItemAt(e.X, e.Y);
			if (item == null)
			{
				return;
			}
			item.Selected = true;
			if (event画面遷移 != null)
			{
				event画面遷移(this, e);
			}
		}
	}
}
