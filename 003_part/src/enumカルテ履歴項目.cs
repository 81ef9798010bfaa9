/*
 * Two integer enums number the fields of a karte history entry from 0 in a fixed order.
 */
using System.Windows.Forms;
using GrapeCity.Win.ElTabelle;
using GrapeCity.Win.ElTabelle.Editors;

namespace 電子カルテ
{
    /// <summary>
    /// カルテ履歴ファイル項目
    /// </summary>
    public enum enumカルテ履歴項目 : int
    {
        ダミー = 0,
        受診日,
        診療科,
        ORDER診療,
        ORDER薬,
        ORDER注射,
        ORDERその他,
        ORDER検査,
        紹介状,
        検査画像,
        承認結果,
        身長,
        体重,
        BMI,
        記入日
    }
    /// <summary>
    /// This enum also has 15 members. ORDER薬 through 記入日 keep the same values, 4 to 14, as in
    /// enumカルテ履歴項目, and only 0, 2 and 3 name other fields.
    /// </summary>
    public enum enumカルテ履歴項目2 : int
    {
        カルテ番号 = 0,
        受診日,
        診療内容,
        病名,
        ORDER薬,
        ORDER注射,
        ORDERその他,
        ORDER検査,
        紹介状,
        検査画像,
        承認結果,
        身長,
        体重,
        BMI,
        記入日
    }
}
