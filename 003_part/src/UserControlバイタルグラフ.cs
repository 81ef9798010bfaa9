using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// UserControlバイタルグラフ: the vital-sign sheet of UserControlバイタル as a graph. 初期処理 reads the sheet's rows in
	/// order into one line per value kind (体温 on the right scale, 脈拍 and the blood pressures on the left); a row
	/// whose cell is not a number leaves no point on that line.
	/// </summary>
	public class UserControlバイタルグラフ : System.Windows.Forms.UserControl
	{
		// the columns of UserControlバイタル's sheet
		private const int Mc表_受信日 = 0;
		private const int Mc表_時刻 = 1;
		private const int Mc表_体温 = 2;
		private const int Mc表_脈拍 = 3;
		private const int Mc表_左SP = 4;
		private const int Mc表_左DP = 5;
		private const int Mc表_右SP = 6;
		private const int Mc表_右DP = 7;
		private static readonly int[] Mc値列 = { Mc表_体温, Mc表_脈拍, Mc表_左SP, Mc表_左DP, Mc表_右SP, Mc表_右DP };
		private static readonly string[] Ms値名 = { "体温", "脈拍", "左SP", "左DP", "右SP", "右DP" };
		private static readonly Color[] Mc色 = { Color.Red, Color.Blue, Color.Green, Color.LimeGreen, Color.DarkOrange, Color.Goldenrod };
		private const int Mi行幅 = 48;
		private const int Mi余白 = 40;

		private GrapeCity.Win.ElTabelle.Sheet MkVitalSheet;
		/// <summary> per value kind (order of Ms値名): its points, X = sheet row, Y = value </summary>
		private List<PointF>[] Mk点 = new List<PointF>[0];
		/// <summary> per sheet row: its date and time, written under the row's points </summary>
		private string[] Ms行名 = new string[0];

		public UserControlバイタルグラフ()
		{
			this.DoubleBuffered = true;
		}

		/// <summary> the vital-sign sheet the graph is drawn from </summary>
		public GrapeCity.Win.ElTabelle.Sheet VitalSheet
		{
			set { MkVitalSheet = value; }
		}

		/// <summary>
		/// Reads the sheet's values again and redraws.
		/// </summary>
		public void 初期処理()
		{
			try
			{
				int rows = MkVitalSheet == null ? 0 : MkVitalSheet.MaxRows;
				Mk点 = new List<PointF>[Mc値列.Length];
				Ms行名 = new string[rows];
				for (int k = 0; k < Mc値列.Length; k++) Mk点[k] = new List<PointF>();
				for (int row = 0; row < rows; row++)
				{
					string wk日 = "", wk時刻 = "";
					共通部品.Sheet項目取得_文字(MkVitalSheet, Mc表_受信日, row, ref wk日);
					共通部品.Sheet項目取得_文字(MkVitalSheet, Mc表_時刻, row, ref wk時刻);
					Ms行名[row] = (wk日.Length > 5 ? wk日.Substring(5) : wk日) + "\n" + wk時刻;
					for (int k = 0; k < Mc値列.Length; k++)
					{
						string wk値 = "";
						double 値;
						共通部品.Sheet項目取得_文字(MkVitalSheet, Mc値列[k], row, ref wk値);
						if (double.TryParse(wk値, out 値)) Mk点[k].Add(new PointF(row, (float)値));
					}
				}
				this.AutoScrollMinSize = new Size(Mi余白 * 2 + rows * Mi行幅, 0);
				this.Invalidate();
			}
			catch (Exception ex)
			{
				共通処理.ErrProc(this.Name + "初期処理", ex.Message);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			int top = 24, bottom = this.ClientSize.Height - 36;
			if (bottom <= top) return;
			// the left scale (脈拍, blood pressure) reaches at least 200, the right one (体温) 35-42
			float 左上 = 200, 右下 = 35, 右上 = 42;
			for (int k = 0; k < Mk点.Length; k++)
				foreach (PointF p in Mk点[k])
				{
					if (Mc値列[k] == Mc表_体温) { 右下 = Math.Min(右下, (float)Math.Floor(p.Y)); 右上 = Math.Max(右上, (float)Math.Ceiling(p.Y)); }
					else 左上 = Math.Max(左上, (float)Math.Ceiling(p.Y / 50) * 50);
				}
			int x0 = Mi余白 + this.AutoScrollPosition.X, right = this.ClientSize.Width - Mi余白;
			using (Pen axis = new Pen(Color.Gray))
			using (Brush text = new SolidBrush(this.ForeColor))
			{
				g.DrawLine(axis, Mi余白, top, Mi余白, bottom);
				g.DrawLine(axis, Mi余白, bottom, right, bottom);
				g.DrawLine(axis, right, top, right, bottom);
				g.DrawString(左上.ToString(), this.Font, text, 2, top - 6);
				g.DrawString("0", this.Font, text, 2, bottom - 6);
				g.DrawString(右上.ToString(), this.Font, text, right + 2, top - 6);
				g.DrawString(右下.ToString(), this.Font, text, right + 2, bottom - 6);
				for (int k = 0; k < Ms値名.Length; k++)
					using (Brush b = new SolidBrush(Mc色[k])) g.DrawString(Ms値名[k], this.Font, b, Mi余白 + k * 48, 4);
				g.SetClip(new Rectangle(Mi余白, 0, Math.Max(0, right - Mi余白), this.ClientSize.Height));
				for (int row = 0; row < Ms行名.Length; row++)
					g.DrawString(Ms行名[row], this.Font, text, x0 + row * Mi行幅 + 4, bottom + 2);
			}
			for (int k = 0; k < Mk点.Length; k++)
			{
				bool 体温 = Mc値列[k] == Mc表_体温;
				float lo = 体温 ? 右下 : 0, hi = 体温 ? 右上 : 左上;
				PointF[] px = Mk点[k].ConvertAll(p => new PointF(x0 + p.X * Mi行幅 + Mi行幅 / 2, bottom - (p.Y - lo) / (hi - lo) * (bottom - top))).ToArray();
				using (Pen pen = new Pen(Mc色[k], 2))
				using (Brush b = new SolidBrush(Mc色[k]))
				{
					if (px.Length > 1) g.DrawLines(pen, px);
					foreach (PointF p in px) g.FillEllipse(b, p.X - 3, p.Y - 3, 6, 6);
				}
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			this.Invalidate();
		}

		protected override void OnScroll(ScrollEventArgs se)
		{
			base.OnScroll(se);
			this.Invalidate();
		}
	}
}
