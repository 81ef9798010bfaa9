using System;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// UserControlBMI: a shell for now (the height/weight/BMI strip is a later issue).
	/// </summary>
	public class UserControlBMI : System.Windows.Forms.UserControl
	{
		public void 初期値表示()
		{
		}

		public void GetBodyMesure()
		{
		}
	}
}
