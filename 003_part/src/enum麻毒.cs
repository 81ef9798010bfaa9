namespace 電子カルテ
{
    /// <summary>
    /// 麻毒のENUM
    /// </summary>
    public enum enum麻毒 : int
    {
        /// <summary>
        /// The values run 0 to 3, then なし is 4 and 向精神薬 is 5.
        /// </summary>
        麻酔_毒薬_覚せい剤原料_又は向精神薬以外 = 0,
        麻酔,
        毒薬,
        覚せい剤原料,
        なし = 4,
        向精神薬,
    }
    /// <summary>
    /// データ作成時に使用する現在時間のタイプ
    /// </summary>
    public enum enum現在時 : int
    {
        /// <summary>
        /// YYYYMMDDHHMMSSMMM is 6.
        /// </summary>
        年月日 = 1,
        月日,
        時分,
        時分秒,
        年月日時分秒,
        YYYYMMDDHHMMSSMMM
    }
    /// <summary>
    /// 有無
    /// </summary>
    public enum enum有無 : int
    {
        /// <summary>
        /// なし is 0 and あり is 1, so the value can be used as a 0 or 1 flag.
        /// </summary>
        なし,
        あり
    }
    /// <summary>
    /// 妊婦授乳婦以外・妊婦・授乳婦　で使用
    /// </summary>
    public enum enum妊産婦 : int
    {
        以外 = 0,
        妊婦,
        授乳婦
    }
    /// <summary>
    /// 剤型を区別する為のENUM
    /// </summary>
    public enum enum剤型 : int
    {
        /// <summary>
        /// The values are not consecutive: 1, 4 and 6.
        /// </summary>
        内服 = 1,
        注射 = 4,
        外用 = 6
    }
    /// <summary>
    /// 分類を指定するENUM　●Version130
    /// </summary>
    public enum enum分類 : int
    {
        /// <summary>
        /// The values run from 1 for 内服 to 10 for 指導, with no zero member.
        /// </summary>
        内服 = 1,
        頓服,
        外用,
        注射,
        画像,
        生体,
        処置,
        リハ,
        材料,
        指導
    }
}
