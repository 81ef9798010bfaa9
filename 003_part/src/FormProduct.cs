using System;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// FormProduct: a shell for now (the licence-key dialog is a later issue).
	/// </summary>
	public class FormProduct : System.Windows.Forms.Form
	{
		public FormProduct()
		{
			this.Name = "FormProduct";
			this.Text = "ライセンスキー登録";
		}
	}
}
