/*
 * Runs SQL against the Access database through OLE DB. Each method creates its own cls_Db_Com and
 * uses its _OleConn, so calls share no open connection. GetDataTable fills and returns a
 * DataTable; Exec_SQL runs a statement and returns its count, and CreateView and Delete_DataALL
 * build statement text around the same pattern. Check_ViewExist instead opens an ADODB connection
 * and scans the ADOX catalog. Apart from GetDataTable, errors are shown in a message box and
 * turned into -1 or false.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;

namespace flower_assist_05 {
    class cls_AccDbAdo {

        public DataTable GetDataTable(string sql) {
            //コネクションを取得
            cls_Db_Com con = new cls_Db_Com();

            //コマンドを生成
            OleDbCommand cmd = new OleDbCommand(sql, con._OleConn);

            //アダプタを取得
            OleDbDataAdapter sda = new OleDbDataAdapter(cmd);

            //Tableを生成して取得
            DataTable tbl = new DataTable();
            // No Open call is made here: Fill opens the closed connection and closes it again, and
            // any error propagates because nothing in this method catches it.
            sda.Fill(tbl);

            return tbl;
        }

        // ビューの作成
        public int CreateView(string strQueryName, string SQL, int SW) {
            // The name is placed as given between the verb and AS, any SW other than 1 picks
            // ALTER, and the result is Exec_SQL's, so -1 means failure.
            string strSQL = strQueryName + " AS " + SQL;
            //新規作成
            if (SW == 1) {
                strSQL = "CREATE " + strSQL;
            }
            //更新
            else {
                strSQL = "ALTER " + strSQL;
            }
            int iret = Exec_SQL(strSQL);
            return iret;
        }

        // SQLの実行
        public int Exec_SQL(string SQL) {
            int iret = 0;
            cls_Db_Com con;// DB接続用のインスタンス
            con = new cls_Db_Com();
            // コマンドを作成
            OleDbCommand cmd = new OleDbCommand(SQL, con._OleConn);

            // SQLを実行
            try {
                con._OleConn.Open();
                iret = cmd.ExecuteNonQuery();
            }
            catch (Exception ex) {
                string strMsg = ex.Message;
                MessageBox.Show("Exec_SQL_Err=" + strMsg, _strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                iret = -1;
            }
            finally {
                // Runs even when Open itself failed.
                con._OleConn.Close();
            }
            return iret;
        }

        // 指定したビューがなければ，Falseを返す。（存在しなかったら），Trueを返す。(存在したら）
        public bool Check_ViewExist(string strViewName) {

            bool bchk_status = false;

            try {
                ADOX.Catalog cat = new ADOX.Catalog();
                ADODB.Connection cn = new ADODB.Connection();
                //カレントパス設定
                string Path = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Directory.GetCurrentDirectory() + "\\flower_main.mdb";

                // The file is looked up in the process's current directory, so a changed working
                // directory points this at another file; an open error lands in the catch and
                // false is returned.
                cn.Open(Path, "id", "pass", 0);
                cat.ActiveConnection = cn;

                foreach (ADOX.View viw in cat.Views) {
                    if (viw.Name == strViewName) {
                        bchk_status = true;
                        break;
                    }
                }
                cn.Close();
            }
            catch (Exception ex) {
                MessageBox.Show("Check_ViewExist_Err=" + ex.Message, _strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return bchk_status;
        }

        private string _strTitle = "花伝票２";

        //*************************************
        //               メソッド
        //*************************************
        public bool Delete_DataALL(string Arg_strTABLE, string Arg_SQL) {
            cls_Db_Com con = new cls_Db_Com();
            OleDbConnection cn = con._OleConn;
            OleDbCommand command = cn.CreateCommand();

            bool bRESULT = false;
            string strMsg = "削除エラー";
            string strSQL = "DELETE * FROM " + Arg_strTABLE;
            // An empty condition deletes every row of the table; the condition text is appended
            // exactly as given.
            if (Arg_SQL != "") {
                strSQL = strSQL + " WHERE " + Arg_SQL;
            }

            // SQLの実行
            try {
                command.CommandText = strSQL;
                cn.Open();
                int i = command.ExecuteNonQuery();
                // Success means the statement ran, even if no row matched.
                bRESULT = true;
            }
            catch (Exception E) {
                strMsg = strMsg + " Err=" + E.Message;
                bRESULT = false;
            }
            finally {
                cn.Close();
            }

            if (bRESULT) {
            }
            else {
                System.Windows.Forms.MessageBox.Show(strMsg, "エラー");
            }

            return bRESULT;
        }
    }
}
