/*
 * Rich-text body of a printed section, cleaned on set and escaped on get.
 */
using System;
using System.Xml.Serialization;

namespace 電子カルテ.print
{
	public class 文書内容
	{
		private string 内容RTF_="";
		[XmlAttribute]
		public string 取得方法="";
		
		public 文書内容()
		{
		}
		public string 内容RTF
		{
			get
			{
				// Returns > and < as RTF hex escapes, while 内容RTF原文取得 returns the stored text
				// unchanged.
				string s=内容RTF_.Replace(">","\\'3e");
				string ss=s.Replace("<","\\'3c");
				return ss;
			}
			set
			{
				if( value!=null )
				{
					// Turns literal \改行 markers into newlines and strips NUL characters; a null
					// value stores an empty string.
					内容RTF_=value.Replace("\\改行",System.Environment.NewLine).Replace("\0",null);
				}
				else
				{
					内容RTF_="";
				}
			}
		}
		public string 内容RTF原文取得()
		{
			return 内容RTF_;
		}
	}
}
