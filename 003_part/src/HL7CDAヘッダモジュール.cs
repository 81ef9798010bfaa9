/*
 * Holds the XML element and attribute names for a clinical document header and its id, provider
 * and patient parts, as compile-time constants.
 */
namespace 電子カルテ
{
    public class HL7CDAヘッダモジュール
    {
        public const string HL7CDAHeader = "clinical_document_header";

        public const string id     = "id";
        public const string id_AAN = "AAN";
        public const string id_EX  = "EX";
        public const string id_RT  = "RT";

        public const string provider = "provider";
        public const string patient = "patient";
    }
}
