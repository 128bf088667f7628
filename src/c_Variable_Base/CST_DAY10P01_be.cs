namespace c_Variable_Base
{
    /// <summary>t_Initial(初期設定)のDataGridView列位置</summary>
    enum CST_DAY10P01_be
    {
        ID = 0,
        gh_存在 = 1,		// 花CD
        生産者名1 = 5,		// 口座NO
        生産者名2 = 6,		// 予備１
        生産者名3 = 7,		// 予備２
        gf_伝票タイトル = 9,
    }
}
