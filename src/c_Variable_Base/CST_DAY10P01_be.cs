namespace c_Variable_Base
{
    /// <summary>t_Initial(初期設定)のDataGridView列位置</summary>
    enum CST_DAY10P01_be
    {
        ID = 0,
        花CD = 1,
        口座NO = 5,
        予備１ = 6,		// 総面積
        予備２ = 7,		// 生産者名
        伝票タイトル = 9,
    }
}
