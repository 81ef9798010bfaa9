using System;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// UserControl診療図: a shell for now (the examination diagram is a later issue).
	/// </summary>
	public class UserControl診療図 : System.Windows.Forms.UserControl
	{
		public delegate void ExitHandler();
		public event ExitHandler OnExit;

		public void Init()
		{
		}
	}
}
