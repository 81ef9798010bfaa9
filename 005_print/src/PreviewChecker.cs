/*
 * Watches a Word application on behalf of a print preview and quits Word once the watch ends.
 * While it watches, the shared running flag on PrintWord11 is held true, and the flag is cleared
 * however the watch ends.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Resources;
using System.Windows.Forms;
using Microsoft.Win32;

using Microsoft.Office.Interop.Word;

namespace 電子カルテ.print
{
	public class PreviewChecker
	{	
		Microsoft.Office.Interop.Word._Application app;
		System.Windows.Forms.Form parentForm;

		public PreviewChecker(Microsoft.Office.Interop.Word._Application _app,System.Windows.Forms.Form _parentForm){
			app=_app;
			parentForm=_parentForm;
		}

		/// <summary>
		/// Blocks the calling thread until the loop ends, so it is meant to run on its own thread;
		/// with a null app it returns at once and the flag is not touched.
		/// </summary>
		public void prevChecker(){
			object nil=System.Reflection.Missing.Value;
			object bnil=false;
			if(app!=null){
				PrintWord11.setWordRunning(true);
				try{
					// Polls every 100 ms; any exception from the COM call ends the wait and is
					// swallowed.
					while(app.Application!=null){
						if(parentForm!=null && parentForm.Disposing)break;
						System.Threading.Thread.Sleep(100);
					}
					// The first argument is SaveChanges, so Word quits without saving any open
					// document.
					app.Quit(ref bnil,ref nil,ref nil);

				}catch(Exception){}
				finally{
					PrintWord11.setWordRunning(false);
				}
			}
		}
	}
}
