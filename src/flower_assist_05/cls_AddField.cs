/*
 * Adds one column to a named table in flower_main.mdb or in one of the two backend files, but only
 * if no column of that name is found. The constructor records the file switch, table, column name,
 * DAO type and size, and the parameterless AddField passes them to the full overload, which can
 * also be called directly. The result is 1 when a column was appended, 0 when it was found, and -1
 * after an error message.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using dao;

namespace flower_assist_05
{
    /// <summary>既存のテーブルにフィールド追加</summary>
    internal class cls_AddField
    {
        #region クラス宣言

        private object oMissing = System.Reflection.Missing.Value;
        private string _DB_NAME0 = @"\flower_main.mdb";
        private string _DB_NAME1 = @"\\JA_Flower21_be.mdb";
        private string _DB_NAME2 = @"\\JA_Flower22_be.mdb";

        private string _strPath;
        private string _strPath0;
        private string _strPath1;
        private string _strPath2;

        /// <summary>フロント(0)か。バック(1)か。もう一つのバック(2)か</summary>
        private int _DB_SW;
        private string _strTblName;		// テーブル名
        private string _strFieldName;		// フィールド名
        private DataTypeEnum _dtype;	// データタイプ
        private int _nFieldSize;		// フィールドサイズ
        private int _nOldFieldNum;		// 古いFLD数

        #endregion

        #region クラス・コンストラクタ

        public cls_AddField(int Arg_DB_SW,
                            string Arg_strTblName,
                            string Arg_strFieldName,
                            DataTypeEnum Arg_dtype,
                            int Arg_nFieldSize,
                            int Arg_nOldFieldNum)
        {
            #region コード

            // Paths come from the current directory at construction, the same base cls_AccDbDao's
            // constructor uses.
            _strPath = System.IO.Directory.GetCurrentDirectory();
            _strPath0 = _strPath + _DB_NAME0;
            _strPath1 = _strPath + _DB_NAME1;
            _strPath2 = _strPath + _DB_NAME2;

            _DB_SW = Arg_DB_SW;
            _strTblName = Arg_strTblName;
            _strFieldName = Arg_strFieldName;
            _dtype = Arg_dtype;
            _nFieldSize = Arg_nFieldSize;
            _nOldFieldNum = Arg_nOldFieldNum;// 古いFLD数
            #endregion
        }
        #endregion

        /// <summary>AddField処理</summary>
        public int AddField()
        {
            #region コード
            int nRtn = AddField(_DB_SW,
                                _strTblName,
                                _strFieldName,
                                _dtype,
                                _nFieldSize,
                                _nOldFieldNum);
            return nRtn;
            #endregion
        }


        /// <summary>AddField処理</summary>
        /// <param name="Arg_DbSW">入力：DBファイルSW,０はフロント,１はbackendです。</param>
        /// <param name="Arg_TblName">入力：テーブル名</param>
        /// <param name="Arg_ColName">入力：カラム名</param>
        /// <param name="Arg_DataType">入力：データタイプ</param>
        /// <param name="Arg_Size">入力：フィールドサイズ</param>
        /// <param name="Arg_oldFiledLen">入力：古いフィールド数</param>
        public int AddField(int Arg_DbSW, string Arg_TblName, string Arg_ColName, DataTypeEnum Arg_DataType, int Arg_Size, int Arg_oldFiledLen)
        {
            #region コード

            string strPath = "";

            // 0 selects the front file, 1 selects backend 1, and any other value, such as 2 or -1,
            // selects backend 2.
            if (Arg_DbSW == 0)
                strPath = _strPath0;
            else if (Arg_DbSW == 1)
                strPath = _strPath1;
            else
                strPath = _strPath2;

            DBEngine dbe = new DBEngine();
            Workspace wrk = dbe.Workspaces[0];
            // Opened outside the try, so a missing file throws to the caller instead of returning
            // -1. Once the file is open, the finally closes it after every return below.
            Database db = wrk.OpenDatabase(strPath, oMissing, oMissing, oMissing);

            try
            {
                TableDef td = db.TableDefs[Arg_TblName];

                Field fld;
                bool bFound = false;
                int i = 0;

                // The search starts at index 8, so only the ninth column onward is compared. A
                // name matching one of the first eight is not found here, the append below then
                // throws, and the result is -1.
                for (i = 8; i < td.Fields.Count; i++)
                {
                    if (td.Fields[i].Name == Arg_ColName)
                    {
                        bFound = true;
                        break;
                    }
                }

                if (bFound == false)
                {
                    // Appending to a stored table's Fields collection adds the column to the file
                    // at once, with no separate save; Arg_Size is passed as the DAO field size.
                    fld = td.CreateField(Arg_ColName, Arg_DataType, Arg_Size);
                    td.Fields.Append(fld);

                    return 1;
                }
                return 0;
            }
            catch (Exception Err)
            {
                string strErr = Err.Message;

                MessageBox.Show(strErr, "エラー",
                                 System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Warning);
                return -1;
            }
            finally
            {
                db.Close();
            }



            #endregion
        }
    }

}
