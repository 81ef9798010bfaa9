// Stand-in for the ORCA receipt computer (a server not to be had here): on 127.0.0.1 it takes CLAIM messages,
// answers a 会計 message with points and amounts computed from its bundles on CalcPort, and on command sends a
// patient with insurance to RecePort. Ports come from CLAIMConnectionSetupData.xml in the current directory.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace 電子カルテ.レセ接続
{
    public static class Orca
    {
        private const string 使い方 =
            "使い方: mono orca.exe                 受信待ち (Ctrl+C で終了)\n" +
            "        mono orca.exe patient 患者ID 氏名 カナ 生年月日(yyyy-MM-dd) 性別(男|女) 住所 電話 保険者番号 記号 番号 公費負担者番号 公費受給者番号";

        private static readonly string[,] 名前空間 = {
            { "", "http://www.medxml.net/MML" },
            { "mmlCm", "http://www.medxml.net/MML/SharedComponent/Common/1.0" },
            { "mmlNm", "http://www.medxml.net/MML/SharedComponent/Name/1.0" },
            { "mmlAd", "http://www.medxml.net/MML/SharedComponent/Address/1.0" },
            { "mmlPh", "http://www.medxml.net/MML/SharedComponent/Phone/1.0" },
            { "mmlPi", "http://www.medxml.net/MML/ContentModule/PatientInfo/1.0" },
            { "mmlHi", "http://www.medxml.net/MML/ContentModule/HealthInsurance/1.1" },
            { "claimA", "http://www.medxml.net/claim/claimAmountModule/2.1" } };

        private static CLAIMConnectionSetupData data;

        public static int Main(string[] args)
        {
            data = CLAIMConnectionSetupData.load();
            if (args.Length == 13 && args[0] == "patient")
            {
                return 患者送信(args) ? 0 : 1;
            }
            if (args.Length > 0)
            {
                Console.Error.WriteLine(使い方);
                return 2;
            }
            TcpListener server = new TcpListener(IPAddress.Loopback, data.ClaimPort);
            server.Start();
            記録(String.Format("待受 127.0.0.1:{0} (RecePort {1}, CalcPort {2})", data.ClaimPort, data.RecePort, data.CalcPort));
            while (true)
            {
                TcpClient client = server.AcceptTcpClient();
                new Thread(() => 受信(client)).Start();
            }
        }

        // One CLAIM message: the bytes up to EOT (or the end of the connection), then an ACK.
        private static void 受信(TcpClient client)
        {
            MemoryStream ms = new MemoryStream();
            try
            {
                NetworkStream stream = client.GetStream();
                stream.ReadTimeout = 10000;
                int b;
                while ((b = stream.ReadByte()) >= 0 && b != 0x04)
                {
                    ms.WriteByte((byte)b);
                }
                stream.WriteByte(0x06);
            }
            catch (Exception)
            {
                // the program closes straight after sending and reads no ACK
            }
            client.Close();
            if (ms.Length == 0)
            {
                return;
            }
            string file = 保存("claim", ms.ToArray());
            XmlDocument claim = new XmlDocument();
            try
            {
                ms.Position = 0;
                claim.Load(ms);
            }
            catch (Exception e)
            {
                記録("受信 解析不可 " + file + ": " + e.Message);
                return;
            }
            string id = 値(claim, "//*[local-name()='MmlHeader']//*[local-name()='masterId']//*[local-name()='Id']");
            XmlNodeList bundles = claim.SelectNodes("//*[local-name()='ClaimModule']/*[local-name()='bundle']");
            if (claim.SelectSingleNode("//*[local-name()='ClaimModule']") == null)
            {
                記録(String.Format("受信 病名 患者={0} 病名{1}件 {2}", id,
                    claim.SelectNodes("//*[local-name()='RegisteredDiagnosisModule']").Count, file));
                return;
            }
            int total;
            byte[] reply = 文書(点数金額(claim, id, out total));
            記録(String.Format("受信 会計 患者={0} 括り{1}件 保険uid={2} {3}", id, bundles.Count,
                値(claim, "//*[local-name()='information']/@*[local-name()='insuranceUid']"), file));
            new Thread(() =>
            {
                // The program marks the visit 会計中 only after its send returns: answer a little later.
                Thread.Sleep(1500);
                記録(String.Format("会計 患者={0} {1}点 {2}円 → CalcPort {3}: {4}", id, total, total * 10, data.CalcPort,
                    送出(data.CalcPort, "calc", reply)));
            }).Start();
        }

        // The amount reply: one claimA:bundle per received claim:bundle, the same items, and points by this rule:
        // an item's unit points (claimRate) are the sum of the digits of its code plus 1; its points (claimPoint) are
        // unit points x number, rounded; a bundle's points are the sum of its items' points x bundleNumber, rounded,
        // and its amount (claimBundleRate) is points x 10 yen. A missing or unreadable number counts as 1. The bundle's
        // points are drugPoint for class codes 2xx and 3xx (投薬, 注射), methodPoint otherwise.
        private static XmlDocument 点数金額(XmlDocument claim, string id, out int total)
        {
            XmlDocument doc = 新文書(id);
            XmlElement module = 要素(doc.DocumentElement["MmlBody"]["MmlModuleItem"]["content"], "claimA:ClaimAmountModule", null);
            XmlElement info = 要素(module, "claimA:amountInformation", null);
            XmlNode ci = claim.SelectSingleNode("//*[local-name()='ClaimModule']/*[local-name()='information']");
            foreach (string a in new string[] { "status", "orderTime", "performTime", "admitFlag", "timeClass" })
            {
                string v = 値(ci, "@*[local-name()='" + a + "']");
                if (v != "")
                {
                    属性(info, "claimA:" + (a == "orderTime" ? "oderTime" : a), v);
                }
            }
            属性(info, "claimA:accountTime", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
            total = 0;
            foreach (XmlNode bundle in claim.SelectNodes("//*[local-name()='ClaimModule']/*[local-name()='bundle']"))
            {
                string classCode = 値(bundle, "@*[local-name()='classCode']");
                XmlElement b = 要素(module, "claimA:bundle", null);
                属性(b, "claimA:classCode", classCode);
                foreach (string n in new string[] { "className", "administration", "admMemo", "bundleNumber" })
                {
                    要素(b, "claimA:" + n, 値(bundle, "*[local-name()='" + n + "']"));
                }
                XmlElement 合計 = 要素(b, "claimA:claimBundlePoint", null);
                XmlElement 金額 = 要素(b, "claimA:claimBundleRate", null);
                bool 薬剤 = classCode.StartsWith("2") || classCode.StartsWith("3");
                XmlElement 手技料 = 要素(b, "claimA:methodPoint", "0");
                要素(b, "claimA:materialPoint", "0");
                XmlElement 薬剤料 = 要素(b, "claimA:drugPoint", "0");
                要素(b, "claimA:ppsClass", "0");
                decimal points = 0;
                foreach (XmlNode item in bundle.SelectNodes("*[local-name()='item']"))
                {
                    string code = 値(item, "@*[local-name()='code']");
                    int rate = 1;
                    // Unit points here are only the digit sum of the item code plus 1, so code
                    // 1123 gives 8. The ORCA server itself prices each item from its fee tables.
                    foreach (char c in code)
                    {
                        rate += Char.IsDigit(c) ? c - '0' : 0;
                    }
                    string number = 値(item, "*[local-name()='number']");
                    int point = (int)Math.Round(rate * 数(number), MidpointRounding.AwayFromZero);
                    XmlElement it = 要素(b, "claimA:item", null);
                    属性(it, "claimA:code", code);
                    要素(it, "claimA:name", 値(item, "*[local-name()='name']"));
                    要素(it, "claimA:number", number);
                    要素(it, "claimA:claimRate", rate.ToString());
                    要素(it, "claimA:claimPoint", point.ToString());
                    points += point;
                }
                int bundlePoint = (int)Math.Round(points * 数(値(bundle, "*[local-name()='bundleNumber']")), MidpointRounding.AwayFromZero);
                合計.InnerText = bundlePoint.ToString();
                金額.InnerText = (bundlePoint * 10).ToString();
                (薬剤 ? 薬剤料 : 手技料).InnerText = bundlePoint.ToString();
                total += bundlePoint;
            }
            return doc;
        }

        // A patient from the command line: PatientModule and one HealthInsuranceModule with one public insurance item.
        // Insurance class from the insurer number (8 digits: its first two; 6 digits: 国保); the ratio paid by the
        // patient from the age (under 6: 0.2, under 70: 0.3, under 75: 0.2, else 0.1); both insurances valid from today
        // for one year.
        private static bool 患者送信(string[] a)
        {
            DateTime birthday;
            if (!DateTime.TryParseExact(a[4], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out birthday)
                || (a[5] != "男" && a[5] != "女"))
            {
                Console.Error.WriteLine(使い方);
                return false;
            }
            XmlDocument doc = 新文書(a[1]);
            XmlElement item = doc.DocumentElement["MmlBody"]["MmlModuleItem"];
            要素(item["docInfo"], "uid", "ORCA-" + a[1]);
            XmlElement pi = 要素(item["content"], "mmlPi:PatientModule", null);
            要素(要素(要素(pi, "mmlPi:uniqueInfo", null), "mmlPi:masterId", null), "mmlCm:Id", a[1]);
            XmlElement names = 要素(pi, "mmlPi:personName", null);
            要素(属性(要素(names, "mmlNm:Name", null), "mmlNm:repCode", "I"), "mmlNm:fullname", a[2]);
            要素(属性(要素(names, "mmlNm:Name", null), "mmlNm:repCode", "P"), "mmlNm:fullname", a[3]);
            要素(pi, "mmlPi:birthday", birthday.ToString("yyyy-MM-dd"));
            要素(pi, "mmlPi:sex", a[5] == "男" ? "male" : "female");
            要素(要素(要素(pi, "mmlPi:addresses", null), "mmlAd:Address", null), "mmlAd:full", a[6]);
            要素(要素(要素(pi, "mmlPi:phones", null), "mmlPh:Phone", null), "mmlPh:full", a[7]);

            string from = DateTime.Today.ToString("yyyy-MM-dd"), to = DateTime.Today.AddYears(1).AddDays(-1).ToString("yyyy-MM-dd");
            int age = DateTime.Today.Year - birthday.Year - (birthday.AddYears(DateTime.Today.Year - birthday.Year) > DateTime.Today ? 1 : 0);
            string ratio = age < 6 ? "0.2" : age < 70 ? "0.3" : age < 75 ? "0.2" : "0.1";
            item = (XmlElement)doc.DocumentElement["MmlBody"].AppendChild(item.CloneNode(false));
            要素(要素(item, "docInfo", null), "uid", "ORCA-" + a[1] + "-" + a[8]);
            XmlElement hi = 要素(要素(item, "content", null), "mmlHi:HealthInsuranceModule", null);
            要素(hi, "mmlHi:insuranceClass", 保険種別(a[8]));
            要素(hi, "mmlHi:insuranceNumber", a[8]);
            XmlElement client = 要素(hi, "mmlHi:clientId", null);
            要素(client, "mmlHi:group", a[9]);
            要素(client, "mmlHi:number", a[10]);
            要素(hi, "mmlHi:familyClass", "true");
            要素(hi, "mmlHi:startDate", from);
            要素(hi, "mmlHi:expiredDate", to);
            要素(hi, "mmlHi:paymentInRatio", ratio);
            要素(hi, "mmlHi:paymentOutRatio", ratio);
            要素(属性(要素(要素(hi, "mmlHi:personName", null), "mmlNm:Name", null), "mmlNm:repCode", "I"), "mmlNm:fullname", a[2]);
            XmlElement pub = 要素(要素(hi, "mmlHi:publicInsurance", null), "mmlHi:publicInsuranceItem", null);
            属性(pub, "mmlHi:priority", "1");
            要素(pub, "mmlHi:provider", a[11]);
            要素(pub, "mmlHi:recipient", a[12]);
            要素(pub, "mmlHi:startDate", from);
            要素(pub, "mmlHi:expiredDate", to);

            string result = 送出(data.RecePort, "rece", 文書(doc));
            記録(String.Format("患者 {0} {1} → RecePort {2}: {3}", a[1], a[2], data.RecePort, result));
            return result == "取込済";
        }

        private static string 保険種別(string insurer)
        {
            if (insurer.Length == 6)
            {
                return "国保";
            }
            switch (insurer.Length == 8 ? insurer.Substring(0, 2) : "")
            {
                case "01": return "政府管掌";
                case "02": return "船員";
                case "03": return "日雇";
                case "04": return "日雇・特例";
                case "06": return "組合";
                case "07": return "自衛官等";
                case "31": return "国家共済";
                case "32": return "地方共済";
                case "33": return "警察共済";
                case "34": return "教職共済";
                case "39": return "後期高齢者";
                default: return "";
            }
        }

        // Sends one message in one write to the program's listener on 127.0.0.1, then waits for it to close the
        // connection, which it does once it has imported the message.
        private static string 送出(int port, string kind, byte[] message)
        {
            保存(kind, message);
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", port))
                {
                    NetworkStream stream = client.GetStream();
                    byte[] buffer = new byte[message.Length + 1];
                    message.CopyTo(buffer, 0);
                    buffer[message.Length] = 0x04;
                    stream.Write(buffer, 0, buffer.Length);
                    stream.ReadTimeout = 30000;
                    return stream.Read(new byte[16], 0, 16) == 0 ? "取込済" : "応答あり";
                }
            }
            catch (Exception e)
            {
                return "失敗 " + e.Message;
            }
        }

        // Mml 2.3 with MmlHeader/masterId and one MmlModuleItem (docInfo, content).
        private static XmlDocument 新文書(string id)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", Encoding.Default.WebName, null));
            XmlElement mml = (XmlElement)doc.AppendChild(doc.CreateElement("Mml", 名前空間[0, 1]));
            for (int i = 1; i < 名前空間.GetLength(0); i++)
            {
                mml.SetAttribute("xmlns:" + 名前空間[i, 0], 名前空間[i, 1]);
            }
            mml.SetAttribute("version", "2.3");
            要素(要素(要素(mml, "MmlHeader", null), "masterId", null), "mmlCm:Id", id);
            XmlElement item = 要素(要素(mml, "MmlBody", null), "MmlModuleItem", null);
            要素(item, "docInfo", null);
            要素(item, "content", null);
            return doc;
        }

        // In the program's own encoding (what it decodes with), with no byte-order mark.
        private static byte[] 文書(XmlDocument doc)
        {
            return Encoding.Default.GetBytes(doc.OuterXml);
        }

        private static XmlElement 要素(XmlNode parent, string name, string text)
        {
            XmlElement e = parent.OwnerDocument.CreateElement(name, 名前空間URI(name));
            if (text != null)
            {
                e.InnerText = text;
            }
            return (XmlElement)parent.AppendChild(e);
        }

        private static XmlElement 属性(XmlElement e, string name, string value)
        {
            XmlAttribute a = e.OwnerDocument.CreateAttribute(name, 名前空間URI(name));
            a.Value = value;
            e.SetAttributeNode(a);
            return e;
        }

        private static string 名前空間URI(string name)
        {
            string prefix = name.Contains(":") ? name.Substring(0, name.IndexOf(':')) : "";
            for (int i = 0; i < 名前空間.GetLength(0); i++)
            {
                if (名前空間[i, 0] == prefix)
                {
                    return 名前空間[i, 1];
                }
            }
            return "";
        }

        private static string 値(XmlNode node, string xpath)
        {
            XmlNode n = node == null ? null : node.SelectSingleNode(xpath);
            return n == null ? "" : n.InnerText.Trim();
        }

        private static decimal 数(string s)
        {
            decimal d;
            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? d : 1;
        }

        private static string 保存(string kind, byte[] message)
        {
            Directory.CreateDirectory("orca_msg");
            string file = Path.Combine("orca_msg", kind + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xml");
            File.WriteAllBytes(file, message);
            return file;
        }

        private static void 記録(string line)
        {
            Console.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " " + line);
        }
    }
}
