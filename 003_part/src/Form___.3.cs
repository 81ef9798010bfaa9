using System;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// Form処方箋: a shell for now (the prescription print dialog is a later issue); closing it is a cancel.
	/// </summary>
	public class Form処方箋 : System.Windows.Forms.Form
	{
		public Form処方箋()
		{
			this.Name = "Form処方箋";
			this.Text = "処方箋印刷";
		}

		public string 備考 { get { return ""; } }
		public bool 日付フラグ { get { return false; } }
		public string 使用日 { get { return ""; } }
	}
}
