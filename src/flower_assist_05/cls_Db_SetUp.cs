/*
 * Prepares the local Access setup by confirming that the two back-end .mdb files exist, creating
 * the main database, linking their tables into it, and making sure the stored queries exist.
 * Check_SetUp runs these steps in order, and each step runs only if the previous one succeeded:
 * file check, then Make_AccessMDB, then Link_Table, then the query check and query creation. The
 * other public methods expose single steps: the file checks, an open test and a bare relink. No
 * state passes between calls except the constant file names, because every method builds its own
 * helper objects.
 */
using System;

using System.Data.OleDb;
using System.Reflection;

using System.Windows.Forms;






namespace flower_assist_05
{
    class cls_Db_SetUp
    {
        private string _MsgTytle = "花伝票２";
        private string _DB_NAME = "flower_main.mdb";
        /// <summary>
        /// Unlike the main name, both back-end names start with a backslash, and CheckFile and the
        /// setup message receive them exactly as written.
        /// </summary>
        private string _DB_NAME1 = @"\JA_Flower21_be.mdb";
        private string _DB_NAME2 = @"\JA_Flower22_be.mdb";

        /// <summary>
        /// Both int switches pass unchanged into Link_Table, and this method does not read them
        /// itself.
        /// </summary>
        public void Check_SetUp(int nSW_Msg,int nSW_LinkForce)
        {
            // DB1とDB2を調査して存在したらメインDBを作成してリンクし、１つのデータベースにする
            if (CheckFile12() == true)  //（生産者、品名）２つのAccessDBがある
            {
                if (MakeDB_ReLinkTry(nSW_Msg, nSW_LinkForce) == true)  //リンク再試
                {
                    cls_AccDbDao cls_AccDao = new cls_AccDbDao();

                    // When the queries already exist, setup ends without a message, so runs after
                    // a complete setup show nothing.
                    if (cls_AccDao.Check_Query_ALL() == true)  //クエリーチェック
                    {
                        return;
                    }

                    // A failed query creation shows no message here, and neither does a failed MDB
                    // creation or link.
                    bool bchek = cls_AccDao.Make_Query_ALL();

                    if (bchek == true)
                    {
                        MessageBox.Show("DB初期設定が完了しました。", this._MsgTytle);
                    }

                }

            }
            else
            {
                // メッセージ表示......
                string strprePath = Assembly.GetExecutingAssembly().Location;

                // Reached only when a back-end file is missing; the prompt names both files and
                // the location of the running assembly.
                string strMsg = "[" + _DB_NAME1.ToString() + "]";
                       strMsg = strMsg + " [" + _DB_NAME2.ToString() + "]";  //ＤＢ2個
                       strMsg = strMsg + "ファイルは" + System.Environment.NewLine;
                       strMsg = strMsg + "【" + strprePath + "】";
                       strMsg = strMsg + System.Environment.NewLine;
                       strMsg = strMsg + "フォルダーに準備されていますか？";

                MessageBox.Show(strMsg, this._MsgTytle);
            }

            return;
        }



        /// <summary>
        /// メインのＤＢ（ｆｌｏｗｅｒ＿ｍａｉｎ.mdb）ファイルがあるか？
        /// </summary>
        /// <returns></returns>
        public bool CheckFile012()
        {
            // Requires the main database and both back ends, and the nested checks return false at
            // the first missing file.
            bool bret = false;
            cls_AccDbAdox cls_Adox = new cls_AccDbAdox();

            if (cls_Adox.CheckFile(_DB_NAME) == true)
            {
                if (cls_Adox.CheckFile(_DB_NAME1) == true)
                {
                    if (cls_Adox.CheckFile(_DB_NAME2) == true)
                    {
                        return true;
                    }
                }
            }

            return bret;                     
        }


        /// <summary>
        /// Unlike CheckFile012 it does not require the main database; Check_SetUp runs this check
        /// before Make_AccessMDB.
        /// </summary>
        public bool CheckFile12()
        {
            bool bret = false;
            cls_AccDbAdox cls_Adox = new cls_AccDbAdox();

            {
                if (cls_Adox.CheckFile(_DB_NAME1) == true)
                {
                    if (cls_Adox.CheckFile(_DB_NAME2) == true)
                    {
                        return true;
                    }
                }
            }

            return bret;
        }



        /// <summary>
        /// Counts a cls_Db_Com constructor that completes as a working link; any exception,
        /// whatever its cause, gives the same warning and a false result.
        /// </summary>
        public bool CheckLINK()
        {
            bool bret = false;

            cls_Db_Com cls_DB=null;
                 
            try
            {
                cls_DB = new cls_Db_Com();  //DBオープン試験
                bret = true;
            }
            catch (Exception e)
            {
                string strMsg = "" + e.Message;

                strMsg = "AccessDBが見つからないか、壊れています。"+"\n\r";
                strMsg = strMsg + "ＤＢファイルをカレントフォルダに入れて再リンク試みてください。";

                MessageBox.Show(strMsg, _MsgTytle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                bret = false;
            }
            finally
            {
                if (cls_DB != null) cls_DB.Db_Com_CLOSE();
                cls_DB = null;
            }

            return bret;

        }


        /// <summary>
        /// Relinks without the Make_AccessMDB step and discards the result of Link_Table.
        /// </summary>
        public void ReLinkTry(int nMsgSW,int nSW_LinkForce)
        {
            cls_AccDbDao cls_AccDao = new cls_AccDbDao();
            cls_AccDao.Link_Table(nMsgSW, nSW_LinkForce);
            return;
        }

        /// <summary>
        /// MDBの作成とリンクの再試
        /// </summary>
        /// <returns></returns>
        public bool MakeDB_ReLinkTry(int nMsgSW,int nSW_LinkForce)
        {
            // Link_Table runs only when Make_AccessMDB returns true, so the result is false if
            // either step fails.
            cls_AccDbAdox cls_AccAdox = new cls_AccDbAdox();
            bool bret = cls_AccAdox.Make_AccessMDB();

            if(bret)
            {
                cls_AccDbDao cls_AccDao = new cls_AccDbDao();
                bret = cls_AccDao.Link_Table(nMsgSW, nSW_LinkForce);
            }

            return bret;
        }


    }

}
