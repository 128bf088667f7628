/*
 * Reads and writes old-format Excel workbooks in two ways. OLE DB statements through the Jet
 * provider treat a workbook as a database and each sheet as a table. Excel COM automation copies a
 * sheet from one workbook into another. ConnectExcelData must run before CreateSheet, CheckSheet
 * or CopySheet, because they open and close the shared connection it configures. Failures are
 * shown to the user in a warning message box rather than thrown, and the int-returning methods
 * also report them as -1.
 */
using System;
using System.IO;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Diagnostics;

using xlApp = Microsoft.Office.Interop.Excel.Application;

namespace ExcelOperate
{
    internal class cls_Excel
    {
        //接続取得
        OleDbConnection _dbConnect;
        string _DB_FOLDER = "";

        public cls_Excel()
        {

        }
        public cls_Excel(string Arg_Folder)
        {
            _DB_FOLDER = Arg_Folder;	//指定したフォルダのExcelへ追記する場合に使用
            // Creates the folder when it is missing; Directory.CreateDirectory also creates any
            // missing parent folders along the path.
            if (!Check_Folder(Arg_Folder)) Make_Folder(Arg_Folder);
        }

        /// <summary>
        /// フォルダを生成する
        /// </summary>
        private System.IO.DirectoryInfo Make_Folder(string Arg_Folder)
        {
            System.IO.DirectoryInfo di = System.IO.Directory.CreateDirectory(Arg_Folder);
            return di;
        }
        /// <summary>
        /// フォルダの存在チェック
        /// </summary>
        private bool Check_Folder(string Arg_Folder)
        {
            bool tmpWrk = System.IO.Directory.Exists(Arg_Folder);
            return tmpWrk;
        }
        /// <summary>
        /// Excel(csv)Dataを接続する
        /// </summary>
        public void ConnectExcelData(string Excel_Data_Name)
        {
            //Excelファイルへの接続

            _dbConnect = new OleDbConnection();
            // Only configures the connection without opening it. Each later statement opens and
            // closes it around a single command. Jet 4.0 with Excel 8.0 targets .xls workbooks.
            _dbConnect.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;"
                + "Data Source=" + Excel_Data_Name + ";Extended Properties=Excel 8.0";
        }

        /// <summary>
        /// ExcelのSheetを作成する
        /// </summary>
        public void CreateSheet(string Sheet_Name, string[] Column_Names)
        {
            //カラムを作る
            string Columns = "";
            // Builds the column list, declaring every column as TEXT and putting a separator only
            // between entries: {"Name","Age"} gives "Name TEXT, Age TEXT". Names are inserted
            // unquoted, so a caller must bracket any name containing spaces.
            for (int i = 0; i < Column_Names.Length; i++)
            {
                Columns += (Column_Names[i]);
                if (i + 1 == Column_Names.Length)
                {
                    Columns += " TEXT";
                }
                else
                {
                    Columns += " TEXT, ";
                }
            }
            //Sheetを作る
            try
            {
                _dbConnect.Open();
                // Through the Jet Excel provider, CREATE TABLE adds a worksheet whose first row
                // holds the column names.
                OleDbCommand oleCmd = new OleDbCommand("CREATE TABLE " + Sheet_Name + "(" + Columns + ")", _dbConnect);
                oleCmd.ExecuteNonQuery();
                _dbConnect.Close();
            }
            catch (Exception e)
            {
                // Closes in the catch too, so a failed Open or command does not leave the shared
                // connection open for the next call.
                _dbConnect.Close();
                MessageBox.Show(e.Message, "失敗", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 指定のファイルを開く
        /// </summary>
        public void OpenExcel(string Arg_strFPath)
        {
            Process proExe = null;
            try
            {
                //１．開く
                proExe = System.Diagnostics.Process.Start(Arg_strFPath);
                // Process.Start opens the file with its associated program and can return null
                // when no new process is started. Close frees only the Process handle; the opened
                // program keeps running.
                if (proExe != null) proExe.Close();
            }
            catch (Exception e)
            {
                string msg = e.Message;
                MessageBox.Show(msg, "ファイルOpen-Err", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (proExe != null) proExe.Close();
            }
        }
        /// <summary>
        /// Sheetが存在するかチェックする
        /// </summary>
        /// <param name="Arg_SheetName">本プログラムではxlsの名称</param>
        /// <returns>戻る数は０以上で成功</returns>
        public int CheckSheet(string Arg_SheetName)
        {
            //SELECT文でテーブル（＝Sheet)を存在を調べる
            string SQL = "SELECT * FROM " + Arg_SheetName;
            int Rtn_cd = 0;
            //SQL文を実行する
            Rtn_cd = ExeExcel(SQL);
            return Rtn_cd;
        }
        /// <summary>
        /// Sheetをコピーする
        /// </summary>
        /// <param name="Arg_SrcBookPath">古いSheetPath</param>
        /// <param name="Arg_SrcSheetName">Excel内のSheetName</param>
        /// <param name="Arg_DistSheetName">新しいSheetName</param>
        /// <returns>1=成功</returns>
        public int CopySheet(string Arg_SrcBookPath, string Arg_SrcSheetName, string Arg_DistSheetName)
        {
            // An empty destination name falls back to "Copy1".
            if (Arg_DistSheetName == "")
                Arg_DistSheetName = "Copy1"; //新しく作成するSheet名

            //先にSheetNameの値に[]が発見された場合には、けずっておく
            Arg_SrcSheetName = Arg_SrcSheetName.Replace("[", "");
            Arg_SrcSheetName = Arg_SrcSheetName.Replace("]", "");

            Arg_DistSheetName = Arg_DistSheetName.Replace("[", "");
            Arg_DistSheetName = Arg_DistSheetName.Replace("]", "");

            // Removes ".xls" and the statement appends it again, so both "C:\data\book.xls" and
            // "C:\data\book" end up as "C:\data\book.xls".
            Arg_SrcBookPath = Arg_SrcBookPath.Replace(".xls", "");
            // SELECT INTO with an external database clause copies the source sheet's rows into a
            // new sheet of the named workbook. The source sheet is read through the current
            // connection. With the values above and "Copy1" the statement is "SELECT * INTO [Excel
            // 8.0;Database=C:\data\book.xls].[Copy1] FROM [Sheet1$]".
            string SQL = "SELECT * INTO " +
                        "[Excel 8.0;Database=" + Arg_SrcBookPath + ".xls]." +
                        "[" + Arg_DistSheetName + "]" +
                        " FROM [" + Arg_SrcSheetName + "]";
            int Rtn_cd = 0;
            //SQL文を実行する
            Rtn_cd = ExeExcel(SQL);
            return Rtn_cd;
        }

        /// <summary>
        /// ExceのDLLの存在確認
        /// </summary>
        /// <returns>true:存在 / false:存在しない</returns>
        public bool Check_ExcelDLL()
        {
            // Passing 0 performs the check without showing any message.
            bool funcStatus = Check_ExcelDLL(0);
            return funcStatus;
        }
        /// <summary>
        /// ExceのDLLの存在確認
        /// </summary>
        /// <param name="Arg_SW">1:メッセージ表示</param>
        /// <returns true="ExcelDLLの存在あり">true / false:存在しない</returns>
        public bool Check_ExcelDLL(int Arg_SW)
        {
            bool ret = false;
            string str = "Excelはインストール";

            // Looks up the Excel.Application ProgID; a non-null Type means the Excel COM server is
            // registered on this machine.
            if (Type.GetTypeFromProgID("Excel.Application") != null)
            {
                str = str + "されています。 {0}";
                // The {0} placeholder is filled with the Type found by the lookup.
                if (Arg_SW == 1) MessageBox.Show(String.Format(str, Type.GetTypeFromProgID("Excel.Application")));
                ret = true;
            }
            else
            {
                str = str + "されていません。";
                if (Arg_SW == 1) MessageBox.Show(str);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 指定したBookのSheetをExcelのdllを使用してコピーします。
        /// </summary>
        /// <param name="Arg_SrcBookPath">古いExcelフルパス</param>
        /// <param name="Arg_SrcSheetName">シート名</param>
        /// <param name="strDistBookPath">新しいExcelフルパス</param>
        /// <param name="Arg_DistSheetName">新しいシート名</param>
        /// <returns>1:成功 / -1:失敗</returns>
        public int CopySheet2(string Arg_SrcBookPath, string Arg_SrcSheetName, string strDistBookPath, string Arg_DistSheetName)
        {
            int Rtn_cd = 0;
            xlApp xlApp        = null;
            Microsoft.Office.Interop.Excel.Workbook books   = null;
            Microsoft.Office.Interop.Excel.Workbook distBook = null;
            try
            {
                // Starts a separate Excel instance for this call. Turning off alerts suppresses
                // prompts such as the confirmation that Delete would otherwise show.
                xlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                xlApp.DisplayAlerts = false;
                books = xlApp.Workbooks.Open(Arg_SrcBookPath, Type.Missing, Type.Missing,
                                            Type.Missing, Type.Missing, Type.Missing,
                                            Type.Missing, Type.Missing, Type.Missing,
                                            Type.Missing, Type.Missing, Type.Missing,
                                            Type.Missing, Type.Missing, Type.Missing);
                distBook = xlApp.Workbooks.Open(strDistBookPath, Type.Missing, Type.Missing,
                                                Type.Missing, Type.Missing, Type.Missing,
                                                Type.Missing, Type.Missing, Type.Missing,
                                                Type.Missing, Type.Missing, Type.Missing,
                                                Type.Missing, Type.Missing, Type.Missing);

                //コピー元シートを指定
                Microsoft.Office.Interop.Excel.Worksheet worksheet1 = (Microsoft.Office.Interop.Excel.Worksheet)books.Worksheets[Arg_SrcSheetName];
                //１．消したいシートを探す
                //２．消したいシートを消す(カラの)
                for (int j = 1; j <= (distBook.Worksheets.Count); j++)  //コピー先の同名シートを削除
                {
                    // Worksheet indexes are 1-based. Only the first sheet with the destination
                    // name is deleted, so the rename after the copy does not collide with an
                    // existing sheet.
                    if (Arg_DistSheetName == ((Microsoft.Office.Interop.Excel.Worksheet)distBook.Worksheets[j]).Name)
                    {
                        ((Microsoft.Office.Interop.Excel.Worksheet)distBook.Worksheets[j]).Delete();
                        break;
                    }
                }
                //３．コピー実施
                worksheet1.Copy((Microsoft.Office.Interop.Excel.Worksheet)distBook.ActiveSheet, Type.Missing);

                //４．Sheet名を変更
                ((Microsoft.Office.Interop.Excel.Worksheet)distBook.ActiveSheet).Name = Arg_DistSheetName;

                // Copy with a Before argument inserts the copy ahead of the active sheet and makes
                // it active. That is why the rename through ActiveSheet reaches the new sheet. The
                // book is saved only after both steps succeed.
                distBook.Save();
                Rtn_cd = 1;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                MessageBox.Show(msg, "[cls_Excel]エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Rtn_cd = -1;
            }
            finally
            {
                // Both workbooks are closed without saving; on success the destination has already
                // been saved. Excel is then quit, whether or not the copy succeeded.
                if (books != null) books.Close(false, Type.Missing, Type.Missing);
                if (distBook != null) distBook.Close(false, Type.Missing, Type.Missing);
                if (xlApp != null) xlApp.Quit();
            }
            return Rtn_cd;
        }
        /// <summary>
        /// SQL文を実行する
        /// </summary>
        /// <param name="Arg_SQL">SQL文</param>
        /// <returns>戻る数は１以上で成功</returns>
        private int ExeExcel(string Arg_SQL)
        {
            // Returns 1 when the statement runs and -1 on any exception; the row count from
            // ExecuteNonQuery is discarded.
            int Rtn_cd = 0;
            try
            {
                _dbConnect.Open();
                OleDbCommand oleCmd = new OleDbCommand(Arg_SQL, _dbConnect);
                oleCmd.ExecuteNonQuery();
                _dbConnect.Close();
                Rtn_cd = 1;
            }
            catch (Exception e)
            {
                _dbConnect.Close();
                MessageBox.Show(e.Message, "失敗", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Rtn_cd = -1;
            }
            return Rtn_cd;
        }
    }
}
