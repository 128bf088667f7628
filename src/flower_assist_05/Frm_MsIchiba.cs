/*
 * Loads every record of the market table into an editable grid and writes changes back through an
 * OLE DB connection taken from cls_Db_Com, opening and closing it around each single command. The
 * constructor first ensures the MAIL text field exists, so Load's SELECT * already brings that
 * column. Adding inserts only a new key one above the largest key under 100, and deleting runs one
 * DELETE per selected key; both then reload the whole table, which also recomputes that largest
 * key. The update button sends each inserted, changed or deleted grid row as its own parameterized
 * statement, and the mail column is checked whenever its edited cell is left.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using dao;
using System.Text.RegularExpressions;
using ADOX;

namespace flower_assist_05
{
    /// <summary>
    /// 市場マスター
    /// </summary>
    public partial class Frm_MsIchiba : Form
    {

        /// <summary>
        /// Caption for confirmation and success boxes; _MsgTytle_Err below captions every error
        /// box.
        /// </summary>
        private string _MsgTytle = "市場マスター";
        private string _MsgTytle_Err = "エラーメッセージ";

        /// <summary>
        /// Table and key column used in every statement; the key holds an integer code, as the
        /// int.Parse calls on it require.
        /// </summary>
        private string _c_TABLE1 = "t_市場マスター";
        private string _c_KEY_ID1 = "市場コード";

        //フィールド追加
        private string _c_ITEM_ADD = "MAIL";


        /// <summary>
        /// Non-key columns written by UpdateDB, in the order their placeholders and parameters are
        /// built; each name must exist in the loaded table or row[name] throws. The last entry is
        /// the field that Add_Field ensures.
        /// </summary>
        private string[] _c_ITEMS =
           { "市場名",
             "郵便番号",
             "住所１",
             "住所２",
             "TEL",
             "FAX",
             "締め日",
             "MAIL"};


        /// <summary>
        /// Holds the grid's table; Db_Disp refills this same DataSet so the grid's DataSource is
        /// always its first table.
        /// </summary>
        DataSet _dtSet = new DataSet();

        /// <summary>
        /// Shared by every command in this form; each method opens it just before executing and
        /// closes it in finally, so it stays closed between calls.
        /// </summary>
        private OleDbConnection _OleConn = null;
        /// <summary>
        /// Adapter of the latest Db_Disp call, replaced on each reload.
        /// </summary>
        private OleDbDataAdapter _OleDA;

        /// <summary>
        /// Gap between form size and grid size fixed in Load, reused by Resize so the grid follows
        /// the form.
        /// </summary>
        private int _iniMargin_Width;
        private int _iniMargin_Height;

        /// <summary>
        /// Column widths by grid position: index 0 is the key and index 8 the added MAIL column, so
        /// the grid needs at least nine columns.
        /// </summary>
        int[] _Width_DInput = new int[] { 90, 100, 100, 100, 100, 100, 100, 50, 100 };
        /// <summary>
        /// Grid column indexes made read-only; only the key column, whose value AddDB_MS assigns.
        /// </summary>
        int[] _c_DGV_COL_DISABLE = new int[] { 0 };

        /// <summary>
        /// Codes at or above this bound are ignored when finding the next code.
        /// </summary>
        private static int _ITEM_MAX = 100;
        /// <summary>
        /// Largest key below _ITEM_MAX, set by Get_Key_ID_MAX after each reload; AddDB_MS inserts
        /// one above it.
        /// </summary>
        private int _Item_ID_MAX = 0;

        public Frm_MsIchiba()
        {            
            InitializeComponent();

            //フィールド追加
            Add_Field();

            // All queries and commands in this form go through this connection.
            cls_Db_Com bc = new cls_Db_Com();
            _OleConn = bc._OleConn;

            // The table-display button is hidden and has no click handler; row add and delete are
            // offered through both buttons and the context menu.
            button00.Visible = false;
            button2.Visible = true;
            button3.Visible = true;
            行追加ToolStripMenuItem.Visible = true;
            行削除ToolStripMenuItem.Visible = true;
        }


        /// <summary>
        /// 初期表示
        /// </summary>
        private void Frm_MsIchiba_Load(object sender, EventArgs e)
        {

            // Initial grid size follows the form, e.g. a form 900 wide gives a grid 880 wide.
            dataGridView1.Width = this.Width - 20;
            dataGridView1.Height = this.Height - 120;
            dataGridView1.ScrollBars = ScrollBars.Both;

            // Taken after the sizing above, so with a 900-wide form the margin is 20 and Resize
            // keeps that gap.
            _iniMargin_Width = Size.Width - dataGridView1.Width;
            _iniMargin_Height = Size.Height - dataGridView1.Height;

            //DB表示
            Db_Disp();
           
            // DataGrid項目変更不可
            for (int i = 0; i < _c_DGV_COL_DISABLE.Length; i++)
            {

                // Styling must come after Db_Disp, since the grid's columns are generated from the
                // filled table.
                dataGridView1.Columns[_c_DGV_COL_DISABLE[i]].ReadOnly = true;
                dataGridView1.Columns[_c_DGV_COL_DISABLE[i]].HeaderCell.Style.BackColor = Color.LightBlue;

                dataGridView1.Columns[_c_DGV_COL_DISABLE[i]].DefaultCellStyle.BackColor = Color.LightBlue;
            }

            // Widths are applied by position, so the table's column order must match
            // _Width_DInput.
            for (int i = 0; i < _Width_DInput.Length; i++)
            {
                dataGridView1.Columns[i].Width = _Width_DInput[i];
            }

            //追加項目
            dataGridView1.Columns[_Width_DInput.Length-1].DefaultCellStyle.BackColor = Color.LightGray;


            //初期カーソル位置
            dataGridView1.Focus();
            // Starts on column 1 of the first row, the first editable cell; with an empty table
            // row 0 is the grid's new-record row.
            dataGridView1.CurrentCell = this.dataGridView1[1, 0];
            this.BindingContext[dataGridView1.DataSource].CancelCurrentEdit();   // Monoが新しい行の位置で足した空行を取り消す
            foreach (DataRow dr in _dtSet.Tables[0].Select("", "", DataViewRowState.Added)) dr.Delete();
        }

        /// <summary>
        /// DB表示
        /// </summary>
        private void Db_Disp()
        {
            string SQLQuery = "SELECT * FROM " + _c_TABLE1;

            _OleDA = new OleDbDataAdapter(SQLQuery, _OleConn);
            OleDbCommandBuilder ocb = new OleDbCommandBuilder(_OleDA);

            // Rows and columns are both cleared so Fill rebuilds the first table from the query
            // result instead of merging into the earlier one.
            if (dataGridView1.DataSource != null) this.BindingContext[dataGridView1.DataSource].CancelCurrentEdit();   // Monoが新しい行の位置で足した空行を取り消す
            _dtSet = new DataSet();   // 新しい表につなぐ(Monoのグリッドは同じ表の詰め直しを表示しない)
            _dtSet.Clear();
            //ColumnsのNullあたり回避
            if (_dtSet.Tables.Count > 0) _dtSet.Tables[0].Columns.Clear();

            _OleDA.Fill(_dtSet);

            // Rebinding regenerates the grid's columns from the table.
            dataGridView1.DataSource = _dtSet.Tables[0];
       
            dataGridView1.Update();

             // Recomputed on every load, so after adds or deletes the next code follows what is
             // now stored.
             Get_Key_ID_MAX();
        }

        /// <summary>
        /// 【市場マスター】更新
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            foreach (DataRow dr in _dtSet.Tables[0].Rows) dr.EndEdit();   // 編集中の行を確定
            this.BindingContext[dataGridView1.DataSource].CancelCurrentEdit();   // Monoが新しい行の位置で足した空行を取り消す
            foreach (DataRow dr in _dtSet.Tables[0].Select("", "", DataViewRowState.Added)) dr.Delete();
            //更新
            UpdateDB(-1);
          
        }

        /// <summary>
        /// 戻る
        /// </summary>
        private void btn_Ret_Click(object sender, EventArgs e)
        {

            this.Close();

        }

        /// <summary>
        /// KeyID最大値取得
        /// </summary>
        private void Get_Key_ID_MAX()
        {
            //SELECT MAX(市場コード) AS ID_MAX FROM t_市場マスター WHERE 市場コード < 100 
            string SQLQuery = "SELECT MAX(" + _c_KEY_ID1 + ") AS ID_MAX " + " FROM " + _c_TABLE1;

            // With _ITEM_MAX at 100, stored codes 3, 7 and 120 give a maximum of 7, so the next
            // added record gets 8.
            SQLQuery = SQLQuery + " WHERE " + _c_KEY_ID1 + " <" + _ITEM_MAX.ToString();

            OleDbDataAdapter _OleDa = new OleDbDataAdapter(SQLQuery, _OleConn);
            DataSet _dtSet = new DataSet();

            _dtSet.Clear();
            //ColumnsのNullあたり回避
            if (_dtSet.Tables.Count > 0) _dtSet.Tables[0].Columns.Clear();

            _OleDa.Fill(_dtSet);

            object[] obj;
            // An aggregate query returns one row even on an empty table, so Rows[0] exists; its
            // value is DBNull when no code lies below the bound.
            obj = _dtSet.Tables[0].Rows[0].ItemArray;

            if (obj[0] != null && obj[0] != DBNull.Value)
            {
                _Item_ID_MAX = int.Parse(obj[0].ToString());
            }
            else
            {
                // _Item_ID_MAX keeps its previous value here, 0 on the first load, so the next add
                // would use 1.
                MessageBox.Show("「" + _c_TABLE1 + "」で最大ＩＤが取得できません。", _MsgTytle_Err);
            }

            _dtSet.Dispose();
            _OleDa.Dispose();
        }

        /// <summary>
        /// データグリッド削除
        /// </summary>
        private void DeleteRow_DataGrid()
        {
            this.BindingContext[dataGridView1.DataSource].CancelCurrentEdit();   // Monoが新しい行の位置で足した空行を取り消す
            foreach (DataRow dr in _dtSet.Tables[0].Select("", "", DataViewRowState.Added)) dr.Delete();

            DialogResult result = MessageBox.Show("本当に削除しますか？", "確認",
            MessageBoxButtons.OKCancel);
            //何が選択されたか調べる

            if (result == DialogResult.Cancel)
            {
                return;
            }


            System.Collections.ArrayList aryList = new System.Collections.ArrayList();

            // Only rows in SelectedRows count, so rows must be selected whole; a selected cell
            // alone collects nothing.
            foreach (DataGridViewRow row in this.dataGridView1.SelectedRows)
            {
                object obj;
                obj = dataGridView1.Rows[row.Index].Cells[0].Value;
                // The new-record row has a null key cell and is skipped.
                if (obj != null)
                {
                    int m = int.Parse(obj.ToString());

                    aryList.Add(m);
                }
            }

            // Nothing is sent when no keyed row was selected.
            if (aryList.Count > 0)
                DeleteDB(aryList);

        }

        private void DeleteDB(System.Collections.ArrayList aryList)
        {
            string SQLQuery = "";

            string strKeyID = _c_KEY_ID1;
            string strTblName = _c_TABLE1;


            // Becomes true after any one successful delete, so the success box appears if at least
            // one key was removed.
            bool bAllSuccess = false;// "true" はDB更新処理O.K.の判定
            int k = 0;

            OleDbCommand ODBCM;
            ODBCM = _OleConn.CreateCommand();

            // One DELETE per key, each with its own open and close, so a failing key does not stop
            // the rest.
            for (int i = 0; i < aryList.Count; i++)
            {
                SQLQuery = "";
                SQLQuery = "DELETE FROM " + strTblName + " WHERE ";

                SQLQuery = SQLQuery + strKeyID + "= " + aryList[i];

                try
                {
                    ODBCM.CommandText = SQLQuery;
                    _OleConn.Open();
                    ODBCM.ExecuteNonQuery();

                    bAllSuccess = true;
                    k++;
                }
                catch (Exception e0)
                {
                    MessageBox.Show("削除実行エラー Err=" + e0.Message, _MsgTytle_Err);
                }
                finally
                {
                    _OleConn.Close();
                }

            }

            // Reloading replaces the grid's table, so grid edits not yet sent with the update
            // button are dropped.
            Db_Disp();

            if (bAllSuccess)
            {
                // The count shown is the number of keys deleted.
                MessageBox.Show("DB削除しました。削除数=" + k.ToString(), _MsgTytle);
            }
        }



        /// <summary>
        /// データグリッド追加
        /// </summary>
        private void AddDB_MS()
        {

            DialogResult result = MessageBox.Show("本当に追加しますか？", "確認",
           MessageBoxButtons.OKCancel);
            //何が選択されたか調べる

            if (result == DialogResult.Cancel)
            {
                return;
            }


            string SQLQuery = "";

            string strKeyID = _c_KEY_ID1;
            string strTblName = _c_TABLE1;

            bool bAllSuccess = false;// "true" はDB更新処理O.K.の判定

            OleDbCommand ODBCM;
            ODBCM = _OleConn.CreateCommand();

            // With _Item_ID_MAX at 7 the new code is 8; every other column is left to the
            // database.
            string strID_New = (_Item_ID_MAX + 1).ToString(); 

            SQLQuery = "INSERT INTO " + strTblName;
            SQLQuery = SQLQuery + "(" + strKeyID + ") ";
            SQLQuery = SQLQuery + " VALUES (" + strID_New + ");";

            try
            {
                ODBCM.CommandText = SQLQuery;
                _OleConn.Open();
                ODBCM.ExecuteNonQuery();

                bAllSuccess = true;
                // Raised only after the insert succeeds; Db_Disp below recomputes it from the
                // table in any case.
                _Item_ID_MAX++;   // KEYMAX +1
            }
            catch (Exception e0)
            {
                MessageBox.Show("追加実行エラー Err=" + e0.Message, _MsgTytle_Err);
            }
            finally
            {
                _OleConn.Close();
            }

            // Reload shows the new row and refreshes the maximum key, dropping unsent grid edits
            // as in DeleteDB.
            Db_Disp();

            if (bAllSuccess)
            {
                MessageBox.Show("DB追加しました。", _MsgTytle);
            }

         
        }



        /// <summary>
        /// データベース更新
        /// </summary>
        private void UpdateDB(Int32 SW)
        {
            // Sends every row that is not unchanged as its own statement. SW is -1 from the update
            // button, so the statement type comes from the row's RowState; 0, 1 and 2 force
            // insert, delete and update.
            string SQLQuery = "";

            string Where_str = "";
            string strEdit = "";

            int j = 0;
            int k = 0;
            // Index of the last item, used to put a comma after every item but the last.
            int j0 = _c_ITEMS.Length-1;
            string strKeyID = _c_KEY_ID1;


            bool bAllSuccess = false;// "true" はDB更新処理O.K.の判定
            bool bAnyError = false;


            try
            {

                OleDbCommand ODBCM;
                ODBCM = _OleConn.CreateCommand();

                DataTable dt = (DataTable)dataGridView1.DataSource;

                foreach (DataRow row in dt.Rows)
                {
                    string strTblName = _c_TABLE1;

                    // OLE DB placeholders are positional, so values are added in the same order as
                    // their ? marks in strEdit.
                    List<object> editParams = new List<object>();

                    strEdit = "";
                    // A deleted row's values can no longer be read, and its DELETE needs none.
                    if (row.RowState != DataRowState.Deleted)
                    {
                        strEdit = strEdit + strKeyID + "=?, ";
                        editParams.Add(row[strKeyID]);


                        for(j=0;j<=j0;j++)
                        {
                            // Empty values are written as a literal null and take no parameter; a row
                            // whose only filled item is 市場名 gives "市場コード=?, 市場名=?, 郵便番号=null, …
                            // MAIL=null" with two parameters.
                            if (row[_c_ITEMS[j]] == null || row[_c_ITEMS[j]].ToString().Length == 0)
                            {
                                strEdit = strEdit + _c_ITEMS[j] + "=null";
                            }
                            else
                            {
                                strEdit = strEdit + _c_ITEMS[j] + "=?";
                                editParams.Add(row[_c_ITEMS[j]]);
                            }

                            if (j < j0) strEdit = strEdit + ", ";
                        }
                    }

                    // The command is reused across rows, so the previous row's parameters must be
                    // removed first.
                    ODBCM.Parameters.Clear();

                    if (row.RowState == DataRowState.Added || SW == 0)
                    {
                        //追加
                        // The names in strEdit make the column list and its values the VALUES list.
                        SQLQuery = "INSERT INTO " + strTblName + " (" + Regex.Replace(strEdit, @"\s*=\s*(\?|null)", "") + ") VALUES (";
                        SQLQuery = SQLQuery + Regex.Replace(strEdit, @"[^,\s]+\s*=\s*", "") + ")";
                        foreach (object p in editParams) ODBCM.Parameters.AddWithValue("?", p);
                    }
                    else if (row.RowState == DataRowState.Deleted || SW == 1)
                    {
                        // 削除
                        SQLQuery = "DELETE FROM " + strTblName + " WHERE ";

                        SQLQuery = SQLQuery + strKeyID + "= ?";
                        // A deleted row only exposes its Original version, so the key is read from
                        // it.
                        ODBCM.Parameters.AddWithValue("?", row[strKeyID, DataRowVersion.Original]);
                    }

                    else if (row.RowState == DataRowState.Modified || SW == 2)
                    {
                        // 変更

                        SQLQuery = "UPDATE " + strTblName + " SET ";
             
                        SQLQuery += strEdit;

                        SQLQuery += " WHERE ";

                        SQLQuery = SQLQuery + strKeyID + "= ?";
                        foreach (object p in editParams) ODBCM.Parameters.AddWithValue("?", p);
                        // The WHERE key comes last to match the final ?, and uses the Original
                        // version so the stored row is found even if the key cell changed.
                        ODBCM.Parameters.AddWithValue("?", row[strKeyID, DataRowVersion.Original]);

                    }


                    // Unchanged rows are skipped only here, after their text is built, so nothing
                    // is sent for them.
                    if (row.RowState == DataRowState.Unchanged)
                        continue;

                    try
                    {
                        ODBCM.CommandText = SQLQuery;
                        _OleConn.Open();
                        ODBCM.ExecuteNonQuery();

                        bAllSuccess = true;
                        k++;
                    }
                    catch (Exception e0)
                    {
                        MessageBox.Show("更新実行エラー Err=" + e0.Message, _MsgTytle_Err);
                        bAnyError = true;
                    }
                    finally
                    {
                        _OleConn.Close();
                    }

                }


                // Once every statement has succeeded the rows are accepted, so a second click
                // sends nothing again; after a failure they all stay pending for the next click.
                if (!bAnyError) foreach (DataRow r in dt.Select("", "", DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted)) r.AcceptChanges();

                // True if any row succeeded; the count is of the statements that succeeded.
                if (bAllSuccess)
                {
                    MessageBox.Show("DB更新しました。更新数=" + k.ToString(), _MsgTytle);
                }

            }
            catch (Exception e)
            {
                // A failure outside the per-row try, such as reading the grid's table, ends the
                // whole update.
                MessageBox.Show("DB更新_ERR=" + e.Message, _MsgTytle_Err);
            }
         
        }


        //入力確認
        private void Frm_MsIchiba_Validating(object sender, CancelEventArgs e)
        {
        }

        private void Frm_MsIchiba_Resize(object sender, EventArgs e)
        {
            // Keeps the margins measured in Load.
            dataGridView1.Width = Size.Width - _iniMargin_Width;
            dataGridView1.Height = Size.Height - _iniMargin_Height;
        }

        //行削除  ==> deleteRowメソッドにて
        private void button2_Click(object sender, EventArgs e)
        {
            DeleteRow_DataGrid();

        }

        //コンテキストメニュー　行削除
        private void 行削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteRow_DataGrid();
        }

        //行追加
        private void button3_Click(object sender, EventArgs e)
        {
            AddDB_MS();
        }

        //コンテキストメニュー　行追加
        private void 行追加ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddDB_MS();
        }

        private void dataGridView1_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;

            // Header cells have row index -1 and get no menu.
            if (e.RowIndex >= 0)
            {
                e.ContextMenuStrip = contextMenuStrip1;
            }
        }

        private void dataGridView1_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;
            // Clears any row error once a cell passes validation.
            dataGridView.Rows[e.RowIndex].ErrorText = null;
        }

        //メールアドレス　入力チェック
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {

            DataGridView dataGridView1 = (DataGridView)sender;

            // 編集中のセル位置を取得
            Int32 ColNum = dataGridView1.CurrentCell.ColumnIndex;
            Int32 RowNum = dataGridView1.CurrentCell.RowIndex;

            // The cast to string holds for text cells.
            String strNumber = (String)e.FormattedValue;

            bool bWk;

            // Skips the new-record row and cells the user has not changed, so moving through
            // stored values never re-checks them.
            if ((e.RowIndex == dataGridView1.NewRowIndex || e.FormattedValue.Equals(dataGridView1.CurrentCell.FormattedValue)))   // MonoのIsCurrentCellDirtyは常にfalse
            {
                return;
            }


            //メール
            if (ColNum ==  _c_ITEMS.Length)
            {
                // The column checked is index 8, the key plus the eight items, which Load tints
                // gray as the added MAIL field; an empty value passes.
                if (e.FormattedValue == null || strNumber.Length == 0)
                    return;

                bWk = Regex.IsMatch(strNumber, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");

                if (bWk == false)
                {
                    MessageBox.Show("メールアドレス文字が適切ではありません", _MsgTytle_Err);
                    // Cancel keeps the focus in the cell until the text is corrected or emptied.
                    e.Cancel = true;
                    return;
                }
            }

           
        }

        /// <summary>
        /// フィールド追加
        /// </summary>
        private void Add_Field()
        {

            // Requests the field as DAO text of length 50 in _c_TABLE1; mode and nFldOrder are
            // passed to cls_AddField as they stand.
            AddFieldType mode = AddFieldType.When_NonExist_Field_;
            string table = _c_TABLE1;
            string field = _c_ITEM_ADD;
            dao.DataTypeEnum DType = dao.DataTypeEnum.dbText;
            int txtSize = 50;
            int nFldOrder = 8;

            cls_AddField clsADD = new cls_AddField((int)mode, table, field, DType, txtSize , nFldOrder );

            int iRetC = clsADD.AddField();

            // -1 means an error and 1 means the field was added; any other code shows nothing.
            if (iRetC == -1)
            {
                MessageBox.Show("Field追加エラーが発生しました。", _MsgTytle_Err);
            }
            else if (iRetC == 1)
            {
                MessageBox.Show("Field追加しました", _MsgTytle);
            }

        }


    }
}
