/*
 * Wraps DAO access to the Access .mdb files in the working directory: the front file
 * flower_main.mdb and two backend files. It relinks the front file's linked tables to the
 * backends, runs action SQL, counts records, reads and converts the file format, and creates the
 * saved report queries. Each method opens its own DBEngine workspace and database and closes it
 * before returning, so calls share no connection; only the paths built in the constructor and the
 * name arrays are shared. Errors are mostly shown in a message box and turned into false or -1
 * instead of being thrown.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using dao;

namespace flower_assist_05
{
    internal class cls_AccDbDao
    {

        /// <summary>
        /// Working directory at construction; the three paths below are this plus each file name,
        /// so a later change of directory does not move them.
        /// </summary>
        private string _strPath;
        private string _strPath0;
        private string _strPath1;
        private string _strPath2;


        /// <summary>
        /// Passed for the optional COM parameters of OpenDatabase and CreateTableDef so DAO uses
        /// its defaults.
        /// </summary>
        private object oMissing = System.Reflection.Missing.Value;
        private string _MsgTytle = "花伝票２";
        private string _MsgErr = "リンク変更でERRが発生しました！";

        private string _DB_NAME0 = @"\flower_main.mdb";
        private string _DB_NAME1 = @"\\JA_Flower21_be.mdb";
        private string _DB_NAME2 = @"\\JA_Flower22_be.mdb";

       
        /// <summary>
        /// Tables the front file links to backend 1. Together with _aryTbl_Name2 their count, 9 + 1
        /// = 10, is what Link_Table_12To0 compares with the front file's linked tables to decide
        /// whether relinking can be skipped.
        /// </summary>
        string[] _aryTbl_Name1 = {"t_Initial", "t_花マスター", "t_規格名マスター", "t_市場マスター", "t_支店マスター", "t_生産者マスター", "t_締め日マスター"
                                                      , "t_品名マスター", "Version"};
        /// <summary>
        /// Only table linked to backend 2.
        /// </summary>
        string[] _aryTbl_Name2 = { "t_日報入力" };


        /// <summary>
        /// Saved queries in dependency order: index 1 reads only tables, indexes 2 and 3 read index
        /// 1, and index 4 reads indexes 0, 2 and 3. Make_Query_ALL creates them in this order.
        /// </summary>
        string[] _aryQuery_Name = { "q_品名・規格CD", "q_日報入力", "q_日報入力_月報１", "q_日報入力_月報２", "q_日報入力_月報EXCEL" };

        #region クラス・コンストラクタ

        public cls_AccDbDao()
        {
            _strPath = Directory.GetCurrentDirectory();
            _strPath0 = _strPath + _DB_NAME0;
            _strPath1 = _strPath + _DB_NAME1;
            _strPath2 = _strPath + _DB_NAME2;
        }
        #endregion

        #region アクセスバージョン関連

        /// <summary>
        /// Makes sure the named .mdb in the startup folder is in Jet 4.0 format. It returns 0 when
        /// the file already reports version 4.0, 1 after converting, and -1 after a message box on
        /// any exception. Conversion copies the file into BAK_DbConvert, moves it aside to tmp.mdb
        /// and compacts it back under its own name as dbVersion40.
        /// </summary>
        public int ConvDB_To2K(string Arg_strMdbName)
        {
            #region コード

            int nRet = -1;
            try
            {
                string path = Application.StartupPath;
                string strBak = path + @"\BAK_DbConvert";
                string strBas = path + @"\" + Arg_strMdbName;
                string strTemp = path + @"\tmp.mdb";
                // The conversion target is the original file name, so after a conversion the
                // original name holds the converted file.
                string strTo2000 = strBas;

                DBEngine dbe = new DBEngine();
                Workspace wrk = dbe.Workspaces[0];
                Database dbcheck;
                string strver = "";
                object missing = System.Reflection.Missing.Value;
                dbcheck = wrk.OpenDatabase(strBas, missing, missing, missing);
                strver = dbcheck.Version;

                dbcheck.Close();

                // A version of 4.0 means no conversion is needed; the method returns before any
                // file is touched.
                if (strver == "4.0")
                    return 0;

                //'注意:MDBのバージョンチェックをしたのは「４．０」
                //'フォルダ作成
                cls_File.MakeFolder(strBak);
                //基本MDBをバックアップ
                File.Copy(path + @"\" + Arg_strMdbName, strBak + @"\" + Arg_strMdbName, true);

                //基本MDBを２０００形式にするように変更
                if (File.Exists(strTemp)) File.Delete(strTemp);

                // The compact target is the original name, which must not exist yet, so the source
                // is moved to tmp.mdb first. The backup copy was made before this move.
                File.Move(strBas, strTemp);

                //２０００形式で圧縮する
                dbe.CompactDatabase(strTemp, strTo2000,
                                    ";LANGID=0x0411;CP=932;COUNTRY=0",
                                    DatabaseTypeEnum.dbVersion40,
                                    ";LANGID=0x0411;CP=932;COUNTRY=0");

                //再確認
                dbcheck = wrk.OpenDatabase(strTo2000, missing, missing, missing);
                strver = dbcheck.Version;
                dbcheck.Close();

                // tmp.mdb is removed only after the compact and the reopen both succeed; if either
                // throws, the file stays and the catch returns -1.
                File.Delete(strTemp);
                nRet = 1;
            }
            catch (Exception Err)
            {
                string _Err = "2K-MDB変換エラー Err=" + Err.Message;
                MessageBox.Show(_Err, "エラー");
                nRet = -1;
            }
            return nRet;

            #endregion
        }
        #endregion

        #region Access関連

        /// <summary>
        /// Opens the file only to read Database.Version; msgSW 1 also shows the value. There is no
        /// try block, so a failed open reaches the caller as an exception.
        /// </summary>
        public string Get_AccDBVer(string Arg_MDBPath ,int msgSW)
        {
            #region コード

            DBEngine dbe = new DBEngine();
            Workspace wrk = dbe.Workspaces[0];

            Database dbcheck = wrk.OpenDatabase(Arg_MDBPath, oMissing, oMissing, oMissing);

            // １：メッセージ
            if (msgSW == 1)
                MessageBox.Show("Access Version=" + dbcheck.Version);
            
            string strver = dbcheck.Version;
            dbcheck.Close();
            return strver;

            #endregion
        }
        
        public bool Delete_DataALL(string Arg_strTABLE, string Arg_SQL)
        {
            #region コード

            // Uses the startup folder, while the constructor's paths use the current directory;
            // the two match only when the process runs from its own folder.
            string BaseDir = Application.StartupPath;
            string strPath0 = BaseDir + @"\flower_main.mdb";

            cls_AccDbDao AccDbDao = new cls_AccDbDao();
            bool rtn = false;
            string ErrMsg = "削除エラー";
            
            // Arg_SQL is appended verbatim as the WHERE condition, and an empty value deletes
            // every row. For example, ("t_花マスター", "") builds DELETE * FROM t_花マスター.
            string SQL = "DELETE * FROM " + Arg_strTABLE;

            if (Arg_SQL != "")
                SQL += " WHERE " + Arg_SQL;

            try
            {
                // Runs through a fresh instance with the startup-folder path. A throw from opening
                // the file lands in the catch below and returns false.
                rtn = AccDbDao.ExecSQL(strPath0, SQL);
            }
            catch (Exception Err)
            {
                ErrMsg += " Err=" + Err.Message;
                MessageBox.Show(ErrMsg, "エラー");
                return false;
            }

            if (rtn == true)
            {
                
            }
            else
            {
                // ExecSQL has already shown its own warning when the statement failed, so the user
                // sees that message and then this one.
                MessageBox.Show(ErrMsg, "エラー");
            }
            return rtn;
            #endregion

        }

        /// <summary>指定したSQLを実行する。</summary>
        /// <param name="Arg_strPath0">入力：DBファイルパス</param>
        /// <param name="SQL">入力：SQL文字列</param>
        public bool ExecSQL(string Arg_strPath0, string SQL)
        {
            DBEngine dbe = new DBEngine();
            Workspace wrk = dbe.Workspaces[0];
            // The open is outside the try, so a missing or locked file throws to the caller
            // instead of returning false. Once the file is open, the finally closes it on both
            // outcomes.
            Database db = wrk.OpenDatabase(Arg_strPath0, oMissing, oMissing, oMissing);
            bool bRet = false;

            try
            {
                db.Execute(SQL, RecordsetOptionEnum.dbInconsistent);
                bRet = true;
            }
            catch (Exception Err)
            {
                string strErr = "Err=" + Err.Message;
                MessageBox.Show(strErr, _MsgTytle,
                                 System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Warning);
            }
            finally
            {
                db.Close();
            }
            return bRet;
        }

        /// <summary>リンクテーブル作り直し.backendを参照</summary>
        /// <param name="nMsgSW">入力：メッセージを出すかどうか(0:出さない、1:出す)</param>
        /// <param name="nSW_LinkForce">入力：リンクを強制的に作り直すかどうか(0:作り直さない、1:作り直す)</param>
        public bool Link_Table(int nMsgSW, int nSW_LinkForce)
        {
            #region コード
            bool nRet = false;

            // Relinks the front file: the nine _aryTbl_Name1 tables point to backend 1 and t_日報入力
            // points to backend 2.
            nRet = Link_Table_12To0(_strPath0, _DB_NAME0, _aryTbl_Name1, _aryTbl_Name2, nMsgSW, nSW_LinkForce);

            return nRet;
            #endregion
        }

        /// <summary>backend１のリンクテーブルを作り直す</summary>
        /// <param name="nMsgSW">入力：メッセージを出すかどうか(0:出さない、1:出す)</param>
        /// <param name="nSW_LinkForce">入力：リンクを強制的に作り直すかどうか(0:作り直さない、1:作り直す)</param>
        public bool Link_Table_2To1(int nMsgSW, int nSW_LinkForce)
        {
            #region コード

            bool nRet = false;
            string[] arySP = { };
            // Treats backend 1 as the front. The empty first list appends nothing, so the only
            // link made is t_日報入力 pointing at backend 2. The skip check passes when backend 1
            // already holds exactly 0 + 1 = 1 linked table.
            nRet = Link_Table_12To0(_strPath1, _DB_NAME1, arySP, _aryTbl_Name2, nMsgSW, nSW_LinkForce);

          
            return nRet;
            #endregion
        }


        /// <summary>リンクテーブル作り直し.backendを参照</summary>
        /// <param name="Arg_strPath0">入力：フロントテーブルCreate時のワーク用mdb</param>
        /// <param name="Arg_DB_NAME0">入力：フロントMDBファイル名</param>
        /// <param name="Arg_aryTbl_Name1">入力：関連テーブルTbl(No1)</param>
        /// <param name="Arg_aryTbl_Name2">入力：関連テーブルTbl(No2)</param>
        /// <param name="nMsgSW">入力：メッセージを出すかどうか(0:出さない、1:出す)</param>
        /// <param name="nSW_LinkForce">入力：リンクを強制的に作り直すかどうか(0:作り直さない、1:作り直す)</param>
        public bool Link_Table_12To0(string Arg_strPath0, string Arg_DB_NAME0, string[] Arg_aryTbl_Name1, string[] Arg_aryTbl_Name2, int nMsgSW, int nSW_LinkForce)
        {
            #region コード

            bool nRet = false;
            DBEngine dbe = new DBEngine();
            Workspace wrk = dbe.Workspaces[0];
            // Arg_strPath0 is the file whose links are rebuilt. The link targets are this
            // instance's _strPath1 and _strPath2, not arguments.
            Database dbfront = wrk.OpenDatabase(Arg_strPath0, oMissing, oMissing, oMissing);
            // Receives the names of the linked tables found below, up to 64.
            string[] strTableName = new string[64];
            int i = 0;
            int iMax = 0;
            string DB_NAME0 = "";


            DB_NAME0 = Arg_DB_NAME0;

            for (i = 0; i < dbfront.TableDefs.Count; i++)
            {
                // A table counts as linked when its Connect string is non-empty; names containing
                // MSys, the system tables, are skipped.
                if (dbfront.TableDefs[i].Name.IndexOf("MSys") < 0 && dbfront.TableDefs[i].Connect != "")
                {
                    strTableName[iMax] = dbfront.TableDefs[i].Name;
                    iMax++;
                }
            }

            if (nSW_LinkForce != 1)
            {
                // Only the number of links is compared, not their names or targets. With
                // Link_Table's 9 + 1 names, a front file holding 10 links of any kind is left as
                // it is. nSW_LinkForce 1 bypasses this check.
                if (iMax == (Arg_aryTbl_Name1.Length + Arg_aryTbl_Name2.Length))
                {
                    wrk = null;
                    dbe = null;
                    dbfront.Close();
                    return true;
                }
            }

            try
            {
                for (i = 0; i < iMax; i++)
                {
                    // Every existing link is dropped before recreating. If both appends succeed,
                    // the file ends with exactly the links named in the two arrays.
                    dbfront.TableDefs.Delete(strTableName[i]);
                }

                if (Make_LinkTbl(dbfront, _strPath1, Arg_aryTbl_Name1) == false)
                {
                    wrk = null;
                    dbe = null;
                    dbfront.Close();
                    // Setting dbfront to null after closing it keeps the finally block from
                    // closing it a second time.
                    dbfront = null;
                    MessageBox.Show(_MsgErr, _MsgTytle,
                                System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Warning);
                    return false;
                }

                // An empty second list skips backend 2 entirely.
                if (Arg_aryTbl_Name2.Length != 0)
                {
                    if (Make_LinkTbl(dbfront, _strPath2, Arg_aryTbl_Name2) == false)
                    {
                        wrk = null;
                        dbe = null;
                        dbfront.Close();
                        dbfront = null;
                        MessageBox.Show(_MsgErr, _MsgTytle,
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                        System.Windows.Forms.MessageBoxIcon.Warning);
                        return false;
                    }
                }

                nRet = true;

            }
            catch (Exception Err)
            {
                MessageBox.Show(_MsgErr + " Err=" + Err.Message, _MsgTytle,
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                        System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // Runs after success, after a failed append and after the catch's return. A
                // dbfront already closed on a failed append is null here.
                if (dbfront != null) dbfront.Close();
                wrk = null;
                dbe = null;
            }

            if (nRet == true &&  (nMsgSW == 1))
            {
                // Shown only on success with nMsgSW 1, naming the file passed as Arg_DB_NAME0.
                MessageBox.Show("[" + DB_NAME0 + "]リンク変更が無事終了しました！", _MsgTytle);
            }

            return nRet;
            #endregion
        }

        /// <summary>リンクテーブル作り直し</summary>
        public bool Make_LinkTbl(Database db, string strSourceDB, string[] Tbl_Name)
        {
            #region コード

            TableDef tbl;
            string sErr;
            bool bRtn = false;

            try
            {
                for (int i = 0; i < Tbl_Name.Length; i++)
                {
                    // Each link reuses the local name as the source table name, so the source file
                    // must hold a table with that same name. The Connect form ";DATABASE=" plus a
                    // path is Jet's way to link another .mdb.
                    tbl = db.CreateTableDef(Tbl_Name[i], oMissing, oMissing, oMissing);
                    tbl.Connect = ";DATABASE=" + strSourceDB;
                    tbl.SourceTableName = Tbl_Name[i];
                    db.TableDefs.Append(tbl);
                }

                // Reached only after every name was appended; an empty Tbl_Name appends nothing
                // and returns true. Links appended before a failure stay in place, and the caller
                // sees only false.
                bRtn = true;
            }
            catch (Exception e)
            {
                sErr = "Err=" + e.Message;
                MessageBox.Show(sErr, _MsgTytle,
                                System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Warning);
                Console.Write(sErr);
                bRtn = false;
            }
            finally
            {
                tbl = null;
            }

            return bRtn;
            #endregion
        }

        /// <summary>指定したSQLのレコード件数を返す。</summary>
        public int Get_RecNum(string SQL)
        {
            #region コード

            DBEngine dbe = new DBEngine();
            Workspace wrk = dbe.Workspaces[0];

            Database db = wrk.OpenDatabase(_strPath0, oMissing, oMissing, oMissing);

            Recordset oRs = null;
            int nRec = 0;

            try
            {
                // On a dynaset, RecordCount counts only the rows visited so far, so MoveLast is
                // needed for the full total. It is skipped at 0 because there is no last row. For
                // example, 25 matching rows may report 1 right after opening and 25 after
                // MoveLast. An error returns -1.
                oRs = db.OpenRecordset(SQL, RecordsetTypeEnum.dbOpenDynaset, RecordsetOptionEnum.dbConsistent, LockTypeEnum.dbOptimistic);
                if (oRs.RecordCount > 0) oRs.MoveLast(0);
                nRec = oRs.RecordCount;
            }
            catch (Exception Err)
            {
                string strErr;
                strErr = Err.Message;

                MessageBox.Show(strErr, _MsgTytle,
                                 System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Warning);
                nRec = -1;
            }
            finally
            {
                if (oRs != null)
                    oRs.Close();
                db.Close();
                wrk = null;
            }
            return nRec;

            #endregion
        }
        #endregion

        #region Query関連

        /// <summary>Query作る.</summary>
        /// <param name="strQueryName">入力：Query名称</param>
        /// <param name="SQL">入力：Query作成文</param>
        public bool Make_Query(string strQueryName, string SQL)
        {
            // Creates the query only; the SQL is not run.
            bool bRtn = Make_Query(strQueryName, SQL, 0);
            return bRtn;
        }

        /// <summary>Query作る.</summary>
        /// <param name="strQueryName">入力：Query名称</param>
        /// <param name="SQL">入力：Query作成文</param>
        /// <param name="Exec_SW">入力：(1=SQL実行する。0=実行しない)</param>
        public bool Make_Query(string strQueryName, string SQL, int Exec_SW)
        {
            #region コード
            // Returns true unless an exception occurs. An existing query with the same name is
            // kept, and its definition is not compared with SQL.
            DBEngine dbe = new DBEngine();
            Workspace wrk = dbe.Workspaces[0];
            Database db = wrk.OpenDatabase(_strPath0, oMissing, oMissing, oMissing);
            QueryDef qry;
            bool bReturn = true;

            try
            {
                // Queryが無いならCreateする。
                if (!Check_Query(strQueryName))
                {
                    // Check_Query opened its own connection to the same file. A QueryDef created
                    // with a name is saved in the database, and Exec_SW 1 then runs it.
                    qry = db.CreateQueryDef(strQueryName, SQL);
                    if (Exec_SW == 1)
                    {
                        qry.Execute(RecordsetOptionEnum.dbInconsistent);
                        bReturn = true;
                    }
                }
                else
                {
                    // When the query already exists, Exec_SW 1 runs the supplied SQL text directly
                    // rather than the stored query.
                    if (Exec_SW == 1)
                    {
                        // SQLを実行する。
                        db.ExecuteSQL(SQL);
                    }
                }
            }
            catch (Exception Err)
            {
                string strErr;
                strErr = Err.Message;

                MessageBox.Show(strErr, _MsgTytle,
                                 System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Warning);
                bReturn = false;
            }
            finally
            {
                db.Close();
                db = null;
            }

            return bReturn;
            #endregion
        }


        /// <summary>Backendに名前付きQueryが有るか調べる</summary>
        public bool Check_Query(string strQueryName)
        {
            #region コード
            DBEngine dbe = new DBEngine();
            Workspace wrk = dbe.Workspaces[0];
            Database db = wrk.OpenDatabase(_strPath0, oMissing, oMissing, oMissing);
            QueryDefs qrydfs;
            bool bReturn = false;

            try
            {
                qrydfs = db.QueryDefs;

                foreach (QueryDef qrywk in qrydfs)
                {
                    // Names are compared with ==, so the match is exact and case-sensitive.
                    if (qrywk.Name == strQueryName)
                    {
                        bReturn = true;
                        break;
                    }
                }
            }
            catch (Exception Err)
            {
                string strErr;
                strErr = Err.Message;
                MessageBox.Show(strErr, _MsgTytle,
                                 System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Warning);
                // An error also gives false, which leads Make_Query_ALL to try creating the query.
                bReturn = false;
            }
            finally
            {
                db.Close();
                db = null;
            }

            return bReturn;
            #endregion
        }

        /// <summary>複数のQueryが有るか調べる</summary>
        public bool Check_Query_ALL()
        {
            #region コード

            bool bRtn = false;

            // Stops at the first missing query and returns false; the result is true only when all
            // five names are found.
            for (int i = 0; i < _aryQuery_Name.Length; i++)
            {
                //'Queryが有るかどうかチェック
                bRtn = Check_Query(_aryQuery_Name[i]);

                if (bRtn == false)
                {
                    return false;
                }
            }

            return true;
            #endregion
        }

        /// <summary>複数のQueryを作る</summary>
        public bool Make_Query_ALL()
        {
            #region コード

            // Each flag becomes true when its query already exists or was created. The method
            // returns true only if all five flags are true.
            bool bRtn = false;
            bool bRtn1 = false;
            bool bRtn2 = false;
            bool bRtn3 = false;
            bool bRtn4 = false;

            #region Query名
            string strQueryName0 = _aryQuery_Name[0];
            string SQL0 = "";

            SQL0 = "";
            SQL0 += " SELECT t_品名マスター.品名, t_規格名マスター.規格名";
            SQL0 += " , t_品名マスター.Item_ID AS 品名コード, t_規格名マスター.Standerd_ID AS 規格コード";
            // Pairs every 品名 row with every 規格 row, since there is no join condition, and builds
            // 品名規格CD from two-digit codes. For example, Item_ID 3 and Standerd_ID 12 give '03' &
            // '12' = '0312', which CInt turns into 312.
            SQL0 += " , CInt(Format([品名コード],'00') & Format([規格コード],'00')) AS 品名規格CD";
            SQL0 += " , t_品名マスター.坪数";
            SQL0 += " FROM t_品名マスター, t_規格名マスター";
            SQL0 += " WHERE (((t_品名マスター.品名) Is Not Null) ";
            SQL0 += " AND ((t_規格名マスター.規格名) Is Not Null)) ";
            SQL0 += " ORDER BY t_品名マスター.Item_ID, t_規格名マスター.Standerd_ID;";


            string strQueryName1 = _aryQuery_Name[1];
            string SQL1 = "";

            SQL1 = "SELECT t_日報入力.ID";
            SQL1 += ", t_日報入力.日報_ID, t_日報入力.日付";
            SQL1 += ", t_日報入力.生産者コード, t_Initial.予備２ AS 生産者名";
            SQL1 += ", t_日報入力.品名コード, t_品名マスター.品名";
            SQL1 += ", t_日報入力.規格コード, t_規格名マスター.規格名, t_日報入力.入数";
            // 規格・入数 is text: 規格コード 5 and 入数 10 give '05' & '010' = '05010'.
            SQL1 += ", (Format([規格コード],'00') & Format([入数],'000')) AS 規格・入数";
            SQL1 += ", t_日報入力.数量, t_日報入力.箱ＮＯ, t_日報入力.備考, t_日報入力.混合NO";
            SQL1 += ", t_日報入力.金額, t_品名マスター.坪数";
            // With 入数 10, 数量 3 and 金額 50, 数量小計 is 30 and the next line's 金額小計 is 1500.
            SQL1 += ", ([入数])*([数量]) AS 数量小計";
            SQL1 += ", ([入数])*([数量])*([金額]) AS 金額小計";
            SQL1 += ", ([入数])*([数量])*([金額]) AS ETC";
            SQL1 += " FROM ((t_Initial";
            // The RIGHT JOIN keeps every t_日報入力 row even when its 生産者コード has no t_Initial row. The
            // master LEFT JOINs likewise leave 品名 and 規格名 null instead of dropping the row.
            SQL1 += " RIGHT JOIN t_日報入力 ON t_Initial.生産者CD = t_日報入力.生産者コード) ";
            SQL1 += " LEFT JOIN t_品名マスター ON t_日報入力.品名コード = t_品名マスター.Item_ID)";
            SQL1 += " LEFT JOIN t_規格名マスター ON t_日報入力.規格コード = t_規格名マスター.Standerd_ID";
            SQL1 += " ORDER BY t_日報入力.ID, t_日報入力.日報_ID, t_日報入力.日付, t_日報入力.生産者コード;";


            string strQueryName2 = _aryQuery_Name[2];
            string SQL2 = "";

            SQL2 = "SELECT q_日報入力.品名, q_日報入力.規格名";
            SQL2 += ", Sum(q_日報入力.数量小計) AS 本数";
            SQL2 += ", Sum(IIf(IsNull([金額小計]),0,[金額小計])) AS 集計金額";
            // The average price guards against a null or zero 本数: 本数 30 and 集計金額 1500 give 50. 坪本数
            // and 坪金額 check only for a null 坪数: 坪数 2 gives 15 and 750.
            SQL2 += ", IIf(IsNull([本数]) Or [本数]=0,0,CInt([集計金額]/[本数])) AS 平均単価";
            SQL2 += ", IIf(IsNull([坪数]),0,CInt([本数]/[坪数])) AS 坪本数";
            SQL2 += ", IIf(IsNull([坪数]),0,CInt([集計金額]/[坪数])) AS 坪金額";
            SQL2 += ", q_日報入力.坪数, q_日報入力.品名コード, q_日報入力.規格コード";
            SQL2 += ", CInt(Format([品名コード],'00') & Format([規格コード],'00')) AS 品名規格CD";
            SQL2 += ", Month([日付]) AS 対象月";
            SQL2 += " FROM q_日報入力";
            // The ? is a positional parameter, the month number to total. SQL3 instead takes a
            // start date and an end date.
            SQL2 += " WHERE (((Month([日付]))=?))";
            SQL2 += " GROUP BY q_日報入力.品名, q_日報入力.規格名, q_日報入力.坪数";
            SQL2 += ", q_日報入力.品名コード, q_日報入力.規格コード, Month([日付])";
            SQL2 += " ORDER BY q_日報入力.品名コード, q_日報入力.規格コード;";


            string strQueryName3 = _aryQuery_Name[3];
            string SQL3 = "";

            SQL3 = "SELECT q_日報入力.品名, q_日報入力.規格名";
            SQL3 += ", Sum(q_日報入力.数量小計) AS 本数";
            SQL3 += ", Sum(IIf(IsNull([金額小計]),0,[金額小計])) AS 集計金額";
            SQL3 += ", IIf(IsNull([本数]) Or [本数]=0,0,CInt([集計金額]/[本数])) AS 平均単価";
            SQL3 += ", IIf(IsNull([坪数]),0,CInt([本数]/[坪数])) AS 坪本数";
            SQL3 += ", IIf(IsNull([坪数]),0,CInt([集計金額]/[坪数])) AS 坪金額";
            SQL3 += ", q_日報入力.坪数, q_日報入力.品名コード, q_日報入力.規格コード";
            SQL3 += ", CInt(Format([品名コード],'00') & Format([規格コード],'00')) AS 品名規格CD";
            SQL3 += " FROM q_日報入力";
            SQL3 += " WHERE (((q_日報入力.日付)>=? ";
            SQL3 += " And (q_日報入力.日付)<=?))";
            SQL3 += " GROUP BY q_日報入力.品名, q_日報入力.規格名, q_日報入力.坪数";
            SQL3 += ", q_日報入力.品名コード, q_日報入力.規格コード";
            SQL3 += " ORDER BY q_日報入力.品名コード, q_日報入力.規格コード;";


            string strQueryName4 = _aryQuery_Name[4];
            string SQL4 = "";

            SQL4 = "SELECT q_品名・規格CD.品名, q_品名・規格CD.規格名, q_品名・規格CD.坪数";
            SQL4 += ", q_日報入力_月報１.本数, q_日報入力_月報１.集計金額 AS 金額";
            SQL4 += ", q_日報入力_月報１.平均単価, q_日報入力_月報１.坪本数, q_日報入力_月報１.坪金額";
            SQL4 += ", q_日報入力_月報２.本数 AS 累計・本数, q_日報入力_月報２.集計金額 AS 累計・金額";
            SQL4 += ", q_日報入力_月報２.平均単価 AS 累計・平均単価, q_日報入力_月報２.坪本数 AS 累計・坪本数";
            SQL4 += ", q_日報入力_月報２.坪金額 AS 累計・坪金額";
            SQL4 += " FROM (q_品名・規格CD";
            // Starting from q_品名・規格CD keeps every 品名×規格 pair, and pairs with no entries get null
            // month and cumulative columns. Both joins use 品名規格CD, which SQL0, SQL2 and SQL3 build
            // the same way.
            SQL4 += " LEFT JOIN q_日報入力_月報１ ON q_品名・規格CD.品名規格CD = q_日報入力_月報１.品名規格CD)";
            SQL4 += " LEFT JOIN q_日報入力_月報２ ON q_品名・規格CD.品名規格CD = q_日報入力_月報２.品名規格CD";
            SQL4 += " ORDER BY q_品名・規格CD.品名コード, q_品名・規格CD.規格コード;";
            #endregion

            //'Queryが無ければ作る。
            bRtn = Check_Query(strQueryName0);
            // Existing queries are kept as they are. Only missing names are created, in array
            // order, so each query exists before the queries that read it.
            if (bRtn == false)
            {
                bRtn = Make_Query(strQueryName0, SQL0);
            }

            bRtn1 = Check_Query(strQueryName1);
            if (bRtn1 == false)
            {
                bRtn1 = Make_Query(strQueryName1, SQL1);
            }

            bRtn2 = Check_Query(strQueryName2);
            if (bRtn2 == false)
            {
                bRtn2 = Make_Query(strQueryName2, SQL2);
            }

            bRtn3 = Check_Query(strQueryName3);
            if (bRtn3 == false)
            {
                bRtn3 = Make_Query(strQueryName3, SQL3);
            }

            bRtn4 = Check_Query(strQueryName4);
            if (bRtn4 == false)
            {
                bRtn4 = Make_Query(strQueryName4, SQL4);
            }

            if (bRtn && bRtn1 && bRtn2 && bRtn3 && bRtn4)
            {
                return true;
            }
            return false;

            #endregion
        }

        #endregion


    }
}
