/*
 * Converts between MML XML documents and the shared patient, insurance, diagnosis and order data
 * held in 共変. 患者取込処理 and 点数金額取込処理 parse an XML string through the private 取得 readers into structs,
 * copy them into 共変 and save them with 共通処理F.CsvWrite and 共通DB.登録更新. 情報書込 loads format.xml, picks
 * a layout by the Mml version attribute, and fills the header, diagnosis, claim and docInfo parts
 * by cloning template nodes, filling the clones and removing the templates. The setters read
 * static fields that 情報書込 sets first: the user name, the department, the document UID and the
 * element prefix sMMLタグ. Each method reports its own errors through 共通処理.ErrProc.
 */
using GrapeCity.Win.ElTabelle;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System;
using System.Collections.Generic;

namespace 電子カルテ
{

    /// <summary>
    /// All members are static. The only state is kept in the private static fields below, so every
    /// call reads and overwrites the same values left by the previous call.
    /// </summary>
    public class 共通MML
    {

        private const string Name = "共通MML";

        /// <summary>
        /// Maps a two-character 厚生 category taken from an order to the 診療行為区分 display name.
        /// create厚生文言Hash rebuilds it at the start of each claim build, and a category that is not
        /// listed gives a null name.
        /// </summary>
        private static Hashtable 厚生文言Hash;

        /// <summary>
        /// Maps the same 厚生 category to a three-digit 診療行為区分 code, e.g. "21" to "210".
        /// create厚生コードHash rebuilds it, and an unknown category gives null.
        /// </summary>
        private static Hashtable 厚生コードHash;

        /// <summary>
        /// Name of the logged-in user. 情報書込 looks it up in マ利用者 and it is written into the creator
        /// and docInfo fullname elements. It keeps its previous value when no user code matches.
        /// </summary>
        private static string Ms利用者名 = "";

        /// <summary>
        /// Department of the logged-in user, set together with Ms利用者名. It is written into every
        /// mmlDp:Department and mmlDp:name element the setters touch.
        /// </summary>
        private static string Ms利用者科 = "";

        /// <summary>
        /// Document UID used by the HL7 CDA id and as the base of each docInfo uid. 情報書込 sets it
        /// equal to sUID before any setter runs.
        /// </summary>
        private static string sUIDS = "";

        /// <summary>
        /// Facility ID, patient ID and a millisecond timestamp concatenated by 情報書込. For example,
        /// facility "F1", patient "P9" and timestamp "T" give "F1P9T".
        /// </summary>
        private static string sUID = "";

        /// <summary>
        /// Prefix for MML core element names: "mml:" when the Mml version is not "2.3", empty for
        /// "2.3". 情報書込 and 点数金額情報取得 set it, and the header, docInfo and insurance code read it, so
        /// those readers depend on whichever of the two ran last.
        /// </summary>
        private static string sMMLタグ = "";

        //MML 患者情報取得
        //  In  : document       XMLドキュメント(XmlDocument)
        //  Ret : 構造体     患者情報構造体(共構_MML患者)
        //  備考: なし
        private static 共構_MML患者 患者情報取得(XmlDocument document)
        {

            // The result starts as an empty struct. Fields the document lacks keep their defaults,
            // and the catch returns whatever was filled before an exception.
            共構_MML患者 pt = new 共構_MML患者();

            try
            {

                XmlElement root = document.DocumentElement;
                // Searches the whole document by qualified tag name, so the prefixes must match
                // exactly as written in the input.
                XmlNodeList nodeList = document.GetElementsByTagName("mmlPi:PatientModule");

                if (nodeList == null)
                {
                    return pt;
                }

                // When there are several PatientModule elements, each pass overwrites the same
                // fields and the last module's values remain. A document with no PatientModule
                // skips the loop and returns the default struct with a null ID.
                for (int i = 0; i < nodeList.Count; i++)
                {

                    XmlElement nodeElement = (XmlElement)nodeList.Item(i);
                    // masterId is searched among all descendants of the module, and only the first
                    // match is used.
                    XmlNodeList nodeListMp = nodeElement.GetElementsByTagName("mmlPi:masterId");
                    XmlElement nodeElementMaster = (XmlElement)nodeListMp.Item(0);

                    if (nodeElementMaster != null)
                    {
                        pt.必須_ID = nodeElementMaster.InnerText.Trim();
                    }

                    XmlNodeList nodeListMmlNmName = nodeElement.GetElementsByTagName("mmlNm:Name");

                    for (int j = 0; j < nodeListMmlNmName.Count; j++)
                    {

                        // Re-queries the name list on each pass instead of indexing
                        // nodeListMmlNmName. Both return the same descendants in the same order,
                        // so item j is the same element.
                        XmlElement nodeElementMmlNmNameP = (XmlElement)nodeElement.GetElementsByTagName("mmlNm:Name").Item(j);

                        if (nodeElementMmlNmNameP != null)
                        {

                            // repCode chooses the target field: "I" fills the main name and "P"
                            // fills the kana name. A name with any other code is built but not
                            // stored.
                            String sRepCode = nodeElementMmlNmNameP.GetAttribute("mmlNm:repCode");
                            string sName = "";

                            XmlElement nodeElementMmlNm = (XmlElement)nodeElementMmlNmNameP.GetElementsByTagName("mmlNm:fullname").Item(0);

                            // Without a fullname, the name is family followed by given with no
                            // separator. For example, family "AB" and given "CD" give "ABCD". If
                            // both are absent the name is an empty string.
                            if (nodeElementMmlNm == null)
                            {
                                XmlElement nodeElementMmlNmFm = (XmlElement)nodeElementMmlNmNameP.GetElementsByTagName("mmlNm:family").Item(0);

                                if (nodeElementMmlNmFm != null)
                                {
                                    sName = nodeElementMmlNmFm.InnerText.Trim();
                                }

                                nodeElementMmlNmFm = (XmlElement)nodeElementMmlNmNameP.GetElementsByTagName("mmlNm:given").Item(0);

                                if (nodeElementMmlNmFm != null)
                                {
                                    sName += nodeElementMmlNmFm.InnerText.Trim();
                                }

                            }
                            else
                            {
                                sName = nodeElementMmlNm.InnerText.Trim();
                            }

                            if (sRepCode == "I")
                            {
                                pt.必須_氏名 = sName;
                            }
                            else if (sRepCode == "P")
                            {
                                pt.氏名カナ = sName;
                            }

                        }

                    }

                    // 住所情報取得 and 連絡先情報取得 return null when the container element is absent. The
                    // import skips null arrays, so that contact data is simply left unset.
                    XmlElement nodeElementMml_addresses = (XmlElement)nodeElement.GetElementsByTagName("mmlPi:addresses").Item(0);
                    pt.住所 = 住所情報取得(nodeElementMml_addresses);

                    XmlElement nodeElementMml_phones = (XmlElement)nodeElement.GetElementsByTagName("mmlPi:phones").Item(0);
                    pt.電話番号 = 連絡先情報取得(nodeElementMml_phones);

                    XmlElement nodeElementMail = (XmlElement)nodeElement.GetElementsByTagName("mmlPi:mailAddress").Item(0);

                    // Each mmlCm:mail inside mailAddress becomes one array entry, in document
                    // order. Without a mailAddress element the field is null.
                    if (nodeElementMail != null)
                    {
                        XmlNodeList nodeListMmlMail = nodeElementMail.GetElementsByTagName("mmlCm:mail");
                        if(nodeListMmlMail == null)
                        {
                            pt.メール = null;
                        }
                        pt.メール = new string[nodeListMmlMail.Count];
                        for (int j=0;j< nodeListMmlMail.Count; j++)
                        {
                            pt.メール[j] = nodeListMmlMail.Item(j).InnerText.Trim();
                        }
                    }
                    else
                    {
                        pt.メール = null;
                    }

                    // birthday and sex are read without a presence check. If either element is
                    // missing, Item(0) is null, the dereference throws, and the catch returns the
                    // struct filled so far, including the ID.
                    pt.必須_生年月日 = nodeElement.GetElementsByTagName("mmlPi:birthday").Item(0).InnerText.Trim();
                    pt.必須_性別 = nodeElement.GetElementsByTagName("mmlPi:sex").Item(0).InnerText.Trim();

                    // The remaining optional fields (social ID, account number, nationality,
                    // marital status, death) are copied only when their element exists.
                    XmlElement nodeElementSocial = (XmlElement)nodeElement.GetElementsByTagName("mmlPi:socialIdentification").Item(0);

                    if (nodeElementSocial != null)
                    {
                        pt.社会番号 = nodeElementSocial.InnerText.Trim();
                    }

                    XmlElement nodeElementAccount = (XmlElement)nodeElement.GetElementsByTagName("mmlPi:accountNumber").Item(0);

                    if (nodeElementAccount != null)
                    {
                        pt.会計番号 = nodeElementAccount.InnerText.Trim();
                    }

                    XmlElement nodeElementNational = (XmlElement)nodeElement.GetElementsByTagName("mmlPi:nationality").Item(0);

                    if (nodeElementNational != null)
                    {
                        pt.国籍コード = nodeElementNational.InnerText.Trim();
                    }

                    XmlElement nodeElementMarital = (XmlElement)nodeElement.GetElementsByTagName("mmlPi:marital").Item(0);

                    if (nodeElementMarital != null)
                    {
                        pt.婚姻状態 = nodeElementMarital.InnerText.Trim();
                    }

                    XmlElement nodeElementDeath = (XmlElement)nodeElement.GetElementsByTagName("mmlPi:death").Item(0);

                    if (nodeElementDeath != null)
                    {
                        pt.死亡フラグ = nodeElementDeath.InnerText.Trim();
                    }
                }

                return pt;

            }
            catch (System.Exception e)
            {
                // Errors are logged rather than rethrown, so the caller always gets a struct.
                // 患者取込処理 uses a missing or empty ID as its signal to skip the patient update.
                共通処理.ErrProc("共通MML患者情報取得", e.Message);
                return pt;
            }

        }

        //MML 住所情報取得
        //  In  : addressElement　 住所要素(XmlElement)
        //  Ret : 構造体         　住所一覧構造体(共構_MML連絡先_住所[])
        //  備考: なし
        private static 共構_MML連絡先_住所[] 住所情報取得(XmlElement addressElement)
        {

            // Returns one entry per mmlAd:Address inside the addresses element, in document order.
            // It returns null when the element is absent or parsing fails.
            try
            {

                if (addressElement == null)
                {
                    return null;
                }

                XmlNodeList nodeList = addressElement.GetElementsByTagName("mmlAd:Address");

                if (nodeList == null)
                {
                    return null;
                }

                // The array length equals the number of Address elements, so an addresses element
                // without Address children yields an empty array rather than null.
                共構_MML連絡先_住所[] pt = new 共構_MML連絡先_住所[nodeList.Count];

                for (int i = 0; i < nodeList.Count; i++)
                {

                    XmlElement nodeElement = (XmlElement)nodeList.Item(i);
                    XmlElement nodeElementMmlAdFull = (XmlElement)nodeElement.GetElementsByTagName("mmlAd:full").Item(0);

                    // Without a full address, the parts are joined in the order prefecture, city,
                    // town, homeNumber, with ", " after each of the first three that exists. For
                    // example, "P", "C", "T", "9" give "P, C, T, 9". A missing part is skipped,
                    // and a trailing ", " remains when homeNumber is absent.
                    if (nodeElementMmlAdFull == null)
                    {

                        XmlElement nodeElementMmlAd = (XmlElement)nodeElement.GetElementsByTagName("mmlAd:prefecture").Item(0);

                        if (nodeElementMmlAd != null)
                        {
                            pt[i].必須_住所 = nodeElementMmlAd.InnerText.Trim() + ", ";
                        }

                        nodeElementMmlAd = (XmlElement)nodeElement.GetElementsByTagName("mmlAd:city").Item(0);

                        if (nodeElementMmlAd != null)
                        {
                            pt[i].必須_住所 += nodeElementMmlAd.InnerText.Trim() + ", ";
                        }

                        nodeElementMmlAd = (XmlElement)nodeElement.GetElementsByTagName("mmlAd:town").Item(0);

                        if (nodeElementMmlAd != null)
                        {
                            pt[i].必須_住所 += nodeElementMmlAd.InnerText.Trim() + ", ";
                        }

                        nodeElementMmlAd = (XmlElement)nodeElement.GetElementsByTagName("mmlAd:homeNumber").Item(0);

                        if (nodeElementMmlAd != null)
                        {
                            pt[i].必須_住所 += nodeElementMmlAd.InnerText.Trim();
                        }

                    }
                    else
                    {
                        pt[i].必須_住所 = nodeElementMmlAdFull.InnerText.Trim();
                    }

                    // zip is read whether the full address or the parts were used.
                    XmlElement nodeElementMmlAdZip = (XmlElement)nodeElement.GetElementsByTagName("mmlAd:zip").Item(0);

                    if (nodeElementMmlAdZip != null)
                    {
                        pt[i].郵便番号 = nodeElementMmlAdZip.InnerText.Trim();
                    }

                }

                return pt;

            }
            catch (System.Exception e)
            {

                共通処理.ErrProc("共通MML住所情報取得", e.Message);

                return null;

            }

        }

        //MML 連絡先情報取得
        //  In  : telElement　 連絡先要素(XmlElement)
        //  Ret : 構造体        連絡先一覧構造体(共構_MML連絡先_電話)[]
        //  備考: なし
        private static 共構_MML連絡先_電話番号[] 連絡先情報取得(XmlElement telElement)
        {

            // Returns one entry per mmlPh:Phone, in document order. It returns null when the
            // phones element is absent or parsing fails.
            try
            {

                if (telElement == null)
                {
                    return null;
                }

                XmlNodeList nodeList = telElement.GetElementsByTagName("mmlPh:Phone");

                if (nodeList == null)
                {
                    return null;
                }

                共構_MML連絡先_電話番号[] pt = new 共構_MML連絡先_電話番号[nodeList.Count];

                for (int i = 0; i < nodeList.Count; i++)
                {

                    XmlElement nodeElement = (XmlElement)nodeList.Item(i);
                    XmlElement nodeElementMmlPhFull = (XmlElement)nodeElement.GetElementsByTagName("mmlPh:full").Item(0);

                    // Without a full number, area, city and number are concatenated with no
                    // separator and an extension is appended in parentheses. For example, "03",
                    // "1234", "5678" and extension "9" give "0312345678(9)".
                    if (nodeElementMmlPhFull == null)
                    {

                        XmlElement nodeElementMmlPh = (XmlElement)nodeElement.GetElementsByTagName("mmlPh:area").Item(0);

                        if (nodeElementMmlPh != null)
                        {
                            pt[i].必須_電話番号 = nodeElementMmlPh.InnerText.Trim();
                        }

                        nodeElementMmlPh = (XmlElement)nodeElement.GetElementsByTagName("mmlPh:city").Item(0);

                        if (nodeElementMmlPh != null)
                        {
                            pt[i].必須_電話番号 += nodeElementMmlPh.InnerText.Trim();
                        }

                        nodeElementMmlPh = (XmlElement)nodeElement.GetElementsByTagName("mmlPh:number").Item(0);

                        if (nodeElementMmlPh != null)
                        {
                            pt[i].必須_電話番号 += nodeElementMmlPh.InnerText.Trim();
                        }

                        nodeElementMmlPh = (XmlElement)nodeElement.GetElementsByTagName("mmlPh:extension").Item(0);

                        if (nodeElementMmlPh != null)
                        {
                            pt[i].必須_電話番号 += "(" + nodeElementMmlPh.InnerText.Trim() + ")";
                        }

                        nodeElementMmlPh = (XmlElement)nodeElement.GetElementsByTagName("mmlPh:memo").Item(0);

                        // A non-blank memo replaces the assembled number completely, so the stored
                        // value is then the memo text alone.
                        if (nodeElementMmlPh != null && nodeElementMmlPh.InnerText.Trim().Length > 0)
                        {
                            pt[i].必須_電話番号 = nodeElementMmlPh.InnerText.Trim();
                        }

                    }
                    else
                    {

                        pt[i].必須_電話番号 = nodeElementMmlPhFull.InnerText.Trim();

                    }
                }

                return pt;

            }
            catch (System.Exception e)
            {

                共通処理.ErrProc("共通MML連絡先情報取得", e.Message);

                return null;

            }

        }

        //MML 保険情報取得
        //  In  : document       XMLドキュメント(XmlDocument)
        //  Ret : 構造体         保険情報構造体(構_MML保険[])
        //  備考: なし
        private static 共構_MML保険[] 保険情報取得(XmlDocument document)
        {

            // Reads every HealthInsuranceModule in the document into one struct each. The array is
            // created before the try, so on an error the catch returns it with entries filled up
            // to the failing module and defaults after it.
            XmlElement root = document.DocumentElement;
            XmlNodeList nodeList = document.GetElementsByTagName("mmlHi:HealthInsuranceModule");

            if (nodeList == null)
            {
                return new 共構_MML保険[0];
            }

            共構_MML保険[] hokens = new 共構_MML保険[nodeList.Count];

            try
            {

                for (int i = 0; i < nodeList.Count; i++)
                {

                    // The ID is the module's zero-based index as text ("0", "1", ...), set before
                    // any element is read. The import treats a non-empty ID as a parsed entry, and
                    // 公費負担医療情報取得 receives the same index.
                    hokens[i].必須_ID = i.ToString();
                    XmlElement nodeElementInfo = (XmlElement)nodeList.Item(i);

                    if (nodeElementInfo != null)
                    {

                        XmlElement nodeElement;

                        nodeElement = (XmlElement)nodeElementInfo.GetElementsByTagName("mmlHi:insuranceNumber").Item(0);

                        if (nodeElement != null)
                        {
                            hokens[i].必須_健康保険者番号 = nodeElement.InnerText.Trim();
                        }

                        nodeElement = (XmlElement)nodeElementInfo.GetElementsByTagName("mmlHi:group").Item(0);

                        if (nodeElement != null)
                        {
                            hokens[i].必須_被保険者記号 = nodeElement.InnerText.Trim();
                        }

                        nodeElement = (XmlElement)nodeElementInfo.GetElementsByTagName("mmlHi:number").Item(0);

                        if (nodeElement != null)
                        {
                            hokens[i].必須_被保険者番号 = nodeElement.InnerText.Trim();
                        }

                        nodeElement = (XmlElement)nodeElementInfo.GetElementsByTagName("mmlHi:familyClass").Item(0);

                        if (nodeElement != null)
                        {
                            hokens[i].必須_本人家族区分 = nodeElement.InnerText.Trim();
                        }

                        nodeElement = (XmlElement)nodeElementInfo.GetElementsByTagName("mmlHi:startDate").Item(0);

                        if (nodeElement != null)
                        {
                            hokens[i].必須_開始日_交付年月日 = nodeElement.InnerText.Trim();
                        }

                        nodeElement = (XmlElement)nodeElementInfo.GetElementsByTagName("mmlHi:expiredDate").Item(0);

                        if (nodeElement != null)
                        {
                            hokens[i].必須_有効期限 = nodeElement.InnerText.Trim();
                        }

                        // Only the first personName is read. The name is built the same way as the
                        // patient name: fullname if present, otherwise family followed by given.
                        XmlElement nodeElementPersonName = (XmlElement)nodeElementInfo.GetElementsByTagName("mmlHi:personName").Item(0);

                        if (nodeElementPersonName != null)
                        {

                            string sRepCode = nodeElementPersonName.GetAttribute("mmlNm:repCode");
                            string sName = "";

                            XmlElement nodeElementMmlNm = (XmlElement)nodeElementPersonName.GetElementsByTagName("mmlNm:fullname").Item(0);

                            if (nodeElementMmlNm == null)
                            {
                                XmlElement nodeElementMmlNmFm = (XmlElement)nodeElementPersonName.GetElementsByTagName("mmlNm:family").Item(0);

                                if (nodeElementMmlNmFm != null)
                                {
                                    sName = nodeElementMmlNmFm.InnerText.Trim();
                                }

                                nodeElementMmlNmFm = (XmlElement)nodeElementPersonName.GetElementsByTagName("mmlNm:given").Item(0);

                                if (nodeElementMmlNmFm != null)
                                {
                                    sName += nodeElementMmlNmFm.InnerText.Trim();
                                }

                            }
                            else
                            {
                                sName = nodeElementMmlNm.InnerText.Trim();
                            }

                            hokens[i].被保険者情報_氏名 = sName;

                        }

                        nodeElement = (XmlElement)nodeElementInfo.GetElementsByTagName("mmlHi:insuranceClass").Item(0);

                        if (nodeElement != null)
                        {
                            hokens[i].健康保種別 = nodeElement.InnerText.Trim();
                        }

                        nodeElement = (XmlElement)nodeElementInfo.GetElementsByTagName("mmlHi:paymentInRatio").Item(0);

                        if (nodeElement != null)
                        {
                            hokens[i].入院時負担率 = nodeElement.InnerText.Trim();
                        }

                        nodeElement = (XmlElement)nodeElementInfo.GetElementsByTagName("mmlHi:paymentOutRatio").Item(0);

                        if (nodeElement != null)
                        {
                            hokens[i].外来時負担率 = nodeElement.InnerText.Trim();
                        }

                        // The version check is repeated for every module. The uid is taken only
                        // from version "2.3" documents.
                        string sVersion = "";
                        XmlElement rootMml = (XmlElement)document.GetElementsByTagName("Mml").Item(0);

                        if (rootMml != null)
                        {
                            sVersion = rootMml.GetAttribute("version");
                        }

                        if (sVersion == "2.3")
                        {

                            // For version 2.3 the uid is found two levels up: the module's
                            // parent's parent is searched for the first uid element carrying the
                            // current sMMLタグ prefix.
                            XmlNode mml0 = nodeElementInfo.ParentNode;//moduleItem

                            if (mml0 != null)
                            {

                                XmlElement mml1 = (XmlElement)mml0.ParentNode;//RelatedHealthInsuranceModule

                                if (mml1 != null)
                                {
                                    XmlElement nodeElementUid = (XmlElement)mml1.GetElementsByTagName(sMMLタグ + "uid").Item(0);

                                    if (nodeElementUid != null)
                                    {
                                        hokens[i].uid = nodeElementUid.InnerText.Trim();
                                    }

                                }

                            }

                        }

                        // Continued diseases are read only when the element exists, so the field
                        // stays null otherwise.
                        XmlElement nodeElementContinued = (XmlElement)nodeElementInfo.GetElementsByTagName("mmlHi:continuedDiseases").Item(0);

                        if (nodeElementContinued != null)
                        {
                            hokens[i].継続疾患 = 継続疾患情報取得(nodeElementContinued);
                        }

                        XmlElement nodeElementPublic = (XmlElement)nodeElementInfo.GetElementsByTagName("mmlHi:publicInsurance").Item(0);

                        if (nodeElementPublic != null)
                        {
                            // Each public insurance item carries this module's index in its ID
                            // field, which the import copies into 患者保険_公費.
                            hokens[i].公費負担医療 = 公費負担医療情報取得(nodeElementPublic, i.ToString());
                        }

                    }
                }

                return hokens;

            }
            catch (System.Exception e)
            {

                共通処理.ErrProc("共通MML保険情報取得", e.Message);

                return hokens;

            }

        }

        //MML 継続疾患情報取得
        //  In  : sikkanElement   継続疾患要素(XmlElement)
        //  Ret : 構造体          継続疾患構造体(共構_MML継続疾患[])
        //  備考: なし
        private static 共構_MML継続疾患[] 継続疾患情報取得(XmlElement sikkanElement)
        {

            try
            {

                // Each mmlHi:diseases element becomes one entry holding its trimmed text. An
                // element without diseases children yields an empty array.
                XmlNodeList nodeList = sikkanElement.GetElementsByTagName("mmlHi:diseases");

                if (nodeList == null)
                {
                    return null;
                }

                共構_MML継続疾患[] sikkan = new 共構_MML継続疾患[nodeList.Count];

                for (int i = 0; i < nodeList.Count; i++)
                {

                    sikkan[i].必須_継続適応疾患名 = nodeList.Item(i).InnerText.Trim();

                }

                return sikkan;

            }
            catch (System.Exception e)
            {

                共通処理.ErrProc("共通MML継続疾患情報取得", e.Message);

                return null;

            }

        }

        //MML 公費負担医療情報取得
        //  In  : kouhiElement　公費負担要素(XmlElement)
        //  Ret : 構造体        公費負担医療構造体(共構_MML公費負担医療[])
        //  備考: なし
        private static 共構_MML公費負担医療[] 公費負担医療情報取得(XmlElement kouhiElement, string sId)
        {

            // 並べ替え用区分列
            string[] sKey;

            try
            {

                // Builds one entry per publicInsuranceItem plus a parallel key array of priority
                // strings, then sorts both arrays together.
                XmlNodeList nodeList = kouhiElement.GetElementsByTagName("mmlHi:publicInsuranceItem");

                if (nodeList == null)
                {
                    return null;
                }

                共構_MML公費負担医療[] kouhi = new 共構_MML公費負担医療[nodeList.Count];
                sKey = new string[nodeList.Count];

                for (int i = 0; i < nodeList.Count; i++)
                {

                    kouhi[i].必須_ID = sId;

                    XmlElement nodeElement = (XmlElement)nodeList.Item(i);

                    // An absent priority attribute yields an empty string, which sorts before any
                    // non-empty key.
                    kouhi[i].必須_公費負担優先順位 = nodeElement.GetAttribute("mmlHi:priority");
                    sKey[i] = kouhi[i].必須_公費負担優先順位;

                    XmlElement nodeElementTwo;

                    nodeElementTwo = (XmlElement)nodeElement.GetElementsByTagName("mmlHi:provider").Item(0);

                    // provider, recipient, startDate and expiredDate are dereferenced without a
                    // presence check. If one is missing, the exception lands in the catch and the
                    // whole public insurance list for this module becomes null.
                    kouhi[i].必須_負担者番号 = nodeElementTwo.InnerText.Trim();

                    nodeElementTwo = (XmlElement)nodeElement.GetElementsByTagName("mmlHi:recipient").Item(0);

                    kouhi[i].必須_受給者番号 = nodeElementTwo.InnerText.Trim();

                    nodeElementTwo = (XmlElement)nodeElement.GetElementsByTagName("mmlHi:startDate").Item(0);

                    kouhi[i].必須_開始日 = nodeElementTwo.InnerText.Trim();

                    nodeElementTwo = (XmlElement)nodeElement.GetElementsByTagName("mmlHi:expiredDate").Item(0);

                    kouhi[i].必須_有効期限 = nodeElementTwo.InnerText.Trim();

                    nodeElementTwo = (XmlElement)nodeElement.GetElementsByTagName("mmlHi:providerName").Item(0);

                    if (nodeElementTwo != null)
                    {
                        kouhi[i].公費負担名称 = nodeElementTwo.InnerText.Trim();
                    }

                    XmlElement nodeElementRatio = (XmlElement)nodeElement.GetElementsByTagName("mmlHi:paymentRatio").Item(0);

                    if (nodeElementRatio != null)
                    {

                        String ratioType=nodeElementRatio.GetAttribute("mmlHi:ratioType");
                        // Only the element text is stored as the ratio or amount.
                        kouhi[i].負担率_負担金= nodeElementRatio.InnerText.Trim();

                    }

                }

                // Array.Sort reorders kouhi by the priority strings. Strings compare as text, so
                // "10" sorts before "2". Items with equal keys may come out in any order because
                // the sort is not stable.
                Array.Sort(sKey, kouhi);

                return kouhi;

            }
            catch (System.Exception e)
            {

                共通処理.ErrProc("共通MML公費負担医療情報取得", e.Message);

                return null;

            }

        }

        //MML 点数金額情報取得
        //  In  : document       XMLドキュメント(XmlDocument)
        //  Ret : 構造体         点数金額情報構造体(共構_CLAIM点数金額)
        //  備考: なし
        private static 共構_CLAIM点数金額 点数金額情報取得(XmlDocument document)
        {

            // Reads a CLAIM amount document into one struct. As a side effect it sets the shared
            // sMMLタグ from the Mml version, and later header and insurance lookups also use that
            // value.
            共構_CLAIM点数金額 f共通_MML = new 共構_CLAIM点数金額();

            try
            {
                string sVersion = "";

                XmlElement rootElement = document.DocumentElement;
                XmlElement rootMml = (XmlElement)document.GetElementsByTagName("Mml").Item(0);

                if (rootMml != null)
                {
                    sVersion = rootMml.GetAttribute("version");
                }

                if (sVersion != "2.3")
                {
                    sMMLタグ = "mml:";
                }
                else
                {
                    sMMLタグ = "";
                }

                // masterId under MmlHeader carries the patient ID in its mmlCm:Id child. That
                // child is dereferenced without a check, so a masterId without an Id ends the
                // parse in the catch.
                XmlElement nodeElementMmlHeader = (XmlElement)document.GetElementsByTagName(sMMLタグ + "MmlHeader").Item(0);

                if (nodeElementMmlHeader != null)
                {

                    XmlElement nodeElementMaster = (XmlElement)nodeElementMmlHeader.GetElementsByTagName(sMMLタグ + "masterId").Item(0);

                    if (nodeElementMaster != null)
                    {

                        XmlElement nodeElementCmId = (XmlElement)nodeElementMaster.GetElementsByTagName("mmlCm:Id").Item(0);
                        f共通_MML.必須_患者ID = nodeElementCmId.InnerText.Trim();

                    }

                }

                // Without a ClaimAmountModule the struct is returned with only the patient ID.
                // 診療括り then stays null, and 点数金額取込処理 checks for that.
                XmlElement nodeElement = (XmlElement)document.GetElementsByTagName("claimA:ClaimAmountModule").Item(0);

                if (nodeElement == null)
                {
                    return f共通_MML;
                }

                XmlElement nodeElementInfo = (XmlElement)nodeElement.GetElementsByTagName("claimA:amountInformation").Item(0);

                if (nodeElementInfo != null)
                {

                    // Header values come from attributes. GetAttribute returns an empty string for
                    // an absent attribute, so Trim never sees null.
                    f共通_MML.請求ヘッダ.状態 = nodeElementInfo.GetAttribute("claimA:status").Trim();
                    f共通_MML.請求ヘッダ.オーダー発行日時 = nodeElementInfo.GetAttribute("claimA:oderTime").Trim();
                    f共通_MML.請求ヘッダ.実施日時 = nodeElementInfo.GetAttribute("claimA:performTime").Trim();
                    f共通_MML.請求ヘッダ.受付日時 = nodeElementInfo.GetAttribute("claimA:accountTime").Trim();
                    f共通_MML.請求ヘッダ.入院外来区分 = nodeElementInfo.GetAttribute("claimA:admitFlag").Trim();
                    f共通_MML.請求ヘッダ.時間外区分 = nodeElementInfo.GetAttribute("claimA:timeClass").Trim();

                }

                XmlNodeList nodeListBundle = nodeElement.GetElementsByTagName("claimA:bundle");
                // Creates one bundle struct per claimA:bundle anywhere below the module, in
                // document order.
                f共通_MML.診療括り = new 共構_CLAIM診療括り[nodeListBundle.Count];

                for (int i = 0; i < nodeListBundle.Count; i++)
                {

                    XmlElement nodeElementBundle = (XmlElement)nodeListBundle.Item(i);

                    // Bundle point and rate are read without a presence check. A bundle lacking
                    // either throws, and the catch returns the struct with that bundle and all
                    // later ones left at their defaults.
                    XmlElement nodeElementTwo = (XmlElement)nodeElementBundle.GetElementsByTagName("claimA:claimBundlePoint").Item(0);

                    f共通_MML.診療括り[i].必須_合計請求点数 = nodeElementTwo.InnerText.Trim();

                    nodeElementTwo = (XmlElement)nodeElementBundle.GetElementsByTagName("claimA:claimBundleRate").Item(0);

                    f共通_MML.診療括り[i].必須_合計請求額 = nodeElementTwo.InnerText.Trim();

                    nodeElementTwo = (XmlElement)nodeElementBundle.GetElementsByTagName("claimA:methodPoint").Item(0);

                    if (nodeElementTwo != null)
                    {
                        f共通_MML.診療括り[i].手技料合計点数 = nodeElementTwo.InnerText.Trim();
                    }

                    nodeElementTwo = (XmlElement)nodeElementBundle.GetElementsByTagName("claimA:materialPoint").Item(0);

                    if (nodeElementTwo != null)
                    {
                        f共通_MML.診療括り[i].材料料合計点数 = nodeElementTwo.InnerText.Trim();
                    }

                    nodeElementTwo = (XmlElement)nodeElementBundle.GetElementsByTagName("claimA:drugPoint").Item(0);

                    if (nodeElementTwo != null)
                    {
                        f共通_MML.診療括り[i].薬剤料合計点数 = nodeElementTwo.InnerText.Trim();
                    }

                    nodeElementTwo = (XmlElement)nodeElementBundle.GetElementsByTagName("claimA:ppsClass").Item(0);

                    if (nodeElementTwo != null)
                    {
                        f共通_MML.診療括り[i].包括区分包括フラグ = nodeElementTwo.InnerText.Trim();
                    }

                    // The classification code is an attribute, so it is an empty string rather
                    // than null when absent.
                    f共通_MML.診療括り[i].必須_診療行為区分コード = nodeElementBundle.GetAttribute("claimA:classCode");

                    nodeElementTwo = (XmlElement)nodeElementBundle.GetElementsByTagName("claimA:className").Item(0);

                    if (nodeElementTwo != null)
                    {
                        f共通_MML.診療括り[i].診療行為区分名称 = nodeElementTwo.InnerText.Trim();
                    }

                    nodeElementTwo = (XmlElement)nodeElementBundle.GetElementsByTagName("claimA:administration").Item(0);

                    if (nodeElementTwo != null)
                    {
                        f共通_MML.診療括り[i].用法 = nodeElementTwo.InnerText.Trim();
                    }

                    nodeElementTwo = (XmlElement)nodeElementBundle.GetElementsByTagName("claimA:admMemo").Item(0);

                    if (nodeElementTwo != null)
                    {
                        f共通_MML.診療括り[i].用法コメント = nodeElementTwo.InnerText.Trim();
                    }

                    nodeElementTwo = (XmlElement)nodeElementBundle.GetElementsByTagName("claimA:bundleNumber").Item(0);

                    if (nodeElementTwo != null)
                    {
                        f共通_MML.診療括り[i].回数_日数 = nodeElementTwo.InnerText.Trim();
                    }

                    XmlNodeList nodeListItem = nodeElementBundle.GetElementsByTagName("claimA:item");

                    // Items are collected from all descendants of the bundle. The array is always
                    // allocated, and is empty when the bundle has no items, which lets 点数金額取込処理
                    // read its Length without a null check.
                    f共通_MML.診療括り[i].アイテム = new 共構_CLAIM診療項目セクション[nodeListItem.Count];

                    for (int j = 0; j < nodeListItem.Count; j++)
                    {

                        XmlElement nodeElementItem = (XmlElement)nodeListItem.Item(j);

                        // The item code is an attribute. Name, number, rate and point are optional
                        // child elements and stay null when absent.
                        f共通_MML.診療括り[i].アイテム[j].必須_医事コード = nodeElementItem.GetAttribute("claimA:code");

                        XmlElement nodeElementItemTwo;

                        nodeElementItemTwo = (XmlElement)nodeElementItem.GetElementsByTagName("claimA:name").Item(0);

                        if (nodeElementItemTwo != null)
                        {
                            f共通_MML.診療括り[i].アイテム[j].必須_医事請求名称 = nodeElementItemTwo.InnerText.Trim();
                        }

                        nodeElementItemTwo = (XmlElement)nodeElementItem.GetElementsByTagName("claimA:number").Item(0);

                        if (nodeElementItemTwo != null)
                        {
                            f共通_MML.診療括り[i].アイテム[j].数量 = nodeElementItemTwo.InnerText.Trim();
                        }

                        nodeElementItemTwo = (XmlElement)nodeElementItem.GetElementsByTagName("claimA:claimRate").Item(0);

                        if (nodeElementItemTwo != null)
                        {
                            f共通_MML.診療括り[i].アイテム[j].必須_明細単価 = nodeElementItemTwo.InnerText.Trim();
                        }

                        nodeElementItemTwo = (XmlElement)nodeElementItem.GetElementsByTagName("claimA:claimPoint").Item(0);

                        if (nodeElementItemTwo != null)
                        {
                            f共通_MML.診療括り[i].アイテム[j].請求点数 = nodeElementItemTwo.InnerText.Trim();
                        }

                    }

                }

                return f共通_MML;

            }
            catch (System.Exception e)
            {

                共通処理.ErrProc("共通MML点数金額情報取得", e.Message);

                return f共通_MML;

            }

        }

        //MMLHL7CDAヘッダ情報設定
        //  In  : 
        //  Ret : 無し
        //  備考: なし
        private static void HL7CDAヘッダ情報設定(ref XmlElement HL7CDAElement)
        {

            // Stamps the CDA header ids. The first id anywhere below the header gets the facility
            // name, sUIDS and the facility ID. The first id under provider gets the login user ID.
            // The first id under patient gets the current patient ID. A missing element is
            // skipped.
            try
            {

                if (HL7CDAElement != null)
                {

                    XmlElement nodeElement;

                    nodeElement = (XmlElement)HL7CDAElement.GetElementsByTagName("id").Item(0);

                    if (nodeElement != null)
                    {

                        // Reads 共変.マ医療機関[0] and 共変.患者情報1[0]. 情報書込 already indexes both before
                        // calling here.
                        nodeElement.SetAttribute("AAN", 共変.マ医療機関[0].N01_医療機関名1);
                        string x = sUIDS;
                        nodeElement.SetAttribute("EX", sUIDS);
                        nodeElement.SetAttribute("RT", 共変.マ医療機関[0].N13_施設ID);

                    }

                    XmlElement nodeElementPr = (XmlElement)HL7CDAElement.GetElementsByTagName("provider").Item(0);

                    if (nodeElementPr != null)
                    {

                        nodeElement = (XmlElement)nodeElementPr.GetElementsByTagName("id").Item(0);

                        if (nodeElement != null)
                        {

                            nodeElement.SetAttribute("EX", 共変.環境.Login利用者ID);
                            nodeElement.SetAttribute("RT", 共変.マ医療機関[0].N13_施設ID);

                        }

                    }

                    XmlElement nodeElementPt = (XmlElement)HL7CDAElement.GetElementsByTagName("patient").Item(0);

                    if (nodeElementPt != null)
                    {

                        nodeElement = (XmlElement)nodeElementPt.GetElementsByTagName("id").Item(0);

                        if (nodeElement != null)
                        {
                            nodeElement.SetAttribute("EX", 共変.患者情報1[0].N01_患者ID);
                            nodeElement.SetAttribute("RT", 共変.マ医療機関[0].N13_施設ID);
                        }

                    }

                }


            }
            catch (System.Exception e)
            {

                共通処理.ErrProc("共通MMLHL7CDAヘッダ情報設定", e.Message);

            }

        }

        //MMLヘッダ情報設定
        //  In  : 
        //  Ret : 無し
        //  備考: なし
        private static void ヘッダ情報設定(ref XmlElement headerElement)
        {

            // Fills the MML header: the creator's Id, fullname and facility name come from the
            // login user and the facility, then masterId gets the patient ID. Inside CreatorInfo
            // the three elements are required; if one is missing, the exception skips the patient
            // ID step as well.
            try
            {

                if (headerElement != null)
                {

                    XmlElement nodeElementCreator;
                    XmlElement nodeElement;

                    nodeElementCreator = (XmlElement)headerElement.GetElementsByTagName("mmlCi:CreatorInfo").Item(0);

                    if (nodeElementCreator != null)
                    {

                        nodeElement = (XmlElement)nodeElementCreator.GetElementsByTagName("mmlCm:Id").Item(0);
                        nodeElement.InnerText = 共変.環境.Login利用者ID;

                        nodeElement = (XmlElement)nodeElementCreator.GetElementsByTagName("mmlNm:fullname").Item(0);
                        nodeElement.InnerText = Ms利用者名;

                        nodeElement = (XmlElement)nodeElementCreator.GetElementsByTagName("mmlFc:name").Item(0);
                        nodeElement.InnerText = 共変.マ医療機関[0].N01_医療機関名1;

                    }

                    // sMMLタグ must already match the template's version. Otherwise the masterId
                    // lookup finds nothing and the patient ID is left as in the template.
                    nodeElement = (XmlElement)headerElement.GetElementsByTagName(sMMLタグ + "masterId").Item(0);

                    if (nodeElement != null)
                    {

                        XmlElement nodeElementCmId = (XmlElement)nodeElement.GetElementsByTagName("mmlCm:Id").Item(0);
                        nodeElementCmId.InnerText = 共変.患者情報1[0].N01_患者ID;

                    }


                }


            }
            catch (System.Exception e)
            {

                共通処理.ErrProc("共通MMLヘッダ情報設定", e.Message);

            }

        }

        //MMLdocInfo設定
        //  In  : rootElement　全体要素(XmlElement)
        //  Ret : 無し
        //  備考: なし
        private static void docInfo設定(ref XmlElement rootElement)
        {

            try
            {

                // Applies to every docInfo below the root. Each one gets the same facility,
                // creator and department text but its own uid.
                XmlNodeList nodeListDocInfo = rootElement.GetElementsByTagName(sMMLタグ + "docInfo");

                if (nodeListDocInfo == null)
                {
                    return;
                }

                for (int i = 0; i < nodeListDocInfo.Count; i++)
                {

                    XmlNodeList nodeListTwo;

                    nodeListTwo = ((XmlElement)nodeListDocInfo.Item(i)).GetElementsByTagName("mmlSc:facilityName");

                    if (nodeListTwo != null)
                    {
                        // Every matching element inside the docInfo is overwritten, not just the
                        // first. The same holds for the facility name, creator name and department
                        // loops below.
                        for (int j = 0; j < nodeListTwo.Count; j++)
                        {

                            nodeListTwo.Item(j).InnerText = 共変.マ医療機関[0].N01_医療機関名1;

                        }
                    }

                    nodeListTwo = ((XmlElement)nodeListDocInfo.Item(i)).GetElementsByTagName("mmlFc:name");

                    if (nodeListTwo != null)
                    {
                        for (int j = 0; j < nodeListTwo.Count; j++)
                        {

                            nodeListTwo.Item(j).InnerText = 共変.マ医療機関[0].N01_医療機関名1;

                        }
                    }

                    nodeListTwo = ((XmlElement)nodeListDocInfo.Item(i)).GetElementsByTagName("mmlNm:fullname");

                    if (nodeListTwo != null)
                    {
                        for (int j = 0; j < nodeListTwo.Count; j++)
                        {

                            nodeListTwo.Item(j).InnerText = Ms利用者名;

                        }
                    }

                    nodeListTwo = ((XmlElement)nodeListDocInfo.Item(i)).GetElementsByTagName("mmlDp:name");

                    if (nodeListTwo != null)
                    {
                        for (int j = 0; j < nodeListTwo.Count; j++)
                        {

                            nodeListTwo.Item(j).InnerText = Ms利用者科;

                        }
                    }

                    nodeListTwo = ((XmlElement)nodeListDocInfo.Item(i)).GetElementsByTagName(sMMLタグ + "uid");

                    if (nodeListTwo != null)
                    {

                        string sTmpS;

                        // Each docInfo's uid is sUIDS plus its 1-based position. For example, with
                        // sUIDS "U" the first three docInfos get "U-1", "U-2" and "U-3". Only the
                        // first uid inside a docInfo changes.
                        sTmpS = sUIDS + "-" + (i + 1).ToString();
                        // If a docInfo lacks a uid element, Item(0) is null. The exception then
                        // ends the loop through the catch, and later docInfos stay unfilled.
                        nodeListTwo.Item(0).InnerText = sTmpS;

                    }

                    nodeListTwo = ((XmlElement)nodeListDocInfo.Item(i)).GetElementsByTagName(sMMLタグ + "confirmDate");

                    if (nodeListTwo != null)
                    {

                        string sTmpS;

                        sTmpS = 共変.環境.診療年月日;
                        // 診療年月日 is expected as eight characters; for example, "12345678" becomes
                        // "1234-56-78". A shorter value throws in Substring.
                        sTmpS = sTmpS.Substring(0, 4) + "-" + sTmpS.Substring(4, 2) + "-" + sTmpS.Substring(6, 2);
                        nodeListTwo.Item(0).InnerText = sTmpS;

                    }

                }


            }
            catch (System.Exception e)
            {

                共通処理.ErrProc("共通MMLdocInfo設定", e.Message);

            }

        }

        //MML診断履歴情報設定
        //  In  : 
        //  Ret : 無し
        //  備考: なし
        private static void 診断履歴情報設定(ref XmlElement 診断履歴Element)
        {

            try
            {

                // Writes one paragraph per diagnosis that is not marked deleted. Paragraph 0 is
                // left alone. Paragraph 1 is the first slot filled, and its unfilled copy is the
                // source for extra paragraphs.
                XmlNodeList nodeListParagraph = 診断履歴Element.GetElementsByTagName("paragraph");

                if (nodeListParagraph == null)
                {
                    return;
                }

                Hashtable htBody;
                Hashtable htFocus;

                ArrayList arBefore;

                ArrayList arAfter;

                // Builds htBody, which maps each disease ID to a table holding a "前" list and a
                // "後" list of its modifiers. Each modifier is placed by comparing its display
                // order with the disease's display order.
                htBody = new Hashtable();
                for (int i = 0; i < 共変.病名修飾語.Length; i++)
                {

                    if (htBody.Contains(共変.病名修飾語[i].N01_病名ID))
                    {
                        htFocus = (Hashtable)htBody[共変.病名修飾語[i].N01_病名ID];
                    }
                    else
                    {
                        htFocus = new Hashtable();
                    }

                    if (htFocus.Contains("前"))
                    {
                        arBefore = (ArrayList)htFocus["前"];
                    }
                    else
                    {
                        arBefore = new ArrayList();
                    }

                    if (htFocus.Contains("後"))
                    {
                        arAfter = (ArrayList)htFocus["後"];
                    }
                    else
                    {
                        arAfter = new ArrayList();
                    }

                    // A modifier whose order is below the disease's goes in front. It is inserted
                    // at an index equal to its order, or appended when that index exceeds the list
                    // length. For example, disease order 2 with modifiers of order 1 then 0: 1 >
                    // 0, so the first is appended; 0 is then inserted at index 0, giving 0, 1.
                    if (int.Parse(共変.病名修飾語[i].N03_表示順) < int.Parse(共変.病名修飾語[i].N06_病名表示順))
                    {
                        if (int.Parse(共変.病名修飾語[i].N03_表示順) > arBefore.Count)
                        {
                            arBefore.Add(共変.病名修飾語[i]);
                        }
                        else
                        {
                            arBefore.Insert(int.Parse(共変.病名修飾語[i].N03_表示順), 共変.病名修飾語[i]);
                        }
                    }
                    else
                    {
                        // Otherwise the modifier goes after the disease, positioned by its
                        // distance from the disease order. For example, disease order 1 and
                        // modifier order 3 give index 2, which is appended if the list holds fewer
                        // than 2 entries. A non-numeric order makes int.Parse throw and skips the
                        // whole section through the catch.
                        if (int.Parse(共変.病名修飾語[i].N03_表示順) - int.Parse(共変.病名修飾語[i].N06_病名表示順) > arAfter.Count)
                        {
                            arAfter.Add(共変.病名修飾語[i]);
                        }
                        else
                        {
                            arAfter.Insert(int.Parse(共変.病名修飾語[i].N03_表示順) - int.Parse(共変.病名修飾語[i].N06_病名表示順), 共変.病名修飾語[i]);
                        }
                    }

                    // Writing the lists back is what stores newly created tables and lists. For
                    // existing ones it just reassigns the same references.
                    htFocus["前"] = arBefore;
                    htFocus["後"] = arAfter;
                    htBody[共変.病名修飾語[i].N01_病名ID] = htFocus;

                }

                // The copy is taken before any filling, so later clones start from the unfilled
                // text. With fewer than two paragraphs it is null, and a second live diagnosis
                // would then throw on Clone.
                XmlNode templateParagraph = nodeListParagraph.Count > 1 ? nodeListParagraph.Item(1).Clone() : null;
                // Starts at 1 because paragraph 0 of the section is not a diagnosis slot.
                int iCounter = 1;
                for (int i = 0; i < 共変.病名.Length; i++)
                {
                    // Diagnoses flagged as deleted (enum有無.あり) get no paragraph and do not advance
                    // iCounter.
                    if (共変.病名[i].N15_削除フラグ != enum有無.あり.ToString())
                    {
                        // When there are more live diagnoses than paragraphs, the copy of
                        // paragraph 1 taken before filling is cloned and appended. The live list
                        // makes the new clone reachable at iCounter.
                        if (iCounter >= nodeListParagraph.Count)
                        {

                            診断履歴Element.AppendChild(templateParagraph.Clone());

                        }

                        XmlElement nodeElementParagraph = (XmlElement)nodeListParagraph.Item(iCounter);

                        if (nodeElementParagraph != null)
                        {

                            XmlElement nodeElement;

                            nodeElement = (XmlElement)nodeElementParagraph.GetElementsByTagName("mmlRd:diagnosisContents").Item(0);

                            if (nodeElement != null)
                            {
                                // The first dxItem is the source. Each name is written into a new
                                // clone appended to diagnosisContents, and the source is removed
                                // at the end. The output therefore holds the before-modifiers,
                                // then the disease name, then the after-modifiers.
                                XmlNodeList nodeListMmlRd = nodeElementParagraph.GetElementsByTagName("mmlRd:dxItem");

                                XmlElement cloneElement;
                                XmlElement nodeElementTwo;

                                if (htBody.Contains(共変.病名[i].N01_病名ID))
                                {

                                    htFocus = (Hashtable)htBody[共変.病名[i].N01_病名ID];

                                    if (htFocus.Contains("前"))
                                    {
                                        arBefore = (ArrayList)htFocus["前"];
                                        for (int j = 0; j < arBefore.Count; j++)
                                        {
                                            nodeElement.AppendChild(nodeListMmlRd.Item(0).Clone());
                                            // nodeListMmlRd is a live list, so after the append
                                            // its Count includes the clone, and Count - 1
                                            // addresses the dxItem just added.
                                            cloneElement = (XmlElement)nodeElementParagraph.GetElementsByTagName("mmlRd:dxItem").Item(nodeListMmlRd.Count - 1);
                                            nodeElementTwo = (XmlElement)cloneElement.GetElementsByTagName("mmlRd:name").Item(0);
                                            nodeElementTwo.InnerText = ((共構_病名修飾語)arBefore[j]).N05_名称;
                                            nodeElementTwo.SetAttribute("mmlRd:code", ((共構_病名修飾語)arBefore[j]).N05_名称);
                                        }
                                    }

                                    nodeElement.AppendChild(nodeListMmlRd.Item(0).Clone());
                                    cloneElement = (XmlElement)nodeElementParagraph.GetElementsByTagName("mmlRd:dxItem").Item(nodeListMmlRd.Count - 1);
                                    nodeElementTwo = (XmlElement)cloneElement.GetElementsByTagName("mmlRd:name").Item(0);
                                    // The disease's own dxItem carries the disease name as text
                                    // and its 傷病名ID as the code attribute.
                                    nodeElementTwo.InnerText = 共変.病名[i].N10_病名;
                                    nodeElementTwo.SetAttribute("mmlRd:code", 共変.病名[i].N03_傷病名ID);

                                    if (htFocus.Contains("後"))
                                    {
                                        arAfter = (ArrayList)htFocus["後"];
                                        for (int j = 0; j < arAfter.Count; j++)
                                        {
                                            nodeElement.AppendChild(nodeListMmlRd.Item(0).Clone());
                                            cloneElement = (XmlElement)nodeElementParagraph.GetElementsByTagName("mmlRd:dxItem").Item(nodeListMmlRd.Count - 1);
                                            nodeElementTwo = (XmlElement)cloneElement.GetElementsByTagName("mmlRd:name").Item(0);
                                            nodeElementTwo.InnerText = ((共構_病名修飾語)arAfter[j]).N05_名称;
                                            nodeElementTwo.SetAttribute("mmlRd:code", ((共構_病名修飾語)arAfter[j]).N05_名称);
                                        }
                                    }

                                }
                                else
                                {

                                    nodeElement.AppendChild(nodeListMmlRd.Item(0).Clone());

                                    cloneElement = (XmlElement)nodeElementParagraph.GetElementsByTagName("mmlRd:dxItem").Item(nodeListMmlRd.Count - 1);

                                    nodeElementTwo = (XmlElement)cloneElement.GetElementsByTagName("mmlRd:name").Item(0);
                                    nodeElementTwo.InnerText = 共変.病名[i].N10_病名;
                                    nodeElementTwo.SetAttribute("mmlRd:code", 共変.病名[i].N03_傷病名ID);

                                }

                                // Removing the source dxItem only after all appends keeps Item(0)
                                // valid as the clone source throughout.
                                nodeElement.RemoveChild((XmlElement)nodeListMmlRd.Item(0));

                            }

                            XmlElement nodeElementCategories;
                            nodeElementCategories = (XmlElement)nodeElementParagraph.GetElementsByTagName("mmlRd:categories").Item(0);

                            if (nodeElementCategories != null)
                            {
                                XmlNodeList nodeListmmlRdCategory;

                                nodeListmmlRdCategory = nodeElementParagraph.GetElementsByTagName("mmlRd:category");

                                if (nodeListmmlRdCategory != null)
                                {

                                    // Category 1 is set to suspected or confirmed depending on
                                    // whether the 疑 field is non-empty. Category 0 is kept only
                                    // for a main disease (non-empty 主病名) and removed otherwise.
                                    // The template therefore needs at least two category elements.
                                    if (共変.病名[i].N04_疑 != "")
                                    {
                                        nodeListmmlRdCategory.Item(1).InnerText = "suspectedDiagnosis";
                                    }
                                    else
                                    {
                                        nodeListmmlRdCategory.Item(1).InnerText = "confirmedDiagnosis";
                                    }

                                    if (共変.病名[i].N07_主病名 == "")
                                    {
                                        nodeElementCategories.RemoveChild(nodeListmmlRdCategory.Item(0));
                                    }

                                }

                            }

                            XmlElement nodeElementStartDt;
                            nodeElementStartDt = (XmlElement)nodeElementParagraph.GetElementsByTagName("mmlRd:startDate").Item(0);

                            if (nodeElementStartDt != null)
                            {

                                string sDate = 共変.病名[i].N05_開始日;

                                // A blank date is written as it is. A non-blank one needs at least
                                // eight characters and is hyphenated 4-2-2, the same way as in
                                // docInfo.
                                if (sDate.Trim().Length > 0)
                                {
                                    sDate = sDate.Substring(0, 4) + "-" + sDate.Substring(4, 2) + "-" + sDate.Substring(6, 2);
                                }

                                nodeElementStartDt.InnerText = sDate;

                            }

                            XmlElement nodeElementEndDate;
                            nodeElementEndDate = (XmlElement)nodeElementParagraph.GetElementsByTagName("mmlRd:endDate").Item(0);

                            if (nodeElementEndDate != null)
                            {

                                string sDate = 共変.病名[i].N06_終了日;

                                if (sDate.Trim().Length > 0)
                                {
                                    sDate = sDate.Substring(0, 4) + "-" + sDate.Substring(4, 2) + "-" + sDate.Substring(6, 2);
                                }

                                nodeElementEndDate.InnerText = sDate;

                            }

                            XmlElement nodeElementOutC;
                            nodeElementOutC = (XmlElement)nodeElementParagraph.GetElementsByTagName("mmlRd:outcome").Item(0);

                            if (nodeElementOutC != null)
                            {
                                // 転帰 values equal to entries 1 to 4 of 共定.転帰 map to MML outcome
                                // words. Any other value, including entry 0, leaves the template's
                                // outcome text.
                                if (共変.病名[i].N08_転帰 == 共定.転帰[1])
                                {
                                    nodeElementOutC.InnerText = "died";
                                }
                                else if (共変.病名[i].N08_転帰 == 共定.転帰[2])
                                {
                                    nodeElementOutC.InnerText = "continued";
                                }
                                else if (共変.病名[i].N08_転帰 == 共定.転帰[3])
                                {
                                    nodeElementOutC.InnerText = "pause";
                                }
                                else if (共変.病名[i].N08_転帰 == 共定.転帰[4])
                                {
                                    nodeElementOutC.InnerText = "fullyRecovered";
                                }
                            }

                            iCounter++;

                        }
                    }
                }


            }
            catch (System.Exception e)
            {

                共通処理.ErrProc("共通MML診断履歴情報設定", e.Message);

            }

        }

        //MML診断履歴情報設定(Ver2.3)
        //  In  : 
        //  Ret : 無し
        //  備考: なし
        private static void 診断履歴情報設定v23(ref XmlElement 診断履歴Element)
        {

            try
            {

                // Version 2.3 variant. Each diagnosis fills one RegisteredDiagnosisModule. New
                // slots are made by cloning the first MmlModuleItem, which is removed at the end.
                // Modifier grouping, names, categories, dates and outcome follow the same rules as
                // 診断履歴情報設定.
                XmlNodeList mmlModuleItemNodeList = 診断履歴Element.GetElementsByTagName("MmlModuleItem");
                XmlNodeList nodeListRegistDiagnosis = 診断履歴Element.GetElementsByTagName("mmlRd:RegisteredDiagnosisModule");

                if (nodeListRegistDiagnosis == null)
                {
                    return;
                }

                Hashtable htBody;
                Hashtable htFocus;
                ArrayList arBefore;
                ArrayList arAfter;

                htBody = new Hashtable();
                for (int i = 0; i < 共変.病名修飾語.Length; i++)
                {

                    if (htBody.Contains(共変.病名修飾語[i].N01_病名ID))
                    {
                        htFocus = (Hashtable)htBody[共変.病名修飾語[i].N01_病名ID];
                    }
                    else
                    {
                        htFocus = new Hashtable();
                    }

                    if (htFocus.Contains("前"))
                    {
                        arBefore = (ArrayList)htFocus["前"];
                    }
                    else
                    {
                        arBefore = new ArrayList();
                    }

                    if (htFocus.Contains("後"))
                    {
                        arAfter = (ArrayList)htFocus["後"];
                    }
                    else
                    {
                        arAfter = new ArrayList();
                    }

                    if (int.Parse(共変.病名修飾語[i].N03_表示順) < int.Parse(共変.病名修飾語[i].N06_病名表示順))
                    {
                        if (int.Parse(共変.病名修飾語[i].N03_表示順) > arBefore.Count)
                        {
                            arBefore.Add(共変.病名修飾語[i]);
                        }
                        else
                        {
                            arBefore.Insert(int.Parse(共変.病名修飾語[i].N03_表示順), 共変.病名修飾語[i]);
                        }
                    }
                    else
                    {
                        if (int.Parse(共変.病名修飾語[i].N03_表示順) - int.Parse(共変.病名修飾語[i].N06_病名表示順) > arAfter.Count)
                        {
                            arAfter.Add(共変.病名修飾語[i]);
                        }
                        else
                        {
                            arAfter.Insert(int.Parse(共変.病名修飾語[i].N03_表示順) - int.Parse(共変.病名修飾語[i].N06_病名表示順), 共変.病名修飾語[i]);
                        }
                    }

                    htFocus["前"] = arBefore;
                    htFocus["後"] = arAfter;
                    htBody[共変.病名修飾語[i].N01_病名ID] = htFocus;

                }

                // Module 0 is the source copy, so filling starts at module 1.
                int iCounter = 1;
                for (int i = 0; i < 共変.病名.Length; i++)
                {
                    if (共変.病名[i].N15_削除フラグ != enum有無.あり.ToString())
                    {
                        if (iCounter >= nodeListRegistDiagnosis.Count)
                        {
                            // When slots run out, a copy of the first module item, which is still
                            // unfilled, is inserted right after the last filled one.
                            // nodeListRegistDiagnosis is live, so the new module becomes reachable
                            // at index iCounter.
                            診断履歴Element.InsertAfter(mmlModuleItemNodeList.Item(0).Clone(), mmlModuleItemNodeList.Item(iCounter - 1));
                        }

                        XmlElement nodeElementRegistDiagnosis = (XmlElement)nodeListRegistDiagnosis.Item(iCounter);

                        if (nodeElementRegistDiagnosis != null)
                        {

                            XmlElement nodeElement;

                            nodeElement = (XmlElement)nodeElementRegistDiagnosis.GetElementsByTagName("mmlRd:diagnosisContents").Item(0);

                            if (nodeElement != null)
                            {
                                XmlNodeList nodeListMmlRd = nodeElementRegistDiagnosis.GetElementsByTagName("mmlRd:dxItem");

                                XmlElement cloneElement;
                                XmlElement nodeElementTwo;

                                if (htBody.Contains(共変.病名[i].N01_病名ID))
                                {

                                    htFocus = (Hashtable)htBody[共変.病名[i].N01_病名ID];

                                    if (htFocus.Contains("前"))
                                    {
                                        arBefore = (ArrayList)htFocus["前"];
                                        for (int j = 0; j < arBefore.Count; j++)
                                        {
                                            nodeElement.AppendChild(nodeListMmlRd.Item(0).Clone());
                                            cloneElement = (XmlElement)nodeElementRegistDiagnosis.GetElementsByTagName("mmlRd:dxItem").Item(nodeListMmlRd.Count - 1);
                                            nodeElementTwo = (XmlElement)cloneElement.GetElementsByTagName("mmlRd:name").Item(0);
                                            nodeElementTwo.InnerText = ((共構_病名修飾語)arBefore[j]).N05_名称;
                                            // Modifier dxItems carry the modifier's name as text
                                            // and its 修飾語ID as the code attribute.
                                            nodeElementTwo.SetAttribute("mmlRd:code", ((共構_病名修飾語)arBefore[j]).N04_修飾語ID);
                                        }
                                    }

                                    nodeElement.AppendChild(nodeListMmlRd.Item(0).Clone());
                                    cloneElement = (XmlElement)nodeElementRegistDiagnosis.GetElementsByTagName("mmlRd:dxItem").Item(nodeListMmlRd.Count - 1);
                                    nodeElementTwo = (XmlElement)cloneElement.GetElementsByTagName("mmlRd:name").Item(0);
                                    nodeElementTwo.InnerText = 共変.病名[i].N10_病名;
                                    nodeElementTwo.SetAttribute("mmlRd:code", 共変.病名[i].N03_傷病名ID);

                                    if (htFocus.Contains("後"))
                                    {
                                        arAfter = (ArrayList)htFocus["後"];
                                        for (int j = 0; j < arAfter.Count; j++)
                                        {
                                            nodeElement.AppendChild(nodeListMmlRd.Item(0).Clone());
                                            cloneElement = (XmlElement)nodeElementRegistDiagnosis.GetElementsByTagName("mmlRd:dxItem").Item(nodeListMmlRd.Count - 1);
                                            nodeElementTwo = (XmlElement)cloneElement.GetElementsByTagName("mmlRd:name").Item(0);
                                            nodeElementTwo.InnerText = ((共構_病名修飾語)arAfter[j]).N05_名称;
                                            nodeElementTwo.SetAttribute("mmlRd:code", ((共構_病名修飾語)arAfter[j]).N04_修飾語ID);
                                        }
                                    }

                                }
                                else
                                {

                                    nodeElement.AppendChild(nodeListMmlRd.Item(0).Clone());

                                    cloneElement = (XmlElement)nodeElementRegistDiagnosis.GetElementsByTagName("mmlRd:dxItem").Item(nodeListMmlRd.Count - 1);

                                    nodeElementTwo = (XmlElement)cloneElement.GetElementsByTagName("mmlRd:name").Item(0);
                                    nodeElementTwo.InnerText = 共変.病名[i].N10_病名;
                                    nodeElementTwo.SetAttribute("mmlRd:code", 共変.病名[i].N03_傷病名ID);

                                }

                                nodeElement.RemoveChild((XmlElement)nodeListMmlRd.Item(0));

                            }

                            XmlElement nodeElementCategories;
                            nodeElementCategories = (XmlElement)nodeElementRegistDiagnosis.GetElementsByTagName("mmlRd:categories").Item(0);

                            if (nodeElementCategories != null)
                            {
                                XmlNodeList nodeListmmlRdCategory;

                                nodeListmmlRdCategory = nodeElementRegistDiagnosis.GetElementsByTagName("mmlRd:category");

                                if (nodeListmmlRdCategory != null)
                                {

                                    if (共変.病名[i].N04_疑 != "")
                                    {
                                        nodeListmmlRdCategory.Item(1).InnerText = "suspectedDiagnosis";
                                    }
                                    else
                                    {
                                        nodeListmmlRdCategory.Item(1).InnerText = "confirmedDiagnosis";
                                    }

                                    if (共変.病名[i].N07_主病名 == "")
                                    {
                                        nodeElementCategories.RemoveChild(nodeListmmlRdCategory.Item(0));
                                    }

                                }

                            }

                            XmlElement nodeElementStartDt;
                            nodeElementStartDt = (XmlElement)nodeElementRegistDiagnosis.GetElementsByTagName("mmlRd:startDate").Item(0);

                            if (nodeElementStartDt != null)
                            {

                                string sDate = 共変.病名[i].N05_開始日;

                                if (sDate.Trim().Length > 0)
                                {
                                    sDate = sDate.Substring(0, 4) + "-" + sDate.Substring(4, 2) + "-" + sDate.Substring(6, 2);
                                }

                                nodeElementStartDt.InnerText = sDate;

                            }

                            XmlElement nodeElementEndDate;
                            nodeElementEndDate = (XmlElement)nodeElementRegistDiagnosis.GetElementsByTagName("mmlRd:endDate").Item(0);

                            if (nodeElementEndDate != null)
                            {

                                string sDate = 共変.病名[i].N06_終了日;

                                if (sDate.Trim().Length > 0)
                                {
                                    sDate = sDate.Substring(0, 4) + "-" + sDate.Substring(4, 2) + "-" + sDate.Substring(6, 2);
                                }

                                nodeElementEndDate.InnerText = sDate;

                            }

                            XmlElement nodeElementOutC;
                            nodeElementOutC = (XmlElement)nodeElementRegistDiagnosis.GetElementsByTagName("mmlRd:outcome").Item(0);

                            if (nodeElementOutC != null)
                            {
                                if (共変.病名[i].N08_転帰 == 共定.転帰[1])
                                {
                                    nodeElementOutC.InnerText = "died";
                                }
                                else if (共変.病名[i].N08_転帰 == 共定.転帰[2])
                                {
                                    nodeElementOutC.InnerText = "continued";
                                }
                                else if (共変.病名[i].N08_転帰 == 共定.転帰[3])
                                {
                                    nodeElementOutC.InnerText = "pause";
                                }
                                else if (共変.病名[i].N08_転帰 == 共定.転帰[4])
                                {
                                    nodeElementOutC.InnerText = "fullyRecovered";
                                }
                            }

                            iCounter++;

                        }
                    }
                }

                // The first module item is removed only now because every clone was made from it.
                // 予約請求設定v23 runs on the same element afterwards and sees the list without it.
                診断履歴Element.RemoveChild(mmlModuleItemNodeList.Item(0));

            }
            catch (System.Exception e)
            {

                共通処理.ErrProc("共通MML診断履歴情報設定v23", e.Message);

            }

        }

        //MML予約請求設定
        //  In  : 
        //  Ret : 無し
        //  備考: なし
        private static void 予約請求設定(ref XmlElement 予約請求Element)
        {

            try
            {

                bool flagChange;
                int tmpCount, tmpPCount;
                string sHoken, sGroup;
                ArrayList arrTempGroup, arrClaimBundle;
                Hashtable htHoken, htHokenChange;

                // Builds the claim section for the non-2.3 layout. Order insurance rows define one
                // paragraph per distinct insurance. Orders of the current chart are grouped by
                // group number into bundles, and each bundle is written into the paragraph of its
                // insurance.
                flagChange = false;
                tmpCount = 1;
                arrTempGroup = new ArrayList();
                arrClaimBundle = new ArrayList();

                //文言とコードのHash作成
                create厚生文言Hash();
                // Both tables are rebuilt from scratch on every call, so repeated builds do not
                // hit duplicate-key errors in Add.
                create厚生コードHash();

                XmlNodeList nodeListParagraph = 予約請求Element.GetElementsByTagName("paragraph");

                if (nodeListParagraph == null)
                {
                    return;
                }

                // Paragraph 1 is the claim source. Change starts as it for cloning. Other keeps it
                // as the catch-all paragraph for bundles whose group has no insurance row.
                XmlElement nodeElementParagraphChange = (XmlElement)nodeListParagraph.Item(1);
                XmlElement nodeElementParagraphOther = (XmlElement)nodeListParagraph.Item(1);

                XmlElement nodeElementClaim = (XmlElement)nodeElementParagraphChange.GetElementsByTagName("mmlDp:Department").Item(0);
                // The department is set before any cloning, so every insurance paragraph inherits
                // it.
                nodeElementClaim.InnerText = Ms利用者科;

                htHoken = new Hashtable();
                htHokenChange = new Hashtable();

                //受診したオーダーの保険情報を取得
                共通処理F.CsvRead(251);

                for (int i = 0; i < 共変.オーダ保険.Length; i++)
                {

                    // The insurance key joins insurer number, symbol, insured number, payer and
                    // recipient with "_". Rows that differ only in group number therefore share
                    // one paragraph.
                    sHoken = string.Concat(
                        共変.オーダ保険[i].N02_健康保険者番号, "_",
                        共変.オーダ保険[i].N03_被保険者記号, "_",
                        共変.オーダ保険[i].N04_被保険者番号, "_",
                        共変.オーダ保険[i].N05_負担者番号, "_",
                        共変.オーダ保険[i].N06_受給者番号
                    );

                    // htHoken maps group number to key, so ContainsValue detects a key that
                    // already has a paragraph. A new key clones the source after paragraph
                    // tmpCount. For example, two distinct keys place clones at paragraphs 2 and 3,
                    // and htHokenChange records 2 and 3.
                    if (htHoken.ContainsValue(sHoken) == false)
                    {

                        予約請求Element.InsertAfter(nodeElementParagraphChange.Clone(), nodeListParagraph.Item(tmpCount));
                        tmpCount++;

                        htHokenChange.Add(sHoken, tmpCount);

                    }

                    // A repeated group number makes Hashtable.Add throw, which ends the build
                    // through the catch.
                    htHoken.Add(共変.オーダ保険[i].N01_グループ番号, sHoken);

                }

                for (int i = 0; i < 共変.オーダ.Length; i++)
                {

                    // Only orders for the current patient and the current chart number become
                    // bundles.
                    if (共変.オーダ[i].N01_患者ID == 共変.環境.患者ID & 共変.オーダ[i].N02_カルテNO == 共変.環境.診療カルテNO)
                    {

                        共構_CLAIM診療括り setBundle = new 共構_CLAIM診療括り();
                        //請求可能なものが存在する可能性はあるため新規で作成しない
                        tmpCount = arrClaimBundle.Count;

                        //厚生コードは値の入らないものがあるため空チェックを実行する
                        if (共変.オーダ[i].N09_厚生 != "")
                        {

                            // Orders sharing a group number merge into one bundle. The existing
                            // bundle is pulled out of both parallel lists and reinserted at the
                            // same index after its item is added, so bundles keep the order in
                            // which their group first appeared. Header fields such as 用法 are
                            // overwritten by each later order of the group.
                            if (arrTempGroup.Contains(共変.オーダ[i].N24_グループ番号))
                            {
                                tmpCount = arrTempGroup.IndexOf(共変.オーダ[i].N24_グループ番号);
                                setBundle = (共構_CLAIM診療括り)arrClaimBundle[tmpCount];
                                arrTempGroup.RemoveAt(tmpCount);
                                arrClaimBundle.RemoveAt(tmpCount);
                            }

                            // Hashtable indexing returns null for a 厚生 value missing from a table,
                            // so such a bundle gets a null name or a null code.
                            setBundle.診療行為区分名称 = (string)厚生文言Hash[共変.オーダ[i].N09_厚生];
                            setBundle.必須_診療行為区分コード = (string)厚生コードHash[共変.オーダ[i].N09_厚生];
                            setBundle.回数_日数 = 共変.オーダ[i].N15_回数;

                            setBundle.用法 = 共変.オーダ[i].N17_用法;
                            setBundle.用法ID = 共変.オーダ[i].N16_用法コード;
                            setBundle.用法コメント = 共変.オーダ[i].N18_用法コメント;

                            // Grows the item array by one per order: the old items are copied and
                            // the new one fills the last slot. For example, a group with three
                            // orders ends with three items.
                            共構_CLAIM診療項目セクション[] setItem = new 共構_CLAIM診療項目セクション[1];
                            int itemCnt = 0;

                            if (setBundle.アイテム != null)
                            {
                                setItem = new 共構_CLAIM診療項目セクション[setBundle.アイテム.Length + 1];
                                setBundle.アイテム.CopyTo(setItem, 0);
                                itemCnt = setBundle.アイテム.Length;
                            }

                            setItem[itemCnt].必須_医事コード = 共変.オーダ[i].N04_コード;
                            setItem[itemCnt].名称 = 共変.オーダ[i].N10_名称;
                            setItem[itemCnt].数量 = 共変.オーダ[i].N14_数量;

                            setBundle.アイテム = setItem;

                            arrClaimBundle.Insert(tmpCount, setBundle);
                            arrTempGroup.Insert(tmpCount, 共変.オーダ[i].N24_グループ番号);

                        }

                    }

                }

                // Second pass: each bundle is written into the paragraph of its group's insurance,
                // or into the source paragraph when the group has no insurance row.
                for (int i = 0; i < arrTempGroup.Count; i++)
                {

                    共構_CLAIM診療括り tmpHizuke = (共構_CLAIM診療括り)arrClaimBundle[i];
                    nodeElementParagraphChange = null;

                    if (htHoken.ContainsKey(arrTempGroup[i]))
                    {

                        sGroup = (string)htHoken[arrTempGroup[i]];
                        // The index stored in htHokenChange addresses this freshly queried
                        // paragraph list.
                        nodeListParagraph = 予約請求Element.GetElementsByTagName("paragraph");
                        tmpPCount = (int)htHokenChange[sGroup];
                        nodeElementParagraphChange = (XmlElement)nodeListParagraph[tmpPCount];

                    }
                    else
                    {

                        // flagChange records that the source paragraph received real bundles and
                        // must be kept.
                        flagChange = true;
                        nodeElementParagraphChange = nodeElementParagraphOther;

                    }

                    if (nodeElementParagraphChange != null)
                    {

                        XmlElement nodeElementClaimModule;
                        XmlElement nodeElement;

                        nodeElementClaimModule = (XmlElement)nodeElementParagraphChange.GetElementsByTagName("claim:ClaimModule").Item(0);
                        nodeElement = (XmlElement)nodeElementClaimModule.GetElementsByTagName("claim:bundle").Item(0);

                        if (nodeElement != null)
                        {

                            // The first claim:bundle is the source. A clone is appended and the
                            // last bundle in the module is filled, so the source stays in place
                            // for later bundles.
                            nodeElementClaimModule.AppendChild(nodeElement.Clone());
                            XmlNodeList nodeListClaimBundle = nodeElementClaimModule.GetElementsByTagName("claim:bundle");
                            nodeElement = (XmlElement)nodeListClaimBundle.Item(nodeListClaimBundle.Count - 1);

                            nodeElement.SetAttribute("claim:classCode", tmpHizuke.必須_診療行為区分コード);
                            nodeElement.SetAttribute("claim:classCodeId", "Claim007");

                            XmlElement nodeElementTwo;

                            nodeElementTwo = (XmlElement)nodeElement.GetElementsByTagName("claim:className").Item(0);
                            nodeElementTwo.InnerText = tmpHizuke.診療行為区分名称;

                            nodeElementTwo = (XmlElement)nodeElement.GetElementsByTagName("claim:administration").Item(0);
                            nodeElementTwo.InnerText = tmpHizuke.用法;
                            nodeElementTwo.SetAttribute("claim:adminCode", tmpHizuke.用法ID);
                            nodeElementTwo.SetAttribute("claim:adminCodeId", "Claim006");

                            nodeElementTwo = (XmlElement)nodeElement.GetElementsByTagName("claim:admMemo").Item(0);
                            nodeElementTwo.InnerText = tmpHizuke.用法コメント;

                            nodeElementTwo = (XmlElement)nodeElement.GetElementsByTagName("claim:bundleNumber").Item(0);
                            nodeElementTwo.InnerText = tmpHizuke.回数_日数;

                            if (tmpHizuke.アイテム != null)
                            {
                                for (int j = 0; j < tmpHizuke.アイテム.Length; j++)
                                {

                                    // Likewise, the first claim:item of the new bundle is the
                                    // source for each appended item, and the last item is filled.
                                    XmlElement nodeElementItem = (XmlElement)nodeElement.GetElementsByTagName("claim:item").Item(0);
                                    nodeElement.AppendChild(nodeElementItem.Clone());

                                    XmlNodeList nodeListClaimItem = nodeElement.GetElementsByTagName("claim:item");
                                    nodeElementItem = (XmlElement)nodeListClaimItem.Item(nodeListClaimItem.Count - 1);

                                    nodeElementItem.SetAttribute("claim:code", tmpHizuke.アイテム[j].必須_医事コード);

                                    XmlElement nodeElementItemTwo;

                                    nodeElementItemTwo = (XmlElement)nodeElementItem.GetElementsByTagName("claim:name").Item(0);
                                    nodeElementItemTwo.InnerText = tmpHizuke.アイテム[j].名称;

                                    nodeElementItemTwo = (XmlElement)nodeElementItem.GetElementsByTagName("claim:number").Item(0);
                                    nodeElementItemTwo.InnerText = tmpHizuke.アイテム[j].数量;

                                }

                            }

                        }

                    }

                }

                // When every bundle found an insurance paragraph, the source paragraph is unused
                // and is removed.
                if (!flagChange)
                {
                    予約請求Element.RemoveChild(nodeElementParagraphOther);
                }

                nodeListParagraph = 予約請求Element.GetElementsByTagName("paragraph");

                // Cleanup from paragraph 1 on: remove the first claim:bundle (the source) and, in
                // each remaining bundle, its first claim:item (the item source). nodeBundle is
                // live, so after the first removal it lists only filled bundles.
                for (int i = 1; i < nodeListParagraph.Count; i++)
                {

                    nodeElementParagraphChange = (XmlElement)nodeListParagraph.Item(i);

                    XmlNodeList nodeBundle = nodeElementParagraphChange.GetElementsByTagName("claim:bundle");

                    // Each paragraph from index 1 must hold at least one bundle. Otherwise Item(0)
                    // is null and the catch ends the cleanup.
                    nodeBundle.Item(0).ParentNode.RemoveChild(nodeBundle.Item(0));

                    for (int j = 0; j < nodeBundle.Count; j++)
                    {
                        XmlElement nodeElementBundle = (XmlElement)nodeBundle.Item(j);
                        XmlNode nodeElementClaimItem = nodeElementBundle.GetElementsByTagName("claim:item").Item(0);

                        nodeElementBundle.RemoveChild(nodeElementClaimItem);
                    }
                }


            }
            catch (System.Exception e)
            {

                共通処理.ErrProc("共通MML予約請求設定", e.Message);

            }

        }

        //MML予約請求設定(Ver2.3)
        //  In  : 
        //  Ret : 無し
        //  備考: なし
        private static void 予約請求設定v23(ref XmlElement 予約請求Element)
        {

            try
            {

                bool flagChange;
                string sHoken, sGroup, sHokenOrderGroup;
                ArrayList arrTempGroup, arrClaimBundle;
                Hashtable htHoken, htHokenChange;
                Hashtable hashTing = new Hashtable(); // 同じ包括でも明細番号の違いでデータ取込でエラーになるための処置

                // Version 2.3 variant. The last MmlModuleItem is the claim source, and module
                // items take the place of paragraphs. A selected examination adds a consultation
                // bundle, and each module's claim:information gets the insurance uid.
                flagChange = false;
                arrTempGroup = new ArrayList();
                arrClaimBundle = new ArrayList();

                //文言とコードのHash作成
                create厚生文言Hash();
                create厚生コードHash();

                XmlNodeList nodeListMmlModuleItem = 予約請求Element.GetElementsByTagName("MmlModuleItem");
                XmlNodeList nodeListClaimInformation = 予約請求Element.GetElementsByTagName("claim:information");

                // Clones are inserted after the source item, the first at index Count. tmpCount
                // always holds the index of the last inserted item.
                int tmpCount = nodeListMmlModuleItem.Count - 1;

                if (nodeListClaimInformation == null)
                {
                    return;
                }

                // Both start as the source item. Other is the fallback for bundles that find no
                // insurance module.
                XmlElement nodeElementParagraphChange = (XmlElement)nodeListMmlModuleItem.Item(nodeListMmlModuleItem.Count - 1);
                XmlElement nodeElementParagraphOther = (XmlElement)nodeListMmlModuleItem.Item(nodeListMmlModuleItem.Count - 1);

                XmlElement nodeElementClaim = (XmlElement)nodeElementParagraphChange.GetElementsByTagName("mmlDp:Department").Item(0);
                nodeElementClaim.InnerText = Ms利用者科;

                htHoken = new Hashtable();
                htHokenChange = new Hashtable();
                Hashtable htHoken2 = new Hashtable();

                //受診したオーダーの保険情報を取得
                共通処理F.CsvRead(251);

                for (int i = 0; i < 共変.オーダ保険.Length; i++)
                {

                    // Unlike the older layout, the key also ends with the row's N07_ID, so rows
                    // with equal numbers but different IDs get separate modules.
                    sHoken = string.Concat(
                        共変.オーダ保険[i].N02_健康保険者番号, "_",
                        共変.オーダ保険[i].N03_被保険者記号, "_",
                        共変.オーダ保険[i].N04_被保険者番号, "_",
                        共変.オーダ保険[i].N05_負担者番号, "_",
                        共変.オーダ保険[i].N06_受給者番号, "_",
                        共変.オーダ保険[i].N07_ID
                        );

                    if (htHoken.ContainsValue(sHoken) == false)
                    {

                        予約請求Element.InsertAfter(nodeElementParagraphChange.Clone(), nodeListMmlModuleItem.Item(tmpCount));
                        tmpCount++;

                        htHokenChange.Add(sHoken, tmpCount);

                    }

                    htHoken.Add(共変.オーダ保険[i].N01_グループ番号, sHoken);
                    // htHoken2 maps group number to the row index in オーダ保険, which later selects
                    // the insuranceUid.
                    htHoken2.Add(共変.オーダ保険[i].N01_グループ番号, i);

                }

                //画面で診察の選択をしていたら
                if (共変.環境.診察内容 != null && 共変.環境.診察内容 != "")
                {

                    // count becomes the matched マ診察 row and hea the default row of the same class.
                    // cnt becomes 2 when the two differ.
                    int hea = -1;
                    int count = -1;
                    int cnt = 1;
                    共構_CLAIM診療括り setBundl = new 共構_CLAIM診療括り();

                    //画面で選択された診察のデータを探す
                    for (int i = 0; i < 共変.マ診察.Length; i++)
                    {

                        // Rows are matched on display name and the first match wins. If none
                        // matches, count stays -1, and マ診察[count] in the next loop throws, ending
                        // the build through the catch.
                        if (共変.環境.診察内容 == 共変.マ診察[i].N03_表示名)
                        {

                            setBundl.診療行為区分名称 = "診察料";
                            setBundl.必須_診療行為区分コード = 共変.マ診察[i].N06_点数欄集計先識別;
                            setBundl.回数_日数 = "1";
                            count = i;
                            break;

                        }

                    }

                    //#66541対策 コネクト送信コードにcsvの配列を参照する際、届出による再診をコード取得の際にチェックしていなかった為常にベースコードとなっていた。
                    //#67823対策 老人の診察が紐付かなかった為、老人のチェックも込み
                    //探した診察データと同じ初再区分かつ老人適用区分の行で且つデフォルトのレコードを見つける
                    for (int i = 0; i < 共変.マ診察.Length; i++)
                    {
                        // Finds the first default row (flag "1") with the same 初再区分 and 老人適用区分 as
                        // the selected row. If that is the selected row itself, one item is
                        // enough; otherwise the bundle gets two items.
                        if (共変.マ診察[count].N08_初再区分 == 共変.マ診察[i].N08_初再区分
                            && 共変.マ診察[count].N10_老人適用区分 == 共変.マ診察[i].N10_老人適用区分
                            && 共変.マ診察[i].N09_デフォルトフラグ == "1")
                        {
                            hea = i;
                            if (count == hea)
                            {
                                break;
                            }
                            cnt = 2;
                            break;
                        }
                    }

                    //診察料のアイテムを作成
                    共構_CLAIM診療項目セクション[] setItem = new 共構_CLAIM診療項目セクション[cnt];
                    // The default row always comes first. For example, selected row 5 with default
                    // row 2 gives items from rows 2 and 5, while selecting row 2 as the default
                    // gives one item from row 2. If no default row exists, hea stays -1 and this
                    // line throws.
                    setItem[0].必須_医事コード = 共変.マ診察[hea].N01_コード;
                    setItem[0].名称 = 共変.マ診察[hea].N02_元名称;
                    if (setItem.Length > 1)
                    {
                        setItem[1].必須_医事コード = 共変.マ診察[count].N01_コード;
                        setItem[1].名称 = 共変.マ診察[count].N02_元名称;
                    }

                    tmpCount = arrClaimBundle.Count;
                    setBundl.アイテム = setItem;
                    arrClaimBundle.Insert(tmpCount, setBundl);
                    // The examination bundle is keyed "-1". The order loop merges into it only if
                    // an order carries that group number.
                    arrTempGroup.Insert(tmpCount, "-1");

                    sHokenOrderGroup = "";
                    // Uses the insurance key of the first order insurance row, or "" when there is
                    // none. An empty key has no module in htHokenChange, so the bundle then takes
                    // the first-module branch below.
                    if ((htHoken.Count > 0) && (共変.オーダ保険.Length > 0) && (共変.オーダ保険[0].N01_グループ番号 != null))
                    {
                        sHokenOrderGroup = (string)htHoken[共変.オーダ保険[0].N01_グループ番号];
                    }

                    htHoken.Add("-1", sHokenOrderGroup);
                    // Row 0 supplies the insuranceUid for the examination bundle when オーダ保険 is not
                    // empty.
                    htHoken2.Add("-1", 0);

                }

                //受診したオーダーを探す
                for (int i = 0; i < 共変.オーダ.Length; i++)
                {

                    if (共変.オーダ[i].N01_患者ID == 共変.環境.患者ID & 共変.オーダ[i].N02_カルテNO == 共変.環境.診療カルテNO)
                    {

                        共構_CLAIM診療括り setBundle = new 共構_CLAIM診療括り();
                        //請求可能なものが存在する可能性はあるため新規で作成しない
                        tmpCount = arrClaimBundle.Count;

                        //厚生コードは値の入らないものがあるため空チェックを実行する
                        if (共変.オーダ[i].N09_厚生 != "")
                        {
                            //保険情報のグループ番号からオーダのグループ番号を探す
                            if (arrTempGroup.Contains(共変.オーダ[i].N24_グループ番号))
                            {
                                tmpCount = arrTempGroup.IndexOf(共変.オーダ[i].N24_グループ番号);
                                setBundle = (共構_CLAIM診療括り)arrClaimBundle[tmpCount];
                                arrTempGroup.RemoveAt(tmpCount);
                                arrClaimBundle.RemoveAt(tmpCount);
                            }

                            setBundle.診療行為区分名称 = (string)厚生文言Hash[共変.オーダ[i].N09_厚生];
                            //グループ番号に紐付く保険の注射区分により診療行為区分コードを変更
                            setBundle.必須_診療行為区分コード = (string)厚生コードHash[共変.オーダ[i].N09_厚生];
                            // For 210, 220 and 230, the last digit is replaced when the order's
                            // 院内外 equals entry 1 or 2 of 共定.院内外区分 and differs from the facility's
                            // setting. For example, "210" becomes "211" or "212". A value equal to
                            // the facility setting keeps the code.
                            if (setBundle.必須_診療行為区分コード == "210"
                                || setBundle.必須_診療行為区分コード == "220"
                                || setBundle.必須_診療行為区分コード == "230")
                            {
                                if (共変.オーダ[i].N20_院内外 == 共定.院内外区分[1]
                                    && 共変.オーダ[i].N20_院内外 != 共変.マ医療機関[0].N11_院内外区分)
                                {
                                    setBundle.必須_診療行為区分コード = setBundle.必須_診療行為区分コード.Substring(0, 2) + "1";
                                }
                                else if (共変.オーダ[i].N20_院内外 == 共定.院内外区分[2]
                                    && 共変.オーダ[i].N20_院内外 != 共変.マ医療機関[0].N11_院内外区分)
                                {
                                    setBundle.必須_診療行為区分コード = setBundle.必須_診療行為区分コード.Substring(0, 2) + "2";
                                }
                            }
                            // For 600, the first group seen with a given non-zero 包括フラグ is
                            // remembered, and a later order with the same flag in another group
                            // gets 610. For example, flag "A" in group 7 and then group 8: group 7
                            // keeps 600, group 8 becomes 610. This runs per order, so a merged
                            // bundle's code comes from its last order.
                            if (setBundle.必須_診療行為区分コード == "600")
                            {
                                if ((共変.オーダ[i].N30_包括フラグ != "0") && (共変.オーダ[i].N30_包括フラグ != ""))
                                {
                                    if (hashTing.Contains(共変.オーダ[i].N30_包括フラグ))
                                    {
                                        if (共変.オーダ[i].N24_グループ番号 != (string)hashTing[共変.オーダ[i].N30_包括フラグ])
                                        {
                                            setBundle.必須_診療行為区分コード = "610";
                                        }
                                    }
                                    else
                                    {
                                        hashTing.Add(共変.オーダ[i].N30_包括フラグ, 共変.オーダ[i].N24_グループ番号);
                                    }

                                }
                            }


                            setBundle.回数_日数 = 共変.オーダ[i].N15_回数;

                            setBundle.用法 = 共変.オーダ[i].N17_用法;
                            setBundle.用法ID = 共変.オーダ[i].N16_用法コード;
                            setBundle.用法コメント = 共変.オーダ[i].N18_用法コメント;

                            共構_CLAIM診療項目セクション[] setItem = new 共構_CLAIM診療項目セクション[1];
                            int itemCnt = 0;

                            if (setBundle.アイテム != null)
                            {
                                setItem = new 共構_CLAIM診療項目セクション[setBundle.アイテム.Length + 1];
                                setBundle.アイテム.CopyTo(setItem, 0);
                                itemCnt = setBundle.アイテム.Length;
                            }

                            setItem[itemCnt].必須_医事コード = 共変.オーダ[i].N04_コード;
                            setItem[itemCnt].名称 = 共変.オーダ[i].N10_名称;
                            setItem[itemCnt].数量 = 共変.オーダ[i].N14_数量;

                            setBundle.アイテム = setItem;

                            arrClaimBundle.Insert(tmpCount, setBundle);
                            arrTempGroup.Insert(tmpCount, 共変.オーダ[i].N24_グループ番号);

                        }

                    }

                }

                for (int i = 0; i < arrTempGroup.Count; i++)
                {

                    // tmpHoken defaults to the row count, which means no insurance uid. It is
                    // replaced by the group's row index once a module is chosen.
                    int tmpHoken = 共変.オーダ保険.Length;
                    共構_CLAIM診療括り tmpHizuke = (共構_CLAIM診療括り)arrClaimBundle[i];
                    nodeElementParagraphChange = null;

                    if (htHoken.ContainsKey(arrTempGroup[i]))
                    {

                        sGroup = (string)htHoken[arrTempGroup[i]];
                        nodeListMmlModuleItem = 予約請求Element.GetElementsByTagName("MmlModuleItem");

                        // A key with its own module uses that module. Otherwise the first module
                        // item is tried, and if it has no ClaimModule the source item becomes the
                        // fallback.
                        if (htHokenChange.ContainsKey(sGroup))
                        {
                            int tmpPCount = (int)htHokenChange[sGroup];
                            nodeElementParagraphChange = (XmlElement)nodeListMmlModuleItem[tmpPCount];
                            tmpHoken = (int)htHoken2[arrTempGroup[i]];
                        }
                        else
                        {
                            nodeElementParagraphChange = (XmlElement)nodeListMmlModuleItem[0];
                            tmpHoken = (int)htHoken2[arrTempGroup[i]];

                            XmlElement ClaimElement = (XmlElement)nodeElementParagraphChange.GetElementsByTagName("claim:ClaimModule").Item(0);

                            if (ClaimElement == null)
                            {
                                flagChange = true;
                                nodeElementParagraphChange = nodeElementParagraphOther;
                            }
                        }

                    }
                    else
                    {

                        flagChange = true;
                        nodeElementParagraphChange = nodeElementParagraphOther;

                    }

                    if (nodeElementParagraphChange != null)
                    {
                        // insuranceUid is set on the module's first claim:information when the row
                        // index is in range. For a module shared by several bundles, the last
                        // bundle written decides the value.
                        if (共変.オーダ保険.Length > tmpHoken)
                        {
                            XmlElement claimInformationElement = (XmlElement)nodeElementParagraphChange.GetElementsByTagName("claim:information").Item(0);

                            if (claimInformationElement != null)
                            {
                                claimInformationElement.SetAttribute("claim:insuranceUid", 共変.オーダ保険[tmpHoken].N08_uid);
                            }
                        }

                        XmlElement nodeElementClaimModule;
                        XmlElement nodeElement;

                        nodeElementClaimModule = (XmlElement)nodeElementParagraphChange.GetElementsByTagName("claim:ClaimModule").Item(0);

                        if (nodeElementClaimModule != null)
                        {
                            nodeElement = (XmlElement)nodeElementClaimModule.GetElementsByTagName("claim:bundle").Item(0);

                            if (nodeElement != null)
                            {

                                nodeElementClaimModule.AppendChild(nodeElement.Clone());
                                XmlNodeList nodeListClaimBundle = nodeElementClaimModule.GetElementsByTagName("claim:bundle");
                                nodeElement = (XmlElement)nodeListClaimBundle.Item(nodeListClaimBundle.Count - 1);

                                nodeElement.SetAttribute("claim:classCode", tmpHizuke.必須_診療行為区分コード);
                                nodeElement.SetAttribute("claim:classCodeId", "Claim007");

                                XmlElement nodeElementTwo;

                                nodeElementTwo = (XmlElement)nodeElement.GetElementsByTagName("claim:className").Item(0);
                                nodeElementTwo.InnerText = tmpHizuke.診療行為区分名称;

                                nodeElementTwo = (XmlElement)nodeElement.GetElementsByTagName("claim:administration").Item(0);
                                nodeElementTwo.InnerText = tmpHizuke.用法;
                                nodeElementTwo.SetAttribute("claim:adminCode", tmpHizuke.用法ID);
                                nodeElementTwo.SetAttribute("claim:adminCodeId", "Claim006");

                                nodeElementTwo = (XmlElement)nodeElement.GetElementsByTagName("claim:admMemo").Item(0);
                                nodeElementTwo.InnerText = tmpHizuke.用法コメント;

                                nodeElementTwo = (XmlElement)nodeElement.GetElementsByTagName("claim:bundleNumber").Item(0);
                                nodeElementTwo.InnerText = tmpHizuke.回数_日数;

                                if (tmpHizuke.アイテム != null)
                                {
                                    for (int j = 0; j < tmpHizuke.アイテム.Length; j++)
                                    {

                                        XmlElement nodeElementItem = (XmlElement)nodeElement.GetElementsByTagName("claim:item").Item(0);
                                        nodeElement.AppendChild(nodeElementItem.Clone());

                                        XmlNodeList nodeListClaimItem = nodeElement.GetElementsByTagName("claim:item");
                                        nodeElementItem = (XmlElement)nodeListClaimItem.Item(nodeListClaimItem.Count - 1);

                                        nodeElementItem.SetAttribute("claim:code", tmpHizuke.アイテム[j].必須_医事コード);

                                        XmlElement nodeElementItemTwo;

                                        nodeElementItemTwo = (XmlElement)nodeElementItem.GetElementsByTagName("claim:name").Item(0);
                                        nodeElementItemTwo.InnerText = tmpHizuke.アイテム[j].名称;

                                        nodeElementItemTwo = (XmlElement)nodeElementItem.GetElementsByTagName("claim:number").Item(0);
                                        nodeElementItemTwo.InnerText = tmpHizuke.アイテム[j].数量;

                                    }

                                }

                            }

                        }


                    }

                }

                if (!flagChange)
                {
                    予約請求Element.RemoveChild(nodeElementParagraphOther);
                }

                nodeListClaimInformation = 予約請求Element.GetElementsByTagName("claim:ClaimModule");

                // Cleanup per ClaimModule: drop the first bundle (the source) and the first item
                // of each remaining bundle. The ref parameter is reassigned here, so when any
                // ClaimModule exists the caller's variable ends up pointing at the last one.
                for (int i = 0; i < nodeListClaimInformation.Count; i++)
                {

                    予約請求Element = (XmlElement)nodeListClaimInformation.Item(i);

                    XmlNodeList nodeBundle = 予約請求Element.GetElementsByTagName("claim:bundle");

                    予約請求Element.RemoveChild(nodeBundle.Item(0));

                    for (int j = 0; j < nodeBundle.Count; j++)
                    {
                        XmlElement nodeElementBundle = (XmlElement)nodeBundle.Item(j);
                        XmlNode nodeElementClaimItem = nodeElementBundle.GetElementsByTagName("claim:item").Item(0);

                        nodeElementBundle.RemoveChild(nodeElementClaimItem);
                    }
                }


            }
            catch (System.Exception e)
            {

                共通処理.ErrProc("共通MML予約請求設定v23", e.Message);

            }

        }

        //MML 患者取込処理
        //  In  : buf       データ(文字列型)
        //  Ret : なし
        //  備考: なし
        public static void 患者取込処理(string buf)
        {

            try
            {

                string tmpNow;
                // One timestamp is shared by every change-date field written during this import.
                tmpNow = 共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);

                int i;
                string[] DateSplit;

                System.Xml.XmlDocument xmlDocument = new XmlDocument();
                // LoadXml throws on malformed input, and the catch then reports it with nothing
                // imported.
                xmlDocument.LoadXml(buf);

                if (xmlDocument == null)
                {
                    return;
                }

                共構_MML患者 pt;

                pt = 患者情報取得(xmlDocument);

                // A missing or empty patient ID skips the patient, contact and reception update.
                // Insurance is still processed below.
                if (pt.必須_ID != null && pt.必須_ID != "")
                {

                    共変.患者情報1 = new 共構_患者情報1[1];
                    共変.患者情報2 = new 共構_患者情報2[1];
                    共変.患者情報1[0].N01_患者ID = pt.必須_ID;
                    共変.患者情報2[0].N01_患者ID = pt.必須_ID;
                    共変.患者情報1[0].N02_名称 = pt.必須_氏名;
                    共変.患者情報1[0].N03_カナ = pt.氏名カナ;

                    // Any sex value other than "male" maps to 性別[1].
                    if (pt.必須_性別 == "male")
                    {
                        共変.患者情報1[0].N04_性別 = 共定.性別[0];
                    }
                    else
                    {
                        共変.患者情報1[0].N04_性別 = 共定.性別[1];
                    }

                    // The birthday is expected as three '-'-separated parts and is joined without
                    // them. For example, "1234-56-78" gives "12345678". Fewer parts make the
                    // indexing throw.
                    DateSplit = pt.必須_生年月日.Split(new char[] { '-' }, 3);
                    共変.患者情報1[0].N05_生年月日 = DateSplit[0] + DateSplit[1] + DateSplit[2];
                    共変.患者情報1[0].N09_データ変更日時 = tmpNow;
                    共変.患者情報1[0].N10_データ変更者ID = 共変.環境.Login利用者ID;
                    共変.患者情報1[0].N11_削除フラグ = Convert.ToString(0);

                    共変.患者情報2[0].N09_データ変更日時 = tmpNow;
                    共変.患者情報2[0].N10_データ変更者ID = 共変.環境.Login利用者ID;

                    共変.患者連絡先 = new 共構_患者連絡先[1];
                    共変.患者連絡先[0].N01_患者ID = pt.必須_ID;

                    // Only the first five addresses fit the five slots, and further entries are
                    // ignored. Phones and mails below follow the same rule.
                    if (pt.住所 != null)
                    {
                        for (i = 0; i < pt.住所.Length; i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    共変.患者連絡先[0].N11_郵便番号1 = pt.住所[0].郵便番号;
                                    共変.患者連絡先[0].N21_住所1 = pt.住所[0].必須_住所;
                                    break;
                                case 1:
                                    共変.患者連絡先[0].N12_郵便番号2 = pt.住所[1].郵便番号;
                                    共変.患者連絡先[0].N22_住所2 = pt.住所[1].必須_住所;
                                    break;
                                case 2:
                                    共変.患者連絡先[0].N13_郵便番号3 = pt.住所[2].郵便番号;
                                    共変.患者連絡先[0].N23_住所3 = pt.住所[2].必須_住所;
                                    break;
                                case 3:
                                    共変.患者連絡先[0].N14_郵便番号4 = pt.住所[3].郵便番号;
                                    共変.患者連絡先[0].N24_住所4 = pt.住所[3].必須_住所;
                                    break;
                                case 4:
                                    共変.患者連絡先[0].N15_郵便番号5 = pt.住所[4].郵便番号;
                                    共変.患者連絡先[0].N25_住所5 = pt.住所[4].必須_住所;
                                    break;
                            }
                        }
                    }

                    if (pt.電話番号 != null)
                    {
                        for (i = 0; i < pt.電話番号.Length; i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    共変.患者連絡先[0].N31_電話番号1 = pt.電話番号[0].必須_電話番号;
                                    break;
                                case 1:
                                    共変.患者連絡先[0].N32_電話番号2 = pt.電話番号[1].必須_電話番号;
                                    break;
                                case 2:
                                    共変.患者連絡先[0].N33_電話番号3 = pt.電話番号[2].必須_電話番号;
                                    break;
                                case 3:
                                    共変.患者連絡先[0].N34_電話番号4 = pt.電話番号[3].必須_電話番号;
                                    break;
                                case 4:
                                    共変.患者連絡先[0].N35_電話番号5 = pt.電話番号[4].必須_電話番号;
                                    break;
                            }
                        }
                    }

                    if (pt.メール != null)
                    {
                        for (i = 0; i < pt.メール.Length; i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    共変.患者連絡先[0].N41_メール1 = pt.メール[0];
                                    break;
                                case 1:
                                    共変.患者連絡先[0].N42_メール2 = pt.メール[1];
                                    break;
                                case 2:
                                    共変.患者連絡先[0].N43_メール3 = pt.メール[2];
                                    break;
                                case 3:
                                    共変.患者連絡先[0].N44_メール4 = pt.メール[3];
                                    break;
                                case 4:
                                    共変.患者連絡先[0].N45_メール5 = pt.メール[4];
                                    break;
                            }
                        }
                    }

                    共変.患者連絡先[0].N51_データ変更日時 = tmpNow;
                    共変.患者連絡先[0].N52_データ変更者ID = 共変.環境.Login利用者ID;

                    共変.環境.患者ID = pt.必須_ID;

                    // Looks up this patient's reception in 受付一覧. After a full loop with no match,
                    // i equals the list length.
                    for (i = 0; i < 共変.受付一覧.Length; i++)
                    {

                        if (共変.受付一覧[i].N01_患者ID == 共変.環境.患者ID)
                        {

                            共変.受付 = 共変.受付一覧[i];
                            break;

                        }

                    }

                    // No match, or a match with an empty state, starts a reception as 受付済 for the
                    // machine's start date with the login user as doctor. With no match, 共変.受付
                    // still holds the previous patient's values until these lines overwrite them.
                    if (i == 共変.受付一覧.Length || 共変.受付.N03_状態 == "")
                    {

                        共変.受付.N01_患者ID = 共変.環境.患者ID;
                        共変.受付.N02_伝言 = "";
                        共変.受付.N03_状態 = "受付済";
                        共変.受付.N04_検査状態 = "";
                        共変.受付.N05_受診日 = 共変.環境.マシン起動年月日;
                        共変.受付.N06_予約日時 = "";
                        共変.受付.N07_受付日時 = tmpNow;
                        共変.受付.N08_完了日時 = "";
                        共変.受付.N09_医師ID = 共変.環境.Login利用者ID;

                    }

                    共変.受付.N10_マシン名称 = 共変.環境.マシン名;
                    共変.受付.N11_データ変更日時 = tmpNow;
                    共変.受付.N12_データ変更者ID = 共変.環境.Login利用者ID;

                    // Saves only while the reception is new, received or approved; other states
                    // leave the CSV files and the DB untouched. The patient ID is placed in the
                    // SQL literal with single quotes doubled.
                    if (共変.受付.N03_状態 == "" || 共変.受付.N03_状態 == "受付済" || 共変.受付.N03_状態 == "承認済")
                    {

                        共通処理F.CsvWrite(201);
                        共通処理F.CsvWrite(202);
                        共通処理F.CsvWrite(204);

                        string tmpS;

                        tmpS = "select * from 受付テーブル ";
                        tmpS = tmpS + "where 患者ID='" + (共変.環境.患者ID ?? "").Replace("'", "''") + "' ";

                        共通DB.登録更新(301, tmpS);

                    }

                }

                共通処理F.CsvRead(241);

                共構_MML保険[] hokens;

                hokens = 保険情報取得(xmlDocument);

                // Insurance structs are sized to the parsed modules. Public insurance starts empty
                // and grows for each insurance.
                共変.患者保険 = new 共構_患者保険[hokens.Length];
                共変.患者保険_公費 = new 共構_患者保険_公費[0];
                bool flgID = false;

                for (i = 0; i < hokens.Length; i++)
                {

                    // 保険情報取得 sets 必須_ID to the module index for every module its loop reaches, so
                    // flgID becomes true whenever at least one insurance module was parsed.
                    if (hokens[i].必須_ID != null && hokens[i].必須_ID != "")
                    {

                        flgID = true;
                        共変.患者保険[i].N01_患者ID = hokens[i].必須_ID;
                        共変.患者保険[i].N02_アクセス権限 = hokens[i].必須_アクセス権限;
                        共変.患者保険[i].N03_健康保険者番号 = hokens[i].必須_健康保険者番号;
                        共変.患者保険[i].N04_被保険者記号 = hokens[i].必須_被保険者記号;
                        共変.患者保険[i].N05_被保険者番号 = hokens[i].必須_被保険者番号;

                        // familyClass "true" means 本人. Any other value, including an absent one,
                        // becomes 家族.
                        if (hokens[i].必須_本人家族区分 == "true")
                        {
                            共変.患者保険[i].N06_本人家族区分 = "本人";
                        }
                        else
                        {
                            共変.患者保険[i].N06_本人家族区分 = "家族";
                        }

                        共変.患者保険[i].N07_開始日_交付年月日 = hokens[i].必須_開始日_交付年月日;
                        共変.患者保険[i].N08_有効期限 = hokens[i].必須_有効期限;
                        共変.患者保険[i].N09_被保険者情報_氏名 = hokens[i].被保険者情報_氏名;
                        共変.患者保険[i].N10_健康保種別 = hokens[i].健康保種別;
                        共変.患者保険[i].N11_入院時負担率 = hokens[i].入院時負担率;
                        共変.患者保険[i].N12_外来時負担率 = hokens[i].外来時負担率;
                        共変.患者保険[i].N13_uid = hokens[i].uid;

                        共構_MML公費負担医療[] public1;
                        public1 = hokens[i].公費負担医療;

                        if (public1 != null)
                        {
                            int j = 0;

                            // Appends this insurance's public items by copying the old array into
                            // a larger one. For example, 2 existing and 3 new items give 5, with
                            // the new ones at indexes 2 to 4 tagged with this insurance's numbers.
                            共構_患者保険_公費[] hoken1 = new 共構_患者保険_公費[共変.患者保険_公費.Length];

                            共変.患者保険_公費.CopyTo(hoken1, 0);

                            j = 共変.患者保険_公費.Length;
                            共変.患者保険_公費 = new 共構_患者保険_公費[hoken1.Length + public1.Length];
                            hoken1.CopyTo(共変.患者保険_公費, 0);

                            for (int k = 0; k < public1.Length; k++)
                            {

                                共変.患者保険_公費[k + j].N01_患者ID = public1[k].必須_ID;
                                共変.患者保険_公費[k + j].N02_健康保険者番号 = hokens[i].必須_健康保険者番号;
                                共変.患者保険_公費[k + j].N03_被保険者記号 = hokens[i].必須_被保険者記号;
                                共変.患者保険_公費[k + j].N04_被保険者番号 = hokens[i].必須_被保険者番号;
                                共変.患者保険_公費[k + j].N05_公費負担優先順位 = public1[k].必須_公費負担優先順位;
                                共変.患者保険_公費[k + j].N06_負担者番号 = public1[k].必須_負担者番号;
                                共変.患者保険_公費[k + j].N07_受給者番号 = public1[k].必須_受給者番号;
                                共変.患者保険_公費[k + j].N08_開始日 = public1[k].必須_開始日;
                                共変.患者保険_公費[k + j].N09_有効期限 = public1[k].必須_有効期限;
                                共変.患者保険_公費[k + j].N10_公費負担名称 = public1[k].公費負担名称;
                                共変.患者保険_公費[k + j].N11_負担率_負担金 = public1[k].負担率_負担金;

                            }

                        }

                    }

                }

                // Insurance is saved only when some was parsed. The patient ID comes from the
                // patient module, so it may be empty when that module had none.
                if (flgID)
                {

                    共変.環境.患者ID = pt.必須_ID;

                    共通処理F.CsvWrite(206);
                    共通処理F.CsvWrite(207);

                    bool flgNew = true;

                    // A patient absent from 患者情報一覧1 gets minimal patient rows (ID, change date,
                    // user, deletion flag 0) and a 受付済 reception. These are written to CSV and to
                    // the DB.
                    for (i = 0; i < 共変.患者情報一覧1.Length; i++)
                    {

                        if (共変.患者情報一覧1[i].N01_患者ID == 共変.環境.患者ID)
                        {
                            flgNew = false;
                        }

                    }

                    if (flgNew)
                    {

                        共変.患者情報1 = new 共構_患者情報1[1];
                        共変.患者情報2 = new 共構_患者情報2[1];

                        共変.患者情報1[0].N01_患者ID = 共変.環境.患者ID;
                        共変.患者情報2[0].N01_患者ID = 共変.環境.患者ID;
                        共変.患者情報1[0].N09_データ変更日時 = tmpNow;
                        共変.患者情報2[0].N09_データ変更日時 = tmpNow;
                        共変.患者情報1[0].N10_データ変更者ID = 共変.環境.Login利用者ID;
                        共変.患者情報2[0].N10_データ変更者ID = 共変.環境.Login利用者ID;
                        共変.患者情報1[0].N11_削除フラグ = Convert.ToString(0);

                        共通処理F.CsvWrite(201);
                        共通処理F.CsvWrite(202);

                        共変.受付.N01_患者ID = 共変.環境.患者ID;
                        共変.受付.N02_伝言 = "";
                        共変.受付.N03_状態 = "受付済";
                        共変.受付.N04_検査状態 = "";
                        共変.受付.N05_受診日 = tmpNow;
                        共変.受付.N06_予約日時 = "";
                        共変.受付.N07_受付日時 = tmpNow;
                        共変.受付.N08_完了日時 = "";
                        共変.受付.N09_医師ID = 共変.環境.Login利用者ID;
                        共変.受付.N10_マシン名称 = 共変.環境.マシン名;
                        共変.受付.N11_データ変更日時 = tmpNow;
                        共変.受付.N12_データ変更者ID = 共変.環境.Login利用者ID;

                        string tmpS;

                        tmpS = "select * from 受付テーブル ";
                        tmpS = tmpS + "where 患者ID='" + (共変.環境.患者ID ?? "").Replace("'", "''") + "' ";

                        共通DB.登録更新(301, tmpS);

                    }

                }

            }
            catch (System.Exception e)
            {

                共通処理.ErrProc("共通MML患者取込処理", e.Message);

            }

        }

        //MML 病名情報書込
        //  In  : なし
        //  Ret : MemoryStream
        //  備考: なし
        public static MemoryStream 病名情報書込()
        {
            // Builds the diagnosis-only document, in which the claim source is removed instead of
            // filled.
            return 情報書込(false);
        }

        //MML 診療情報書込
        //  In  : なし
        //  Ret : MemoryStream
        //  備考: なし
        public static MemoryStream 診療情報書込()
        {
            // Builds the document with the claim section filled from the current chart's orders.
            return 情報書込(true);
        }


        //MML 情報書込
        //  In  : b予約請求フラグ　診療の場合true,病名の場合false
        //  Ret : MemoryStream
        //  備考: なし
        private static MemoryStream 情報書込(bool b予約請求フラグ)
        {
            try
            {

                // Loads the data the setters read. Chart number, branch, date and selected
                // examination come from the last カルテ履歴 entry, so at least one entry must exist.
                共通処理F.CsvRead(201);
                共通処理F.CsvRead(244);

                共変.環境.診療カルテNO = 共変.カルテ履歴[共変.カルテ履歴.Length - 1].N02_カルテNO;
                共変.環境.診療カルテ枝番 = 共変.カルテ履歴[共変.カルテ履歴.Length - 1].N03_修正NO;
                共変.環境.診療年月日 = 共変.カルテ履歴[共変.カルテ履歴.Length - 1].N04_受診日;
                共変.環境.診察内容 = 共変.カルテ履歴[共変.カルテ履歴.Length - 1].N52_診察内容;

                共通処理F.CsvRead(212);
                共通処理F.CsvRead(213);
                共通処理F.CsvRead(252);
                共通処理F.CsvRead(209);
                共通処理F.CsvRead(251);
                共通処理F.CsvRead(206);
                共通処理F.CsvRead(207);
                共通処理F.CsvRead(121);
                // Combines facility ID, patient ID and a millisecond timestamp, so builds differ
                // in UID unless they fall in the same millisecond.
                sUID = 共変.マ医療機関[0].N13_施設ID + 共変.患者情報1[0].N01_患者ID + 共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);
                sUIDS = sUID;

                // Ms利用者名 and Ms利用者科 keep their previous values when the login user is not in マ利用者.
                for (int i = 0; i < 共変.マ利用者.Length; i++)
                {

                    if (共変.環境.Login利用者ID == 共変.マ利用者[i].N01_コード)
                    {
                        Ms利用者名 = 共変.マ利用者[i].N03_名称;
                        Ms利用者科 = 共変.マ利用者[i].N02_所属科;
                        break;
                    }

                }

                XmlDocument document = new XmlDocument();

                string sDataFile = 共変.環境.DirData + "\\共通\\format.xml";
                // The template format.xml in the data folder's 共通 subfolder decides the layout,
                // and its Mml version attribute selects the branch.
                document.Load(sDataFile);

                string sVersion = "";
                XmlElement rootElement = document.DocumentElement;
                XmlElement rootMml = (XmlElement)document.GetElementsByTagName("Mml").Item(0);

                if (rootMml != null)
                {
                    sVersion = rootMml.GetAttribute("version");
                }

                // Non-2.3 layout. The prefix is set first because the header and docInfo setters
                // look up prefixed names. section 0 receives the diagnoses and section 1 the
                // claim.
                if (sVersion != "2.3")
                {

                    sMMLタグ = "mml:";

                    XmlElement element1 = (XmlElement)document.GetElementsByTagName("clinical_document_header").Item(0);
                    HL7CDAヘッダ情報設定(ref element1);

                    XmlElement element2 = (XmlElement)document.GetElementsByTagName(sMMLタグ + "MmlHeader").Item(0);
                    ヘッダ情報設定(ref element2);

                    XmlElement element3 = (XmlElement)document.GetElementsByTagName("section").Item(0);
                    診断履歴情報設定(ref element3);

                    XmlElement element4 = (XmlElement)document.GetElementsByTagName("section").Item(1);

                    if (b予約請求フラグ)
                    {
                        予約請求設定(ref element4);
                    }
                    else
                    {

                        // Without a claim, paragraph 1 of section 1, the claim source, is removed.
                        XmlNodeList nodeListParagraph = element4.GetElementsByTagName("paragraph");
                        XmlElement nodeElementParagraphChange = (XmlElement)nodeListParagraph.Item(1);

                        element4.RemoveChild(nodeElementParagraphChange);

                    }

                    // docInfo runs after the sections, so docInfo elements in cloned parts also
                    // get their own uid numbers.
                    docInfo設定(ref rootElement);

                }
                else
                {

                    // Version 2.3 layout. All modules live in MmlBody. Diagnoses are filled before
                    // the claim, and the claim source is the last MmlModuleItem, which is removed
                    // when no claim is wanted.
                    sMMLタグ = "";

                    XmlElement element2 = (XmlElement)document.GetElementsByTagName("MmlHeader").Item(0);
                    ヘッダ情報設定(ref element2);

                    XmlElement element4 = (XmlElement)document.GetElementsByTagName("MmlBody").Item(0);

                    診断履歴情報設定v23(ref element4);

                    if (b予約請求フラグ)
                    {
                        予約請求設定v23(ref element4);
                    }
                    else
                    {

                        XmlNodeList nodeListParagraph = element4.GetElementsByTagName("MmlModuleItem");
                        XmlElement nodeElementParagraphChange = (XmlElement)nodeListParagraph.Item(nodeListParagraph.Count - 1);

                        element4.RemoveChild(nodeElementParagraphChange);

                    }

                    docInfo設定(ref rootElement);

                }

                System.IO.MemoryStream MemStream = new System.IO.MemoryStream();
                // Save leaves the stream position at the end, so a reader has to seek back to 0 or
                // use ToArray.
                document.Save(MemStream);

                return MemStream;

            }
            catch (System.Exception e)
            {

                共通処理.ErrProc("共通MML情報書込", e.Message);

                // Returns null on any error, which callers must handle.
                return null;

            }

        }

        //MML 点数金額取込処理
        //  In  : buf       データ(文字列型)
        //  Ret : なし
        //  備考: なし
        public static void 点数金額取込処理(string buf)
        {

            try
            {

                int i, j;

                string tmpNow = 共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);

                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(buf);

                if (xDoc == null)
                {
                    return;
                }

                共構_CLAIM点数金額 変co = 点数金額情報取得(xDoc);

                if (変co.診療括り == null)
                {
                    return;
                }

                // Counts output lines: each bundle contributes one line per item, or one line when
                // it has none. For example, bundles with 2, 0 and 3 items give 6 lines.
                int tmpLine = 0;

                for (i = 0; i < 変co.診療括り.Length; i++)
                {

                    for (j = 0; j < 変co.診療括り[i].アイテム.Length; j++)
                    {

                        tmpLine += 1;

                    }

                    if (変co.診療括り[i].アイテム.Length == 0)
                    {
                        tmpLine += 1;
                    }

                }

                共変.オーダ承認 = new 共構_明細[tmpLine];

                int tmpCount = 0;

                for (i = 0; i < 変co.診療括り.Length; i++)
                {

                    // The bundle's name goes on the bundle's first line.
                    共変.オーダ承認[tmpCount].N02_診療括り = 変co.診療括り[i].診療行為区分名称;

                    for (j = 0; j < 変co.診療括り[i].アイテム.Length; j++)
                    {

                        共変.オーダ承認[tmpCount + j].N08_名称 = 変co.診療括り[i].アイテム[j].必須_医事請求名称;
                        共変.オーダ承認[tmpCount + j].N09_請求点数 = 変co.診療括り[i].アイテム[j].請求点数;
                        共変.オーダ承認[tmpCount + j].N10_明細単価 = 変co.診療括り[i].アイテム[j].必須_明細単価;
                        共変.オーダ承認[tmpCount + j].N11_データ変更日時 = tmpNow;
                        共変.オーダ承認[tmpCount + j].N12_データ変更者ID = 共変.環境.Login利用者ID;

                    }

                    // A bundle with no items still occupies one line, so j is raised to 1 before
                    // tmpCount advances.
                    if (j == 0)
                    {
                        j++;
                    }

                    tmpCount += j;

                    共変.オーダ承認[tmpCount - 1].N03_合計請求点数 = 変co.診療括り[i].必須_合計請求点数;
                    共変.オーダ承認[tmpCount - 1].N04_合計請求額 = 変co.診療括り[i].必須_合計請求額;
                    共変.オーダ承認[tmpCount - 1].N05_手技料合計点数 = 変co.診療括り[i].手技料合計点数;
                    共変.オーダ承認[tmpCount - 1].N06_材料料合計点数 = 変co.診療括り[i].材料料合計点数;
                    共変.オーダ承認[tmpCount - 1].N07_薬剤合計点数 = 変co.診療括り[i].薬剤料合計点数;

                }

                // The patient ID comes from the claim's MmlHeader. That patient's chart history is
                // then loaded to refresh the chart context when it is not empty.
                共変.環境.患者ID = 変co.必須_患者ID;

                共通処理F.CsvRead(244);

                if (共変.カルテ履歴.Length > 0)
                {
                    共変.環境.診療カルテNO = 共変.カルテ履歴[共変.カルテ履歴.Length - 1].N02_カルテNO;
                    共変.環境.診療カルテ枝番 = 共変.カルテ履歴[共変.カルテ履歴.Length - 1].N03_修正NO;
                    共変.環境.診療年月日 = 共変.カルテ履歴[共変.カルテ履歴.Length - 1].N04_受診日;
                    共変.環境.診察内容 = 共変.カルテ履歴[共変.カルテ履歴.Length - 1].N52_診察内容;
                }

                string tmpS = "";

                int tmpCnt = -1;

                // Marks this patient's reception as 会計済. The DB update below runs even without a
                // match, using whatever 共変.受付 holds.
                for (int tmpC = 0; tmpC < 共変.受付一覧.Length; tmpC++)
                {

                    if (共変.受付一覧[tmpC].N01_患者ID == 共変.環境.患者ID)
                    {
                        共変.受付 = 共変.受付一覧[tmpC];
                        tmpCnt = tmpC;

                        共変.受付.N03_状態 = "会計済";
                        共変.受付.N10_マシン名称 = 共変.環境.マシン名;
                        共変.受付.N11_データ変更日時 = tmpNow;
                        共変.受付.N12_データ変更者ID = 共変.環境.Login利用者ID;

                        break;

                    }
                }

                tmpS = "select * from 受付テーブル ";
                tmpS = tmpS + "where 患者ID='" + (共変.環境.患者ID ?? "").Replace("'", "''") + "' ";
                共通DB.登録更新(301, tmpS);

                共通処理F.CsvWrite(254);

                // Copies the updated reception back into 受付一覧 at the index found above.
                if (tmpCnt > -1)
                {
                    共変.受付一覧[tmpCnt] = 共変.受付;
                }

            }
            catch (System.Exception e)
            {

                共通処理.ErrProc("共通MML点数金額取込処理", e.Message);

            }

        }

        //厚生区分から診療行為区分名称へのHash作成
        //  In  : なし
        //  Ret : なし
        //  備考: なし
        private static void create厚生文言Hash()
        {
            try
            {
                // Only categories 21, 22, 23, 31 and 32 have names. Other 厚生 values give a null
                // name in the claim.
                厚生文言Hash = new Hashtable();
                厚生文言Hash.Add("21", "投薬（処方）");
                厚生文言Hash.Add("22", "投薬（処方）");
                厚生文言Hash.Add("23", "投薬（処方）");
                厚生文言Hash.Add("31", "注射（皮下筋肉内）");
                厚生文言Hash.Add("32", "注射（静脈内）");
            }
            catch (System.Exception e)
            {
                共通処理.ErrProc("共通MMLcreate厚生文言Hash", e.Message);
            }
        }

        //厚生区分から診療行為区分コードへのHash作成
        //  In  : なし
        //  Ret : なし
        //  備考: なし
        private static void create厚生コードHash()
        {
            try
            {
                // The codes checked in 予約請求設定v23 (210, 220, 230 and 600) come from this table.
                厚生コードHash = new Hashtable();
                厚生コードHash.Add("13", "130");
                厚生コードHash.Add("21", "210");
                厚生コードHash.Add("22", "220");
                厚生コードHash.Add("23", "230");
                厚生コードHash.Add("30", "340");
                厚生コードHash.Add("31", "310");
                厚生コードHash.Add("32", "320");
                厚生コードHash.Add("33", "330");
                厚生コードHash.Add("40", "400");
                厚生コードHash.Add("60", "600");
                厚生コードHash.Add("70", "700");
                厚生コードHash.Add("80", "800");
            }
            catch (System.Exception e)
            {
                共通処理.ErrProc("共通MMLcreate厚生コードHash", e.Message);
            }
        }

        //レセ接続フォルダ配下のレセ接続DLLの読込
        //  In  : モジュール名
        //  Ret : レセ接続インタフェース
        //  備考: なし
        public static レセ接続.Iレセ接続 レセ接続モジュール取得(string モジュール名)
        {
            try
            {
                // Without a module name, every DLL in the startup folder is tried in GetFiles
                // order and the first that yields an instance wins. With a name, only that file is
                // tried, and null is returned if it does not exist.
                if (モジュール名 == null)
                {
                    string[] files = System.IO.Directory.GetFiles(共変.環境.Dir起動, "*.DLL");
                    foreach (string file in files)
                    {
                        レセ接続.Iレセ接続 value = アセンブリ内検索(file);
                        if (value != null) return (value);
                    }
                }
                else
                {
                    string file = System.IO.Path.Combine(共変.環境.Dir起動, モジュール名);
                    if (System.IO.File.Exists(file) == true)
                    {
                        return (アセンブリ内検索(file));
                    }

                }
                return (null);
            }
            catch (System.Exception e)
            {
                共通処理.ErrProc("共通MMLレセ接続モジュール取得", e.Message);
                return (null);
            }
        }

        private static レセ接続.Iレセ接続 アセンブリ内検索(string DllFile)
        {
            try
            {
                // Assembly.LoadFrom keeps the assembly loaded in the process. A file that is not a
                // .NET assembly throws, the catch reports it, and the null result lets the caller
                // move on to the next file.
                System.Reflection.Assembly assembly = System.Reflection.Assembly.LoadFrom(DllFile);

                Type[] typs = assembly.GetTypes();
                foreach (Type typ in typs)
                {
                    // The interface is matched by name, and the first type that reports it is
                    // created through its parameterless constructor. If that type's interface has
                    // the same name but is a different type, the as cast yields null, and null is
                    // returned without checking further types.
                    Type iobj = typ.GetInterface(typeof(レセ接続.Iレセ接続).Name);
                    if (iobj != null)
                    {
                        レセ接続.Iレセ接続 wkClass = System.Activator.CreateInstance(typ) as レセ接続.Iレセ接続;
                        return (wkClass);
                    }
                }
            }
            catch (System.Exception e)
            {
                共通処理.ErrProc("共通MMLアセンブリ内検索", e.Message);
            }
            // Also reached when no type in the assembly has the interface.
            return null;
        }


    }

}
