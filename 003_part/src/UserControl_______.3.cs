using System;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// UserControlバイタルグラフ: a shell for now (the vital-sign graph is a later issue).
	/// </summary>
	public class UserControlバイタルグラフ : System.Windows.Forms.UserControl
	{
		private GrapeCity.Win.ElTabelle.Sheet MkVitalSheet;

		/// <summary> the vital-sign sheet the graph is drawn from </summary>
		public GrapeCity.Win.ElTabelle.Sheet VitalSheet
		{
			set { MkVitalSheet = value; }
		}

		public void 初期処理()
		{
		}
	}
}
