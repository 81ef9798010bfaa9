using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// Form診療メニュー: a shell for now (the clinical session is a later issue). It shows the mode of
	/// 共変.環境.処理モード and, when closed, reports the end of the session through event画面遷移.
	/// </summary>
	public class Form診療メニュー : System.Windows.Forms.Form
	{
		public System.EventHandler event画面遷移;
		public bool bライセンス登録 = false;

		public Form診療メニュー()
		{
			this.ClientSize = new System.Drawing.Size(480, 120);
			this.Name = "Form診療メニュー";
			this.Text = "診療メニュー（" + 共変.環境.処理モード + "）";
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			// No session took place.
			共変.環境.ワーク = "";
			if (event画面遷移 != null)
			{
				event画面遷移(this, e);
			}
		}
	}
}
