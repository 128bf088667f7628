/*
 * Checks for and creates a Microsoft Access .mdb database in the folder of the running assembly,
 * using ADOX over the Jet OLE DB provider. CheckFile tests whether a named file exists there.
 * Make_AccessMDB builds the path from _DB_NAME and passes it to MDB_CreateDataBase with 1, so a
 * sample table is added as well. An error whose message contains 既に存在 is reported as success, and
 * any other error returns false.
 */
using System;
using System.Linq;
using System.Data.Common;
using System.Data.SqlClient;
using ADOX;          //接続の前に [Microsoft ADO Ext for Windows 6.0 and 6.1]COMを参照追加する必要あり
using ADODB;

namespace flower_assist_05
{
    class cls_AccDbAdox
    {
        /// <summary>
        /// This is the file name Make_AccessMDB creates next to the assembly; CheckFile ignores it
        /// and uses the name it is given.
        /// </summary>
        private string _DB_NAME = "flower_main.mdb";

        public cls_AccDbAdox()
        {

        }

        /// <summary>
        /// DB存在チェック
        /// </summary>
        /// <param name="Arg_DB_NAME"></param>
        public bool CheckFile(string Arg_DB_NAME)
        {
            bool functionReturnValue = false;

            // The path comes from the assembly's location, not the working directory, so the check
            // looks where Make_AccessMDB creates the file; an assembly at C:\app\a.exe with
            // flower_main.mdb gives C:\app\flower_main.mdb.
            string assembler_path = System.Reflection.Assembly.GetExecutingAssembly().Location;
            System.IO.FileInfo assembler_file = new System.IO.FileInfo(assembler_path);
            string assembler_dir = assembler_file.DirectoryName;

            string strAccessFile = Arg_DB_NAME;
            string strAccessPath = assembler_dir + "\\" + strAccessFile;

            System.IO.FileInfo Fi2 = new System.IO.FileInfo(strAccessPath);

            // Only a file counts here; a directory with the same name makes Exists false.
            if (Fi2.Exists == true)
            {
                return true;
            }
            return functionReturnValue;
        }


        /// <summary>
        /// Accessのデータベースを作成
        /// </summary>
        public bool Make_AccessMDB()
        {
            string assembler_path = System.Reflection.Assembly.GetExecutingAssembly().Location;
            System.IO.FileInfo assembler_file = new System.IO.FileInfo(assembler_path);
            string assembler_dir = assembler_file.DirectoryName;
            string makdbpath = assembler_dir + "\\" + _DB_NAME;

            // Passing 1 asks for the sample table t_tmpTBL as well as the empty database.
            if (MDB_CreateDataBase(makdbpath, 1))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //指定されたデータベースを作成
        private bool MDB_CreateDataBase(string PistrMakPath, int nMakeTBL)
        {
            bool functionReturnValue = false;

            ADOX.Catalog cat;
            //接続文字列
            string strCon = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                           "Data Source=" + PistrMakPath + ";";

            // Create throws if the database cannot be made, and the catch below decides whether
            // that still counts as success.
            try
            {
                //Catalogオブジェクト
                cat = new ADOX.CatalogClass();
                //データーベースを作成（Accessファイル）
                cat.Create(strCon);

                // Any value other than 1 leaves the new database with no tables.
                if (nMakeTBL == 1)
                {
                    string tblName = "t_tmpTBL";

                    //テーブルを作成
                    ADOX.Table tbl = new ADOX.TableClass();
                    tbl.Name = tblName;
                    tbl.Columns.Append("ID", ADOX.DataTypeEnum.adInteger, 10);
                    tbl.Columns.Append("名前", ADOX.DataTypeEnum.adVarWChar, 50);
                    tbl.Columns.Append("性別", ADOX.DataTypeEnum.adVarWChar, 10);
                    tbl.Columns.Append("電話番号", ADOX.DataTypeEnum.adVarWChar, 20);
                    tbl.Columns["ID"].Attributes = ColumnAttributesEnum.adColNullable;
                    //作成したテーブルを追加
                    cat.Tables.Append(tbl);
                }
                ((ADODB.Connection)cat.ActiveConnection).Close();
                functionReturnValue = true;

            }
            catch (Exception ex)
            {
                //テーブルが存在しているエラーの場合、処理を継続
                if (ex.Message.IndexOf("既に存在") > 0)
                {
                    // The match must come after the first character of the message; every other
                    // failure leaves the result false.
                    functionReturnValue = true;
                }
            }
            ///解放 Cleanup!!
            cat = null;
            return functionReturnValue;
        }

    }
}
