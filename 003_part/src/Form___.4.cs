using System;
using KarteControl;

namespace 電子カルテ
{
	/// <summary>
	/// Form診療録: a shell for now (the chart window is a later issue); owner of the chart child windows.
	/// </summary>
	public class Form診療録 : KarteControl.KarteForm
	{
		/// <summary> adds the picture left on the clipboard by the diagram to the chart (not yet) </summary>
		public void Add()
		{
		}
	}
}
