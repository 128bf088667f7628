/*
 * Shows daily entry records in a grid and deletes them, either row by row or for a whole date
 * range. Every load runs a SELECT through an OleDbDataAdapter on the connection borrowed from
 * cls_Db_Com, and the adapter is kept so that later reloads repeat the last query, including any
 * date filter. Row deletes take IDs from the first column of the selected rows and issue one
 * DELETE per ID against t_日報入力, while range deletes go through cls_AccDbAdo; both end by reloading
 * the grid. UpdateDB_日報入力 turns each changed row into an INSERT, UPDATE or DELETE chosen by its
 * row state.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Collections;
using System.Data.OleDb;

namespace flower_assist_05
{
    public partial class Frm_DataList : Form
    {

        private const string _strNULL = "null";


        /// <summary>
        /// The date filter appends its WHERE clause straight onto this text, so the text must not
        /// carry its own WHERE or ORDER BY.
        /// </summary>
        private const string _baseSQL = "SELECT * FROM q_日報入力";

        private string _MsgTytle = "伝票入力";
        private string _MsgTytle_Err = "伝票入力・エラーメッセージ";
        /// <summary>
        /// Column name that the UPDATE built by UpdateDB_日報入力 sets to null; the INSERT column list
        /// leaves it out.
        /// </summary>
        private string _c_ITEM_ADD = "市場コード";


        private DataGridView dataGridView1;
        /// <summary>
        /// DispDB clears and refills this set, while Db_Disp2 replaces it with a new set before
        /// filling.
        /// </summary>
        private DataSet _dtSet = new DataSet();

        private Button button2;
        private Button button3;
        private Button button1;
        private Button button00;
        private Button btn_Ret;
        private Label lbl_cal1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private Label lbl_cal2;
        private DateTimePicker dateTimePicker1;
        private DateTimePicker dateTimePicker2;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 行削除ToolStripMenuItem;
        private Button btn_DbDell;
        private Button btn_DbFilter;

        private cls_Db_Com _db;
        /// <summary>
        /// Connection owned by _db; the delete and update code open and close it around each
        /// command, and Fill opens and closes it when it is found closed.
        /// </summary>
        private System.Data.OleDb.OleDbConnection _OleConn;
        /// <summary>
        /// Adapter of the most recent SELECT, which Db_Disp2 refills from so that a reload after a
        /// delete keeps the current filter.
        /// </summary>
        private OleDbDataAdapter _OleDA;


        /// <summary>
        /// A value of 1 plays the system beep after a successful delete.
        /// </summary>
        private int _SOUND_DEL = 1;


        /// <summary>
        /// The INSERT in UpdateDB_日報入力 takes _ID_MAX + 1 as the new ID; UpdateDB_日報入力 reads the
        /// largest stored ID first and counts up after each insert.
        /// </summary>
        private int _ID_MAX = 0;
        /// <summary>
        /// Gaps between the form size and the grid size, measured once. For example, a form 850
        /// wide with the 808-wide grid keeps a margin of 42, so widening the form to 1000 makes the
        /// grid 958 wide.
        /// </summary>
        private int _iniMargin_Width;
        private int _iniMargin_Height;
        /// <summary>
        /// Written into 日付 for every row that UpdateDB_日報入力 saves, in place of the row's own value.
        /// </summary>
        private DateTime _dateFilter;


        /// <summary>
        /// 日付フィルター
        /// </summary>
        /// <param name="Arg_date"></param>
        public void set_dateFilter(DateTime Arg_date)
        {
            _dateFilter = Arg_date;
        }
        public DateTime get_dateFilter()
        {
            return _dateFilter;
        }



        public Frm_DataList()
        {
            this.InitializeComponent();

            // One cls_Db_Com serves the form for its whole life, and an exception from its
            // constructor propagates out of this constructor.
            _db = new cls_Db_Com();
            _OleConn = _db._OleConn;


            _iniMargin_Width = this.Size.Width - dataGridView1.Width;
            _iniMargin_Height = this.Size.Height - dataGridView1.Height;


        }

        private void Frm_DataList_Load(object sender, EventArgs e)
        {
            // These buttons have empty click handlers, so they are hidden before the first load.
            button00.Visible = false; 
            button1.Visible = false;
            button2.Visible = false;
            button3.Visible = false;

            // MonoのグリッドはCellContextMenuStripNeededを起こさず、行ヘッダーのクリックで現在行も移さないので、.NETと同じに動かす
            dataGridView1.ContextMenuStrip = contextMenuStrip1;     // 行ヘッダーの右クリックだけでメニューを出す
            contextMenuStrip1.Opening += (s, ev) => ev.Cancel = dataGridView1.HitTest(dataGridView1.PointToClient(Cursor.Position).X, dataGridView1.PointToClient(Cursor.Position).Y).Type != DataGridViewHitTestType.RowHeader;
            dataGridView1.MouseClick += (s, ev) =>
            {
                DataGridView.HitTestInfo hit = dataGridView1.HitTest(ev.X, ev.Y);
                if (hit.Type != DataGridViewHitTestType.RowHeader || dataGridView1.Rows[hit.RowIndex].IsNewRow) return;
                ArrayList aryRow = new ArrayList(dataGridView1.SelectedRows);     // 選択行はそのまま残す
                dataGridView1.CurrentCell = dataGridView1[1, hit.RowIndex];
                foreach (DataGridViewRow row in aryRow) row.Selected = true;
            };

            DispDB(_baseSQL);
        }

        private void DispDB(string SQL)
        {
            // Each call replaces _OleDA, which makes this SQL the query that later reloads repeat.
            _OleDA = new OleDbDataAdapter(SQL, _OleConn);
            _dtSet = new DataSet();   // 新しい表につなぐ(Monoのグリッドは同じ表の詰め直しを表示しない)
            _dtSet.Clear();

            // Clearing the columns as well as the rows stops columns from an earlier query staying
            // in the table when the new query returns a different set.
            if (_dtSet.Tables.Count > 0) _dtSet.Tables[0].Columns.Clear();

            _OleDA.Fill(_dtSet);
            dataGridView1.DataSource = _dtSet.Tables[0];
            dataGridView1.Update(); 
        }


        private void Frm_DataList_Resize(object sender, EventArgs e)
        {
            dataGridView1.Height = this.Size.Height-_iniMargin_Height;
            dataGridView1.Width = this.Size.Width-_iniMargin_Width;

            return;
        }

        /// <summary>
        /// Returns true only when the start picker is not after the end picker and the user clicks
        /// OK; the prompt shows both dates.
        /// </summary>
        private bool Check_Confirm_DELL()
        {
            string strMsg = "";

            if (dateTimePicker1.Value <= dateTimePicker2.Value)
            {
                strMsg = "【削除条件】 ";
                strMsg = strMsg + dateTimePicker1.Value.ToString("yyyy/MM/dd") + "～";
                strMsg = strMsg + dateTimePicker2.Value.ToString("yyyy/MM/dd");
                strMsg = strMsg + "\r\n";
            }
            else
            {
                MessageBox.Show(strMsg + "「開始日」＞「終了日」になってます。", "【日付・条件エラー】");
                return false;
            }


            DialogResult result = MessageBox.Show(strMsg + "本当に削除しますか？", "確認", MessageBoxButtons.OKCancel);


            if (result == DialogResult.Cancel)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// SW 1 phrases the prompt as an add and SW 2 as a delete; any other value leaves the verb
        /// empty.
        /// </summary>
        private bool Check_Confirm(int SW)
        {
            string strMsg = "";
            string strMsg_add = "追加";
            string strMsg_del = "削除";
            string strMsg2 = "";

            if (SW == 1)
            {
                strMsg2 = strMsg_add;
            }

            if (SW == 2)
            {
                strMsg2 = strMsg_del;
            }

            // Count - 2 treats the last row as the new-row placeholder. With one data row, Count
            // is 2 and lRow is 0, which passes; an empty grid gives Count 1 and lRow -1, which
            // shows an error.
            int lRow = dataGridView1.Rows.Count - 2;
            if (lRow < 0)  //0=可能性あり...
            {
                MsgBox2Err(strMsg2 + "出来ません！ Err=dataGridView1.Rows.Count");
                return false;
            }



            if (SW == 2)
            {
                // Selecting the current row ensures that SelectedRows, which DeleteRow_DataGrid
                // reads, holds at least that row.
                if (dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Selected == false)
                {
                    dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Selected = true;
                }

                if (dataGridView1.SelectedRows.Count > 1)
                {
                    strMsg2 = "複数行を" + strMsg2;
                }
                else
                {
                    // For a single row, the prompt quotes the first-column ID of the current row.
                    int iRow = dataGridView1.CurrentCell.RowIndex;
                    strMsg = Convert.ToString(dataGridView1[0, iRow].Value);     // 新しい行はIDが無い
                    strMsg = "　ID=【" + strMsg + "】を ";
                    strMsg2 = strMsg + strMsg2;
                }
            }


            DialogResult result = MessageBox.Show("本当に" + strMsg2 + "しますか？", "確認", MessageBoxButtons.OKCancel);


            if (result == DialogResult.Cancel)
            {
                return false;
            }

            return true;
        }


        private void Db_Disp2()
        {
            // A fresh DataSet means the old bound table is not refilled in place; a new table is
            // bound instead.
            if (dataGridView1.DataSource != null) this.BindingContext[dataGridView1.DataSource].CancelCurrentEdit();   // Monoが新しい行の位置で足した空行を取り消す
            _dtSet      = new DataSet();  //ここを初期化しないと上書きされる。
            _dtSet.Clear();

            if (_dtSet.Tables.Count > 0) _dtSet.Tables[0].Columns.Clear();

            _OleDA.Fill(_dtSet);
            dataGridView1.DataSource = _dtSet.Tables[0];
        }





        /// <summary>
        /// Reloads with the last query, then scrolls to the last data row and moves the current
        /// cell to its second column; any exception from these steps is shown as a warning rather
        /// than thrown.
        /// </summary>
        private void ReDispDataGrid()
        {
            try
            {

                Db_Disp2();  //初期化してからＤＢ表示


                int iRow;
                iRow = 0;

                // With 5 data rows, Count is 6 and iRow is 4; with no data rows, iRow stays 0,
                // which is the placeholder row.
                if (dataGridView1.Rows.Count > 1)
                    iRow = dataGridView1.Rows.Count - 2;  //最終行は新規追加行だから

                dataGridView1.FirstDisplayedScrollingRowIndex = iRow;
                dataGridView1.Focus();
                dataGridView1.CurrentCell = dataGridView1[1, iRow];
                this.BindingContext[dataGridView1.DataSource].CancelCurrentEdit();   // Monoが新しい行の位置で足した空行を取り消す
                foreach (DataRow dr in _dtSet.Tables[0].Select("", "", DataViewRowState.Added)) dr.Delete();

                return;
            }
            catch (Exception e)
            {
                string strMsg = "" + e.Message;

                MessageBox.Show(strMsg, _MsgTytle_Err, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


      
        /// <summary>
        /// 行削除
        /// </summary>
        private void DeleteRow_DataGrid()
        {
            if (Check_Confirm(2) == false) return;

            ArrayList aryList = new ArrayList();
            object dataValue;

            foreach (DataGridViewRow row in dataGridView1.SelectedRows)
            {
                dataValue = dataGridView1.Rows[row.Index].Cells[0].Value;

                // Null or empty first cells, such as the placeholder row's, are skipped, and every
                // other value goes through int.Parse.
                if (dataValue != null)
                {
                    if (dataValue.ToString() != "")
                    {
                        int id = int.Parse(dataValue.ToString());
                        aryList.Add(id);
                    }
                }
            }


            // The grid reloads even when no ID was collected.
            if (aryList.Count > 0)
            {
                this.DeleteDB(aryList);
            }





            ReDispDataGrid();  //DataGridView再表示

            return;
        }




        //ＤＢ削除
        private void DeleteDB(System.Collections.ArrayList aryList)
        {
            string strSQL = "";
            string strID = "ID";
            string strTBL = "t_日報入力";
            bool bret = false;
            int kensu = 0;

            // One command is reused for every ID, and the connection opens and closes around each
            // DELETE. A failure shows an error, and the loop moves on to the next ID.
            OleDbCommand objCmd = _OleConn.CreateCommand();

            //削除は繰り返し
            for (int i = 0; i < aryList.Count; ++i)
            {
                strSQL = "";
                strSQL = "DELETE FROM " + strTBL + " WHERE ";
                strSQL = strSQL + strID + "= " + aryList[i];

                try
                {
                    objCmd.CommandText = strSQL;
                    _OleConn.Open();
                    objCmd.ExecuteNonQuery();
                    bret = true;
                    ++kensu;

                }
                catch (Exception e)
                {
                    MsgBox2Err("削除実行エラー Err=" + e.Message);
                    bret = false;
                }
                finally
                {
                    _OleConn.Close();
                }


            }  // end of for




            // bret holds only the outcome of the last DELETE, and the status text reports how many
            // IDs were deleted.
            if( bret == true )
            {
                string strMsg = "DB削除しました。削除数=" + kensu.ToString();
                toolStripStatusLabel1.Text = "【" + strMsg + "】";

                if(_SOUND_DEL==1) System.Media.SystemSounds.Beep.Play();
                return;
            }


        }

        //DB保存
        private void UpdateDB_日報入力()
        {
            string strSQL = "";
            string strVal = "";
            string strVal2 = "";
            string strMsg = "";

            int iVal = -1;
            int kensu = 0;

            string strID = "ID";
            string strTBL = "t_日報入力";
            bool bret = false;

            try
            {

                OleDbCommand objCmd = _OleConn.CreateCommand();
                // Walks the rows of the bound table. strVal collects the SET list for UPDATE and
                // strVal2 the VALUES list for INSERT, in the same order as the INSERT column list.
                DataTable dt = (DataTable)dataGridView1.DataSource;

                // New rows take IDs from one above the largest ID stored.
                DataTable dtMax = new DataTable();
                new OleDbDataAdapter("SELECT MAX(" + strID + ") FROM " + strTBL, _OleConn).Fill(dtMax);
                _ID_MAX = (dtMax.Rows[0][0] == DBNull.Value) ? 0 : Convert.ToInt32(dtMax.Rows[0][0]);

                foreach (DataRow dr in dt.Rows)
                {
                    // A stored row without an ID is skipped; new rows have none until they are inserted.
                    if (dr.RowState != DataRowState.Added && dr.RowState != DataRowState.Deleted && dr[0].GetType().Name == "DBNull")
                    {
                        continue;
                    }

                    // A deleted row's values can no longer be read, and its DELETE needs none.
                    if (dr.RowState != DataRowState.Deleted)
                    {
                        //ExecuteNonQueryを使ってsql文を実行。
                        strTBL = "t_日報入力";
                        strVal = "";
                        strVal2 = "" + (_ID_MAX + 1);

                        // 日付 comes from _dateFilter and 生産者コード from _db._n生産者CD, not from the row.
                        strVal = strVal + "日付=#" + _dateFilter.ToShortDateString() + "#";
                        strVal2 = strVal2 +", #" + _dateFilter.ToShortDateString() + "#";

                        strVal = strVal + ", 生産者コード=" + _db._n生産者CD;
                        strVal2 = strVal2 + ", " + _db._n生産者CD;

                        strVal = strVal + ", 品名コード=" + utils.cls_Etc2.Check_SQLNull(dr["品名コード"]);
                        strVal2 = strVal2 + ", " + utils.cls_Etc2.Check_SQLNull(dr["品名コード"]);

                        strVal = strVal + ", 規格コード=" + utils.cls_Etc2.Check_SQLNull(dr["規格コード"]);
                        strVal2 = strVal2 + ", " + utils.cls_Etc2.Check_SQLNull(dr["規格コード"]);

                        strVal = strVal + ", 入数=" + utils.cls_Etc2.Check_SQLNull(dr["入数"]);
                        strVal2 = strVal2 + ", " + utils.cls_Etc2.Check_SQLNull(dr["入数"]);

                        strVal = strVal + ", 数量=" + utils.cls_Etc2.Check_SQLNull(dr["数量"]);
                        strVal2 = strVal2 + ", " + utils.cls_Etc2.Check_SQLNull(dr["数量"]);

                        strVal = strVal + ", 箱ＮＯ=" + utils.cls_Etc2.Check_SQLNull(dr["箱ＮＯ"]);
                        strVal2 = strVal2 + ", " + utils.cls_Etc2.Check_SQLNull(dr["箱ＮＯ"]);

                        strVal = strVal + ", " + _c_ITEM_ADD + "=null";

                        strVal = strVal + ", 混合ＮＯ=" + utils.cls_Etc2.Check_SQLNull(dr["混合ＮＯ"]);
                        strVal2 = strVal2 + ", " + utils.cls_Etc2.Check_SQLNull(dr["混合ＮＯ"]);

                        strVal = strVal + ", 金額=" + utils.cls_Etc2.Check_SQLNull(dr["金額"]);
                        strVal2 = strVal2 + ", " + utils.cls_Etc2.Check_SQLNull(dr["金額"]);



                        // 備考 goes only into the UPDATE SET list, and only when _db._b備考使用 is true.
                        if (_db._b備考使用)
                        {
                            strVal = strVal + ", 備考=" + utils.cls_Etc2.Check_SQLNull2(dr["備考"]);
                        }
                    }




                    // With iVal at -1, the row state alone picks the statement: Added gives an
                    // INSERT, Deleted a DELETE and Modified an UPDATE.
                    if (dr.RowState == DataRowState.Added || iVal == 0)
                    {
                        //[insert]
                        strSQL = "INSERT INTO " + strTBL;
                        strSQL = strSQL + " (" + strID + ", 日付, 生産者コード, 品名コード, 規格コード, 入数, 数量";
                        strSQL = strSQL + ", 箱ＮＯ, 混合ＮＯ, 金額 )"; strSQL = strSQL + " VALUES ( ";
                        strSQL = strSQL + strVal2 + ")";
                    }
                    else if (dr.RowState == DataRowState.Deleted || iVal == 1)
                    {
                        //[delete]
                        strSQL = "DELETE FROM " + strTBL + " WHERE ";
                        // The Original version of ID makes the WHERE match the stored row even if
                        // the ID was edited in the grid.
                        strSQL = strSQL + strID + "= " + dr[strID, DataRowVersion.Original];
                    }
                    else if (dr.RowState == DataRowState.Modified || iVal == 2)
                    {
                        //[update]
                        strSQL = "UPDATE " + strTBL + " SET ";
                        strSQL = strSQL + strVal;
                        strSQL = strSQL + " WHERE ";
                        strSQL = strSQL + strID + "= " + dr[strID, DataRowVersion.Original];
                    }


                    //[実行]
                    if (dr.RowState != DataRowState.Unchanged)
                    {
                        try
                        {
                            objCmd.CommandText = strSQL;
                            _OleConn.Open();
                            objCmd.ExecuteNonQuery();
                            bret = true;
                            ++kensu;
                            if (dr.RowState == DataRowState.Added) ++_ID_MAX;
                        }
                        catch (Exception e)
                        {
                            MsgBox2Err("更新実行エラー Err=" + e.Message);
                            bret = false;
                        }
                        finally
                        {
                            _OleConn.Close();
                        }
                    }

                }  //end of foreach



                if (bret == true)
                {
                    strMsg = "DB更新しました。更新数=" + kensu.ToString();
                    toolStripStatusLabel1.Text = "【"+strMsg+"】";
                }

            }
            catch (Exception e)
            {
                MsgBox2Err("DB更新_Err=" + e.Message);
            }
        }




        public void MsgBox2(string strMsg)
        {
            // Clears the status line before the message is shown.
            toolStripStatusLabel1.Text = "";
            MessageBox.Show(strMsg, _MsgTytle);
        }


        public void MsgBox2Err(string strMsg)
        {
            MessageBox.Show(strMsg, _MsgTytle_Err, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }



        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        private void button3_Click(object sender, EventArgs e)
        {
        }

        //戻る
        private void btn_Ret_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dataGridView1_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            // Gives the menu only on the row header cell of a real row, so a right-click on data
            // cells or column headers shows nothing.
            if (e.RowIndex >= 0 && e.ColumnIndex == -1)
            {
                e.ContextMenuStrip = contextMenuStrip1;
            }
        }

        private void 行削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteRow_DataGrid();
        }

        private void btn_DbDell_Click(object sender, EventArgs e)
        {
            string strWhere = "";
            // The range includes both ends and is written as Access #date# literals in yyyy/MM/dd
            // form.
            strWhere = "[日付]>=#" + dateTimePicker1.Value.ToString("yyyy/MM/dd") + "#";
            strWhere = strWhere + " AND [日付]<=#" + dateTimePicker2.Value.ToString("yyyy/MM/dd") + "#";


            // The condition is built first but is used only after the user confirms a valid range.
            if (Check_Confirm_DELL() == false) return;

            string strTable = "t_日報入力";
            cls_AccDbAdo cls_Acc = new cls_AccDbAdo();
            // Deletes through cls_AccDbAdo rather than through the form's own connection.
            bool bret = cls_Acc.Delete_DataALL(strTable, strWhere);

            if (bret == true)
            {
                toolStripStatusLabel1.Text = "「日報データ」を削除しました。";
                if (_SOUND_DEL == 1)  System.Media.SystemSounds.Beep.Play();
            }

            // The reload repeats the last SELECT, so the grid keeps whatever filter it was
            // showing.
            ReDispDataGrid();
           
        }

        private void btn_DbFilter_Click(object sender, EventArgs e)
        {
            // Appends the date range to _baseSQL; for start S and end E the query ends in WHERE
            // [日付]>=#S# AND [日付]<=#E#.
            string strWhere = " WHERE ";

            strWhere = strWhere + "[日付]>=#" + dateTimePicker1.Value.ToString("yyyy/MM/dd") + "#";
            strWhere = strWhere + " AND [日付]<=#" + dateTimePicker2.Value.ToString("yyyy/MM/dd") + "#";

            string strSQL = _baseSQL + strWhere;

            // DispDB stores this query's adapter, so reloads after later deletes keep the range.
            DispDB(strSQL); 
        }

    }


}
