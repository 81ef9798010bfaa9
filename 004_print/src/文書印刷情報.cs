/*
 * Defines the generic document print data and the document block shared by every print class. 文書情報
 * keeps creation, print and document dates, each as a Gregorian string and a Japanese-era string
 * built with the same unit suffixes. Each date setter takes either the current local time or year,
 * month and day strings. The suffix fields start from 印刷共通定数 and can be replaced per instance.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace 電子カルテ.print
{
	[XmlRoot("",IsNullable=false)]
	public class 文書印刷情報
	{
		public 文書情報 文書=null;
		public 組織情報 組織=null;
		public 作成者情報 作成者=null;
		public 患者情報 患者=null;
		public 文書内容 内容=null;

		public 文書印刷情報()
		{
			文書 = new 文書情報();
			組織 = new 組織情報();
			作成者 = new 作成者情報();
			患者 = new 患者情報();
			内容 = new 文書内容();
		}
		static public void 保存(string fnm,文書印刷情報 data)
		{
			FileStream fs=new FileStream(fnm,FileMode.Create);
			XmlTextWriter xtw=new XmlTextWriter(fs, Encoding.Default);
			XmlSerializer xml=new XmlSerializer(data.GetType());
			xml.Serialize(xtw,data);
			xtw.Close();
			fs.Close();
		}
	}

	public class 文書情報
	{
		public string 文書名="";
		public string 文書コード="";
		public string 作成日付="";		public string 作成日付和暦="";
		public string 印刷日付="";		public string 印刷日付和暦="";
		public string 文書日付="";		public string 文書日付和暦="";

		/// <summary>
		/// These are private fields, so XmlSerializer does not write them; they only shape the date
		/// strings built below.
		/// </summary>
		private string 年表記=印刷共通定数.年表記;
		private string 月表記=印刷共通定数.月表記;
		private string 日表記=印刷共通定数.日表記;
		private string 時表記=印刷共通定数.時表記;
		private string 分表記=印刷共通定数.分表記;
		private string 秒表記=印刷共通定数.秒表記;

		public 文書情報()
		{
		}
		public void 印刷日付設定()
		{
			DateTime dt=DateTime.Now;
			印刷日付=西暦取得(dt);
			印刷日付和暦=和暦取得(dt);
		}
		
		public void 作成日付設定(string in_作成年,string in_作成月,string in_作成日)
		{
			try
			{
				// 日付型取得 swallows its own parse errors and returns the current time instead; for
				// example, a month of 13 yields today's date.
				DateTime dt = 日付型取得(in_作成年,in_作成月,in_作成日);

				作成日付=西暦取得(dt);
				作成日付和暦=和暦取得(dt);	
			}
			catch
			{
			}
		}
		public void 作成日付設定()
		{
			DateTime dt=DateTime.Now;

			作成日付=西暦取得(dt);
			作成日付和暦=和暦取得(dt);
		}

		public void 文書日付設定(string in_文書年,string in_文書月,string in_文書日)
		{
			try
			{
				DateTime dt = 日付型取得(in_文書年,in_文書月,in_文書日);

				文書日付=西暦取得(dt);
				文書日付和暦=和暦取得(dt);
			}
			catch
			{
			}
		}
		public void 文書日付設定()
		{
			DateTime dt=DateTime.Now;
			
			文書日付=西暦取得(dt);
			文書日付和暦=和暦取得(dt);
		}
		private DateTime 日付型取得(string 年,string 月,string 日)
		{
			DateTime dt=DateTime.Now;

			try
			{
				dt=new DateTime(int.Parse(年),int.Parse(月),int.Parse(日));
			}
			catch
			{
			}
			return dt;
		}

		public string 西暦取得(DateTime 日時)
		{
			string ret_date;

			try
			{
				System.Globalization.Calendar cal = new System.Globalization.JapaneseCalendar();
				// The custom format gives a four-digit year and a two-digit month and day, each
				// followed by its suffix, formatted with the current culture.
				ret_date = 日時.ToString("yyyy"+年表記+"MM"+月表記+"dd"+日表記);
			}
			catch (Exception)
			{
				ret_date = "";
			}

			return ret_date;
		}

		public string 和暦取得(DateTime 日時)
		{
			System.Globalization.Calendar cal;
			System.Globalization.CultureInfo ci;
			string ret_date;

			try
			{
				cal = new System.Globalization.JapaneseCalendar();
				ci = new System.Globalization.CultureInfo("ja-JP");
				ci.DateTimeFormat.Calendar = cal;

				// Under JapaneseCalendar, g is the era name and yy the year within the era;
				// single-digit values get a leading zero.
				ret_date = 日時.ToString("gyy"+年表記+"MM"+月表記+"dd"+日表記, ci);
			}
			catch (Exception)
			{
				ret_date = "";
			}
			return ret_date;
		}
		/// <summary>
		/// These setters are write-only, so XmlSerializer skips them; a null value keeps the
		/// current suffix.
		/// </summary>
		public string 年文字 { set { if( value!=null ) 年表記=value; } }
		public string 月文字 { set { if( value!=null ) 月表記=value; } }
		public string 日文字 { set { if( value!=null ) 日表記=value; } }
		public string 時文字 { set { if( value!=null ) 時表記=value; } }
		public string 分文字 { set { if( value!=null ) 分表記=value; } }
		public string 秒文字 { set { if( value!=null ) 秒表記=value; } }
	}
}
