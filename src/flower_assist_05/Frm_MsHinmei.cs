/*
 * Shows the rows of t_品名マスター in an editable grid and writes the user's changes back through one
 * OleDb connection. Db_Disp fills a new DataSet with the whole table, binds the grid to its first
 * table and refreshes _Item_ID_MAX, the largest Item_ID below 100. Adding inserts a row that holds
 * only the next ID, and deleting removes the selected rows by ID; both then reload the grid. The
 * update button sends one INSERT, UPDATE or DELETE for each changed row, chosen by its RowState,
 * and accepts the rows only when no write failed. The grid follows form resizes using margins
 * captured on Load.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace flower_assist_05
{
    public partial class Frm_MsHinmei : Form
    {
        /// <summary>
        /// Taken from a new cls_Db_Com in the constructor; each write opens it just before
        /// executing and closes it in finally, so it stays closed between commands.
        /// </summary>
        private OleDbConnection _OleConn;
        /// <summary>
        /// Recreated by every Db_Disp to run the full-table SELECT.
        /// </summary>
        private OleDbDataAdapter _OleDA;
        /// <summary>
        /// Captured once on Load, after the grid has been sized from the form, so Resize keeps the
        /// same gaps.
        /// </summary>
        private int _iniMargin_Width;       // フォームの面積(幅)とグリッドの面積(幅)の差
        private int _iniMargin_Height;      // フォームの面積(高さ)とグリッドの面積(高さ)の差
        private string _MsgTytle = "品名マスター";
        private string _MsgTytle_Err = "エラーメッセージ";

        private string _c_TABLE1 = "t_品名マスター";             // テーブル定義

        private string _c_KEY_ID1 = "Item_ID";                  // KEY_ID取得

        /// <summary>
        /// Names of the editable columns; UpdateDB writes index 0 and then index 1 after the key,
        /// sending null when a cell's text is empty.
        /// </summary>
        private string[] _c_ITEMS = new string[] { "品名", "坪数" };

        /// <summary>
        /// Replaced, not refilled, by every Db_Disp, so rows held from an older DataSet no longer
        /// belong to the grid after a reload.
        /// </summary>
        private DataSet _dtSet = new DataSet();

        private int[] _c_DGV_COL_DISABLE = new int[1] { 0 };     // 表示列ナンバー　入力禁止

        /// <summary>
        /// Upper bound for the ID search, so IDs of 100 and above never raise the next ID that
        /// AddDB_MS hands out.
        /// </summary>
        private const int _ITEM_MAX = 100;

        /// <summary>
        /// Largest Item_ID under _ITEM_MAX as of the last reload; with a maximum of 40, AddDB_MS
        /// inserts 41.
        /// </summary>
        private int _Item_ID_MAX = 0;

        public Frm_MsHinmei()
        {
            InitializeComponent();
            cls_Db_Com cDb = new cls_Db_Com();
            _OleConn = cDb._OleConn;

            // Hides the table-display button and both context-menu items, so the toolbar buttons
            // are the visible add and delete actions.
            button00.Visible = false;
            行追加ToolStripMenuItem.Visible = false;
            行削除ToolStripMenuItem.Visible = false;

        }

        private void Frm_MsHinmei_Load(object sender, EventArgs e)
        {
            // Fixed offsets set the grid size before the margins are measured, so the stored
            // margins come from these offsets, not from the designer layout.
            dataGridView1.Width = this.Width - 20;
            dataGridView1.Height = this.Height - 120;

            dataGridView1.ScrollBars = ScrollBars.Both;                 // スクロールバー
            _iniMargin_Width = this.Size.Width - dataGridView1.Width;   // 初期面積差取得
            _iniMargin_Height = Size.Height - this.dataGridView1.Height;

            // Must run before the column loop, because the columns only exist once the grid is
            // bound.
            Db_Disp();

            for (int i = 0; i < _c_DGV_COL_DISABLE.Length; i++)
            {
                // 入力不可項目
                dataGridView1.Columns[_c_DGV_COL_DISABLE[i]].ReadOnly = true;               // 入力禁止
                dataGridView1.Columns[_c_DGV_COL_DISABLE[i]].HeaderCell.Style.BackColor =
                    Color.LightBlue;
                dataGridView1.Columns[_c_DGV_COL_DISABLE[i]].DefaultCellStyle.BackColor =
                    Color.LightBlue;
            }

            this.dataGridView1.Focus();
            this.dataGridView1.CurrentCell = dataGridView1[1, 0];       // b列1行目選択
            this.BindingContext[dataGridView1.DataSource].CancelCurrentEdit();   // Monoが新しい行の位置で足した空行を取り消す
            // Left in the table, Added rows would be sent as INSERTs by the next UpdateDB;
            // deleting an Added row removes it from the table outright.
            foreach (DataRow dr in _dtSet.Tables[0].Select("", "", DataViewRowState.Added)) dr.Delete();
        }

        private void Db_Disp()
        {
            // The command builder on the next line is attached to this adapter.
            _OleDA = new OleDbDataAdapter("SELECT * FROM " + _c_TABLE1, _OleConn);
            OleDbCommandBuilder OleCB = new OleDbCommandBuilder(_OleDA);

            if (dataGridView1.DataSource != null) this.BindingContext[dataGridView1.DataSource].CancelCurrentEdit();   // Monoが新しい行の位置で足した空行を取り消す
            _dtSet = new DataSet();   // 新しい表につなぐ(Monoのグリッドは同じ表の詰め直しを表示しない)
            _dtSet.Clear();
            if (_dtSet.Tables.Count > 0) _dtSet.Tables[0].Columns.Clear();

            // Fill creates Tables[0] from the query's schema; the grid binding and every later
            // Added-row scan depend on it.
            _OleDA.Fill(_dtSet);

            dataGridView1.DataSource = _dtSet.Tables[0];
            dataGridView1.Update();
            // Refreshed on every reload, so an add after a delete or an outside change starts from
            // the table's current maximum.
            Get_Key_ID_MAX();

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Ending edits first pushes pending cell values into the rows, so their states read
            // Modified when UpdateDB inspects them.
            foreach (DataRow dr in _dtSet.Tables[0].Rows) dr.EndEdit();   // 編集中の行を確定
            this.BindingContext[dataGridView1.DataSource].CancelCurrentEdit();   // Monoが新しい行の位置で足した空行を取り消す
            foreach (DataRow dr in _dtSet.Tables[0].Select("", "", DataViewRowState.Added)) dr.Delete();
            // -1 matches none of the SW overrides 0, 1 and 2, so every row is handled by its
            // RowState alone.
            UpdateDB(-1);
        }



        private void btn_Ret_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Get_Key_ID_MAX()
        {
            string str = "SELECT MAX(" + _c_KEY_ID1 + ") AS ID_MAX " +
                " FROM " + _c_TABLE1;

            // With IDs 3, 40 and 150 the query returns 40, because 150 is not below 100.
            str = str + " WHERE " + _c_KEY_ID1 + " <" + _ITEM_MAX.ToString();

            OleDbDataAdapter dataAdapter = new OleDbDataAdapter(str, _OleConn);
            DataSet orderDataSet = new DataSet();
            orderDataSet.Clear();
            if (orderDataSet.Tables.Count > 0) orderDataSet.Tables[0].Columns.Clear();

            dataAdapter.Fill(orderDataSet);

            Object[] o = orderDataSet.Tables[0].Rows[0].ItemArray;
            // MAX over no matching rows returns one row holding DBNull; _Item_ID_MAX then keeps
            // its earlier value, which is 0 on the first load.
            if (o[0] != null && o[0] != DBNull.Value)
            {
                _Item_ID_MAX = int.Parse(o[0].ToString());
            }else
            {
                MessageBox.Show("「" + _c_TABLE1 + "」で最大ＩＤが取得できません。",
                    _MsgTytle_Err);
            }
            orderDataSet.Dispose();
            dataAdapter.Dispose();

        }
        private void DeleteRow_DataGrid()
        {
            this.BindingContext[dataGridView1.DataSource].CancelCurrentEdit();   // Monoが新しい行の位置で足した空行を取り消す
            // Clears Added placeholder rows before the prompt, as Load does.
            foreach (DataRow dr in _dtSet.Tables[0].Select("", "", DataViewRowState.Added)) dr.Delete();
            DialogResult result = MessageBox.Show("本当に削除しますか？",
                "確認",
                MessageBoxButtons.OKCancel);
            if (result == DialogResult.Cancel)
            {
            }
            else
            {

                ArrayList aryList = new ArrayList();

                // Only whole selected rows count; a selected cell alone does not put its row into
                // SelectedRows.
                foreach (DataGridViewRow dataSelectRow in dataGridView1.SelectedRows)
                {
                    // Column 0 is the key; a null cell, such as on the grid's new-row line, is
                    // skipped instead of parsed.
                    Object val = dataGridView1.Rows[dataSelectRow.Index].Cells[0].Value;
                    if (val != null)
                    {
                        int Id = int.Parse(val.ToString());
                        aryList.Add(Id);

                    }
                }

                // When no selected row carried an ID, nothing is deleted and no reload happens.
                if (aryList.Count > 0)
                {
                    DeleteDB(aryList);
                }

            }

        }

        /// <summary>
        /// Sends one DELETE per ID and opens and closes the connection around each, so a failed ID
        /// is reported and the loop moves on; with three IDs and one failure the message reports 2.
        /// </summary>
        private void DeleteDB(ArrayList aryList)
        {
            string str="";

            string itemK = _c_KEY_ID1;
            string tblN = _c_TABLE1;

            bool Exec_Flag = false;
            int n_Cnt = 0;

            OleDbCommand OleCmd = _OleConn.CreateCommand();
            
            for (int i=0; i < aryList.Count; i++)
            {
                str = "";

                str = "DELETE FROM " + tblN + " WHERE ";
                str = str + itemK + "= " + aryList[i];

                try
                {
                    OleCmd.CommandText = str;
                    _OleConn.Open();
                    OleCmd.ExecuteNonQuery();
                    Exec_Flag = true;
                    n_Cnt++;

                }catch (Exception e)
                {
                    MessageBox.Show("削除実行エラー Err=" + e.Message, _MsgTytle_Err);
                }
                finally
                {
                    _OleConn.Close();
                }
            }
            // Reloads even when every delete failed, which replaces the DataSet and drops any
            // unsaved grid edits.
            Db_Disp();
            if (Exec_Flag)
            {
                MessageBox.Show("DB削除しました。削除数=" + n_Cnt.ToString(), _MsgTytle);
            }

        }

        /// <summary>
        /// Inserts a row that holds only the next Item_ID, without looking at the grid; the user
        /// fills in the other columns and saves them with the update button.
        /// </summary>
        private void AddDB_MS()
        {
            DialogResult result = MessageBox.Show("本当に追加しますか？",
                "確認",
                MessageBoxButtons.OKCancel);

            if (result == DialogResult.Cancel)
            {
            }
            else
            {
                string str = "";

                string itemK = _c_KEY_ID1;
                string tblN = _c_TABLE1;
                bool Exec_Flag = false;

                OleDbCommand OleCmd = _OleConn.CreateCommand();
                string ID = (_Item_ID_MAX + 1).ToString();

                str = "INSERT INTO " + tblN;
                str = str + "(" + itemK + ") ";
                str = str + " VALUES (" + ID+ ");";

                try
                {
                    OleCmd.CommandText = str;
                    _OleConn.Open();
                    OleCmd.ExecuteNonQuery();
                    Exec_Flag = true;
                    // Raised only after a successful insert; the Db_Disp that follows recomputes
                    // it from the table in any case.
                    _Item_ID_MAX++;

                }
                catch (Exception e)
                {
                    MessageBox.Show("追加実行エラー Err=" + e.Message, _MsgTytle_Err);
                }
                finally
                {
                    _OleConn.Close();
                }

                // The reload shows the new row and, like DeleteDB, replaces the DataSet and drops
                // unsaved edits.
                Db_Disp();
                if (Exec_Flag)
                {
                    MessageBox.Show("DB追加しました。", _MsgTytle);
                }

            }
        }

        /// <summary>
        /// SW forces the statement kind: 0 INSERT, 1 DELETE, 2 UPDATE; any other value lets each
        /// row's RowState decide. Rows are accepted only when every write succeeded, so after a
        /// failure a second click sends every changed row again.
        /// </summary>
        private void UpdateDB(int SW)
        {
            string strSEQ = "";
            string con_SET = "";
            string con_WHERE = "";
            int n_Cnt = 0;
            string itemK = _c_KEY_ID1;

            bool Exec_Flag = false;
            bool Err_Flag = false;
            try
            {
                OleDbCommand OleCmd = _OleConn.CreateCommand();

                System.Data.DataTable dt = (System.Data.DataTable)dataGridView1.DataSource;

                foreach (System.Data.DataRow row in dt.Rows)
                {
                    // 行のステータスが新規ならINSERT、削除ならDELETE、更新ならUPDATEのSQLを生成
                    con_WHERE = _c_TABLE1;
                    con_SET = "";
                    // OleDb binds the '?' marks by position, so the list is rebuilt for each row
                    // to match exactly that row's SQL.
                    OleCmd.Parameters.Clear();
                    // A deleted row has no current version to read, so the SET list is built only
                    // for live rows.
                    if (row.RowState != System.Data.DataRowState.Deleted)
                    {
                        con_SET = con_SET + itemK + "=?, ";
                        OleCmd.Parameters.AddWithValue(itemK, row[itemK]);
                        // An empty cell becomes a literal null with no parameter; for ID 5, name
                        // バラ and an empty 坪数, con_SET is "Item_ID=?, 品名=?, 坪数=null".
                        if (row[_c_ITEMS[0]] == null || row[_c_ITEMS[0]].ToString().Length == 0)        // 名称
                            con_SET = con_SET + _c_ITEMS[0] + "=null,";
                        else
                        {
                            con_SET = con_SET + _c_ITEMS[0] + "=?, ";
                            OleCmd.Parameters.AddWithValue(_c_ITEMS[0], row[_c_ITEMS[0]]);
                        }

                        if (row[_c_ITEMS[1]] == null || row[_c_ITEMS[1]].ToString().Length == 0)        // 坪数
                            con_SET = con_SET + _c_ITEMS[1] + "=null";
                        else
                        {
                            con_SET = con_SET + _c_ITEMS[1] + "=?";
                            OleCmd.Parameters.AddWithValue(_c_ITEMS[1], row[_c_ITEMS[1]]);
                        }
                    }

                    if (row.RowState == System.Data.DataRowState.Added || SW == 0)
                    {
                        // INSERT文
                        strSEQ = "INSERT INTO " + con_WHERE + " (" + Regex.Replace(con_SET, @"\s*=\s*(\?|null)", "") + ") VALUES (";   // 「項目=値」を列名と値に分ける
                        // For that example, the first regex leaves the column list "Item_ID, 品名,
                        // 坪数" and this one strips each "name=" to leave "?, ?, null", so the two
                        // lists line up.
                        strSEQ = strSEQ + Regex.Replace(con_SET, @"[^,\s]+\s*=\s*", "") + ")";
                    }
                    else if (row.RowState == System.Data.DataRowState.Deleted || SW == 1)
                    {
                        // DELETED文
                        strSEQ = "DELETE FROM " + con_WHERE + " WHERE ";
                        strSEQ = strSEQ + itemK + "= ?";
                        // The key comes from the Original version, the only one a deleted row
                        // still holds; it is the only parameter because con_SET was not built.
                        OleCmd.Parameters.AddWithValue(itemK, row[itemK, System.Data.DataRowVersion.Original]);
                    }
                    else if (row.RowState == System.Data.DataRowState.Modified || SW == 2)
                    {
                        // UPDATE文
                        strSEQ = "UPDATE " + con_WHERE + " SET ";
                        strSEQ += con_SET;
                        strSEQ += " WHERE ";
                        strSEQ = strSEQ + itemK + "= ?";
                        // The key is the value read from the table, so an edited Item_ID still
                        // finds its old row; it is added after the SET parameters, matching the
                        // order of the '?' marks.
                        OleCmd.Parameters.AddWithValue(itemK, row[itemK, System.Data.DataRowVersion.Original]);
                    }

                    // With SW set, unchanged rows still build a statement above, but only changed
                    // rows are sent.
                    if (row.RowState != System.Data.DataRowState.Unchanged)
                    {
                        // DBへ書込み
                        try
                        {
                            OleCmd.CommandText = strSEQ;
                            _OleConn.Open();
                            OleCmd.ExecuteNonQuery();
                            Exec_Flag = true;
                            n_Cnt++;

                        }
                        catch (Exception e)
                        {
                            MessageBox.Show("更新実行エラー Err=" + e.Message, _MsgTytle_Err);
                            // Stops the AcceptChanges below but not the loop, so later rows are
                            // still written.
                            Err_Flag = true;
                        }
                        finally
                        {
                            _OleConn.Close();
                        }

                    }

                }
                // Accepting a Deleted row removes it from the table; Added and Modified rows
                // become Unchanged.
                if (!Err_Flag) foreach (DataRow r in dt.Select("", "", DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted)) r.AcceptChanges();   // 全部書けたら行を確定する(もう一度押しても同じSQLを送らない)
                if (Exec_Flag)
                {
                    MessageBox.Show("DB更新しました。更新数=" + n_Cnt.ToString(), _MsgTytle);
                }
            }
            catch (Exception err)
            {
                // Catches failures outside the per-row writes, such as the DataSource cast or
                // reading a column.
                MessageBox.Show("DB更新_ERR=" + err.Message, _MsgTytle_Err);
            }
        }

        /// <summary>
        /// Only copies the event arguments into a local, so form validation is never cancelled.
        /// </summary>
        private void Frm_MsHinmei_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                CancelEventArgs c = e;
            }
            catch (Exception)
            {

            }
        }

        private void Frm_MsHinmei_Resize(object sender, EventArgs e)
        {
            // Until Load has captured them, both margins are 0 and the grid takes the form's full
            // size.
            dataGridView1.Width = this.Size.Width - _iniMargin_Width;
            dataGridView1.Height = this.Size.Height - _iniMargin_Height;
        }


        private void button2_Click(object sender, EventArgs e)
        {
            DeleteRow_DataGrid();
        }


        /// <summary>
        /// Takes the same path as the delete button, although the constructor hides this item.
        /// </summary>
        private void 行削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteRow_DataGrid();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            AddDB_MS();
        }

        private void 行追加ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddDB_MS();
        }

        private void dataGridView1_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            // Row index -1 is the header row, which gets no menu; data rows receive
            // contextMenuStrip1 even though both of its items are hidden.
            if (e.RowIndex >= 0)
            {
                e.ContextMenuStrip = this.contextMenuStrip1;

            }
        }
    }
}
