using System;

namespace KarteControl
{
	#region Enum
	/// <summary>
	/// エクセルボタンコード
	/// </summary>
	public delegate void CopyingButtons( KarteControl.ButtonType bt );
	/// <summary>
	/// The values are used as button codes by the CopyingButtons delegate.
	/// </summary>
	public enum ButtonType
	{
		/// <summary>
		/// 削除マーク
		/// </summary>
		Delete = 0,
		/// <summary>
		/// 摘要マーク
		/// </summary>
		Summary = 1,
		/// <summary>
		/// 空白
		/// </summary>
		Empty = 2
	}
	/// <summary>
	/// 列情報の配列指定
	/// </summary>
	public enum ColOption
	{
		/// <summary>
		/// 項目名
		/// </summary>
		COL0 = 0,
		/// <summary>
		/// データ
		/// </summary>
		COL1 = 1,
		/// <summary>
		/// 編集ボタン
		/// </summary>
		COL2 = 2,
		/// <summary>
		/// オーダー有無
		/// </summary>
		COL3 = 3,
		/// <summary>
		/// 科
		/// </summary>
		COL4 = 4,
		/// <summary>
		/// タイプ
		/// </summary>
		COL5 = 5,
		/// <summary>
		/// 摘要ボタン
		/// </summary>
		COL6 = 6,
		/// <summary>
		/// 削除ボタン
		/// </summary>
		COL7 = 7
	}

	/// <summary>
	/// マスタファイルの種類
	/// </summary>
	public enum Master
	{
		/// <summary>
		/// 医薬品
		/// </summary>
		MedicineCsv = 1,
		/// <summary>
		/// 診療行為
		/// </summary>
		SinryoCsv = 2,
		/// <summary>
		/// 特定器材
		/// </summary>
		TokuteiCsv = 3,
		/// <summary>
		/// 検査項目
		/// </summary>
		KensaCsv = 4,
		/// <summary>
		/// その他
		/// </summary>
		SyoboCsv = 5,
		/// <summary>
		/// 自費項目
		/// </summary>
		ZihiCsv = 6
	}

	/// <summary>
	/// 具体区分再確認
	/// </summary>
	public enum Kubun
	{   
		内服 = 1,
		頓服 = 2,
		外用 = 3,
		注射 = 4,
		画像 = 5,
		生体 = 6,
		処置 = 7,
		リハ = 8,
		材料 = 9,
		病名 = 10,
		手技 = 11,
		自費 = 12
	}

	/// <summary>
	/// フィルタオプション
	/// </summary>
	public enum FilterOption
	{
		FILTEREQUAL = 0,
		FILTERLIKEBOTH = 1,
		FILTERLIKEFORWARD = 2,
		FILTERLIKEBACKWARD = 3
	}

	/// <summary>
	/// 処理選択ボタンイベントハンドラ
	/// </summary>
	public delegate void ShowButtons();

	/// <summary>
	/// View選択
	/// </summary>
	public enum ViewOption
	{
		/// <summary>SOAPビュー</summary>
		SOAPView,
		/// <summary>オーダービュー</summary>
		OrderView,
		/// <summary>バイタルビュー</summary>
		VitalView,
		/// <summary>病名ボード</summary>
		ByomeiView,
		/// <summary>検査結果ビュー</summary>
		KensaView
	}

	public enum mode
	{
		Normal = 0,
		Active = 1,
		Focus = 2
	}
	#endregion
}
