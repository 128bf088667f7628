namespace flower_assist_05
{
    /// <summary>フィールド追加先(cls_AddFieldのArg_DB_SW)</summary>
    enum AddFieldType
    {
        When_NonExist_Field_ = 1,	// t_Initialはbackend(JA_Flower21_be.mdb)
    }
}
