/*
 * Holds the visit date and time as separate parts and composes them into display strings, using
 * unit suffixes copied from 印刷共通定数.
 */
using System.Xml.Serialization;
namespace 電子カルテ.print
{
	public class 診療情報
	{
		public string 診療年="";
		public string 診療月="";
		public string 診療日="";
		public string 診療時="";
		public string 診療分="";
		public string 診療秒="";
		public string 診療日付="";
		public string 診療時刻="";

		private string 年表記=印刷共通定数.年表記;
		private string 月表記=印刷共通定数.月表記;
		private string 日表記=印刷共通定数.日表記;
		private string 時表記=印刷共通定数.時表記;
		private string 分表記=印刷共通定数.分表記;
		private string 秒表記=印刷共通定数.秒表記;

		public 診療情報()
		{
		}
		public void 診療日時設定()
		{
			// With the default empty parts this gives 年月日, and the time below gives 時分秒. A null
			// part ends the time string there, so null minutes drop both minutes and seconds.
			診療日付=診療年+年表記+診療月+月表記+診療日+日表記;

			診療時刻="";
			if( 診療時!=null )
			{
				診療時刻=診療時刻+診療時+時表記;

				if( 診療分!=null )
				{
					診療時刻=診療時刻+診療分+分表記;

					if( 診療秒!=null )
					{
						診療時刻=診療時刻+診療秒+秒表記;
					}
				}
			}
		}
		public void 診療日時設定(string in_診療年,string in_診療月,string in_診療日,string in_診療時,string in_診療分,string in_診療秒)
		{
			診療年=in_診療年;
			診療月=in_診療月;
			診療日=in_診療日;
			診療時=in_診療時;
			診療分=in_診療分;
			診療秒=in_診療秒;

			診療日時設定();
		}
	}
}
