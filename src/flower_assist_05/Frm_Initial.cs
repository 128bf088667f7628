/*
 * Settings form with three tabs: a grid bound to table t_Initial, two rows of choice values, and
 * mail parameters. The one update button saves whichever tab is selected. For the grid, edits
 * collect in a DataTable and are written back row by row as INSERT, UPDATE or DELETE. The add and
 * delete buttons run direct SQL, then reload the grid and recompute the highest ID. The
 * flower-code column turns into a combo cell when clicked and back into an integer text cell when
 * left. A year-update action backs up data and then empties the t_日報入力 table. Every command shares
 * one connection, opened and closed around each statement.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text.RegularExpressions;//正規表現に使用
using c_Variable_Base;
using utils;

namespace flower_assist_05
{
    public partial class Frm_Initial : Form
    {
        /// <summary>
        /// Supplies the shared connection, and also the target year and start month that YearUpDate
        /// reads.
        /// </summary>
        private cls_Db_Com _db_com;
        /// <summary>
        /// Comes from _db_com and stays closed between commands; each write opens it just before
        /// executing and closes it in a finally block.
        /// </summary>
        private OleDbConnection _OleConn;
        /// <summary>
        /// Rebuilt by each Db_Disp call; the grid's DataTable is filled through it.
        /// </summary>
        private OleDbDataAdapter _OleDA;
        //花コンボボックス表示用
        private OleDbDataAdapter _OleDA_Hana;
        /// <summary>
        /// Flower master rows, loaded once in Load, from which each combo cell builds its list.
        /// </summary>
        private DataSet _dtSet_Hana;


        /// <summary>
        /// Uses _MsgTytle as the caption; field initializers run before any instance method, so the
        /// title is always set.
        /// </summary>
        public void MsgBox2(string strMsg)
        {
            MessageBox.Show(strMsg, _MsgTytle);
        }
        public void MsgBox2Err(string strMsg)
        {
            // Error variant: OK button only, with a warning icon.
            MessageBox.Show(strMsg, _MsgTytle_Err,
            MessageBoxButtons.OK, //OKボタンのみ
            MessageBoxIcon.Exclamation);  //アイコン指定
        }

        private string _MsgTytle = "初期設定";
        private string _MsgTytle_Err = "エラーメッセージ";
        //カスタマイズ
        private string _c_TABLE1 = "t_Initial";
        /// <summary>
        /// Key column, used by MAX(ID), by the delete SQL and in the WHERE clause of UPDATE and
        /// DELETE.
        /// </summary>
        private string _c_KEY_ID1 = "ID";

        //ゲットキーIDの為に最上段に
        private string _c_ITEM_EDIT = "生産者名";//6
        /// <summary>
        /// Column names that contain no ASCII and are joined into SQL inside square brackets; they
        /// are also the DataRow column names read in UpdateDB.
        /// </summary>
        private string _c_bITEM_ADD = "複数市場使用";
        /// <summary>
        /// Becomes the header text of the 予備１ column, while _c_ITEM_EDIT labels 予備２.
        /// </summary>
        private string _c_ITEM_EDIT2 = "総面積";//7  カスタマイズ
        private string _c_ITEM_ADD2 = "伝票タイトル";
        private string _c_bITEM_ADD3 = "備考使用";

        /// <summary>
        /// Replaced by a fresh DataSet on every Db_Disp, so no code may hold on to the old table.
        /// </summary>
        private DataSet _dtSet = new DataSet();
        /// <summary>
        /// Gap between form size and grid size, measured once in Load; Resize subtracts it so the
        /// grid keeps the same border.
        /// </summary>
        private int _iniMargin_Width;//Margin値
        private int _iniMargin_Height;//Margin値

        /// <summary>
        /// Columns that switch to a combo cell when clicked; only the first entry gets a data
        /// source in Cell_ComboBox_ADD.
        /// </summary>
        private int[] _c_DGV_COL = { (int)CST_DAY10P01_be.花CD, };//花
        /// <summary>
        /// Columns set read-only and shaded light blue in Load.
        /// </summary>
        private int[] _c_DGV_COL_DISABLE = { (int)CST_DAY10P01_be.ID,};        
        /// <summary>
        /// Highest ID in t_Initial; AddDB_Initial inserts this value plus one.
        /// </summary>
        private int _Item_ID_MAX = 0;
        /// <summary>
        /// Shared by all combo cells so that clicking does not create a new Font each time.
        /// </summary>
        private static readonly Font _fntCombo = new Font("Arial", 12f, FontStyle.Regular);   //コンボセルの文字(クリックごとに作らない)

        /// <summary>
        /// Filled by reference in Initial_TabControl2 and shown as the two rows of listView1.
        /// </summary>
        private ArrayList _nIrisu = new ArrayList();
        private ArrayList _nSuryo = new ArrayList();

        /// <summary>
        /// Row and column of the list item being edited, saved by the double-click handler and read
        /// when the input box reports back.
        /// </summary>
        private int _row1 = 0;
        private int _col1 = 0;
        private int _row2 = 0;
        private int _col2 = 0;

        /// <summary>
        /// InitializeComponent has to run before the buttons are touched.
        /// </summary>
        public Frm_Initial()
        {
            InitializeComponent();
            _db_com = new cls_Db_Com();
            _OleConn = _db_com._OleConn;

            // These three buttons are hidden from the start; button00 has no Click handler in the
            // designer code.
            button00.Visible = false;
            button2.Visible = false;
            button3.Visible = false;
        }

        private void Frm_Initial_Load(object sender, EventArgs e)
        {
            // Renames the tabs, builds both list views, sizes the grid, binds data and only then
            // styles columns. The columns exist only after Db_Disp sets the DataSource, so that
            // call must come first.
            btn_test.Visible = false;
            tabControl1.TabPages[0].Text = "DB初期値";
            tabControl1.TabPages[1].Text = "選択BOX";
            tabControl1.TabPages[2].Text = "メール";

            Initial_TabControl2();//選択BOX
            Initial_TabControl3();//email

            this.Width = 1024;
            dataGridView1.Width = this.Width - 30;
            dataGridView1.Height = this.Height - 120;
            dataGridView1.ScrollBars = ScrollBars.Both;

            // Measured after the width is forced to 1024 and the grid is sized, so the margins fit
            // the first layout.
            _iniMargin_Width = Size.Width - dataGridView1.Width;
            _iniMargin_Height = Size.Height - dataGridView1.Height;

            Db_Disp();

            //指定列を読み取り専用にする
            for (int c = 0; c < _c_DGV_COL_DISABLE.Length; c++)
            {
                // Indexes columns by position, so the table's column order has to match the
                // CST_DAY10P01_be values.
                this.dataGridView1.Columns[_c_DGV_COL_DISABLE[c]].ReadOnly = true;
                this.dataGridView1.Columns[_c_DGV_COL_DISABLE[c]].HeaderCell.Style.BackColor = Color.LightBlue;
                this.dataGridView1.Columns[_c_DGV_COL_DISABLE[c]].DefaultCellStyle.BackColor = Color.LightBlue;
            }
            //表示サイズ変更
            int[] strW ={30,75,90,80,90,80,70,100,110};
            // Sets widths for the first nine columns; the query has to return at least nine of
            // them.
            for (int c = 0; c < strW.Length; c++)
            {
                dataGridView1.Columns[c].Width = strW[c];
            }
            // No placeholder new row; rows are added only through AddDB_Initial.
            dataGridView1.AllowUserToAddRows = false;

            // Loaded once here and reused by every combo cell; flowers added later do not show
            // until the form is opened again.
            _OleDA_Hana = new OleDbDataAdapter("SELECT * FROM t_花マスター WHERE " + "花名" + " IS NOT NULL", _OleConn);
            _dtSet_Hana = new DataSet();
            _dtSet_Hana.Clear();
            if (_dtSet_Hana.Tables.Count > 0)
                _dtSet_Hana.Tables[0].Columns.Clear();
            _OleDA_Hana.Fill(_dtSet_Hana);

            dataGridView1.Columns[(int)CST_DAY10P01_be.予備１].HeaderText = _c_ITEM_EDIT2;
            dataGridView1.Columns[(int)CST_DAY10P01_be.予備２].HeaderText = _c_ITEM_EDIT;

            dataGridView1.Focus();
            // Row 0 has to exist, which needs t_Initial to hold at least one record.
            dataGridView1.CurrentCell = dataGridView1[(int)CST_DAY10P01_be.花CD, 0];
        }

        private void Db_Disp()
        {
            // Selects every column, so the grid's columns follow the table's column order.
            _OleDA = new OleDbDataAdapter("SELECT * FROM " + _c_TABLE1, _OleConn);
            OleDbCommandBuilder oledbCB = new OleDbCommandBuilder(_OleDA);
            _dtSet = new DataSet();   // 新しい表につなぐ(Monoのグリッドは同じ表の詰め直しを表示しない)
            _dtSet.Clear();
            if (_dtSet.Tables.Count > 0)
                _dtSet.Tables[0].Columns.Clear();
            // Fill creates Tables[0] in the new DataSet, and the grid binds to that table.
            _OleDA.Fill(_dtSet);//このSQLの構造で取り込むから
            dataGridView1.DataSource = _dtSet.Tables[0];
            dataGridView1.Update();
            //新規登録用 修正は注意
            Get_Key_ID_MAX();
        }
        /// <summary>
        /// The selected tab decides the target: index 0 writes the grid to the database, 1 saves
        /// the choice lists, 2 saves the mail settings.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            //----更新------
            if (tabControl1.SelectedIndex == 0)
            {
                // -1 matches none of the forced modes, so each row's RowState alone picks the SQL.
                UpdateDB(-1);
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                Write_TabControl2();
            }
            else if (tabControl1.SelectedIndex == 2)
            {
                Write_TabControl3();
            }
        }

        private void btn_Ret_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Get_Key_ID_MAX()
        {
            //_Item_ID_MAX
            string strSQL = "SELECT MAX(" + _c_KEY_ID1 + ") as ID_MAX  FROM " + _c_TABLE1;
            // MAX returns exactly one row. On an empty table its value is DBNull, so the error
            // branch runs and _Item_ID_MAX keeps its old value.
            OleDbDataAdapter da = new OleDbDataAdapter(strSQL, _OleConn);
            DataSet dt = new DataSet();
            dt.Clear();
            if (dt.Tables.Count > 0)
                dt.Tables[0].Columns.Clear();

            da.Fill(dt);//このSQLの構造で取り込むから
            object[] rowH = dt.Tables[0].Rows[0].ItemArray;
            if (rowH[0] != null && rowH[0] != DBNull.Value)
            {
                // For example, if the IDs are 1, 2 and 7, this gives 7, and the next add inserts
                // ID 8.
                _Item_ID_MAX = int.Parse(rowH[0].ToString());
            }
            else
            {
                MessageBox.Show("「" + _c_TABLE1 + "」で最大ＩＤが取得できません。", _MsgTytle_Err);
            }
            dt.Dispose();
            da.Dispose();
        }
        /// <summary>
        /// Asks for confirmation, then collects column-0 IDs from the selected rows. Rows with a
        /// null key are skipped, and a key that is not numeric makes int.Parse throw.
        /// </summary>
        private void DeleteRow_DataGrid()
        {
            DialogResult ret = MessageBox.Show("本当に削除しますか？", "確認", MessageBoxButtons.OKCancel);
            if (ret == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            ArrayList KeyArrayList = new ArrayList();
            object objkey;
            int n;
            foreach (DataGridViewRow row in dataGridView1.SelectedRows)
            {
                objkey = dataGridView1.Rows[row.Index].Cells[0].Value;
                if (objkey != null)
                {
                    n = int.Parse(objkey.ToString());
                    KeyArrayList.Add(n);
                }
            }
            if (KeyArrayList.Count > 0)
            {
                // Called only when at least one key was found, so a selection without keys deletes
                // nothing and reloads nothing.
                DeleteDB(KeyArrayList);
            }
        }

        /// <summary>
        /// Runs one DELETE for each ID. A failure shows its error and the loop moves on to the next
        /// ID, so nDel counts only the statements that succeeded.
        /// </summary>
        private void DeleteDB(ArrayList aryList)
        {
            string strSql = "";
            string strKeyName = _c_KEY_ID1;
            string strTable = _c_TABLE1;

            bool bRetSql = false;//結果でメッセージ
            int nDel = 0;
            OleDbCommand cmd = _OleConn.CreateCommand();
            for (int n = 0; n < aryList.Count; n++)
            {
                strSql = "";
                strSql = "DELETE FROM " + strTable + " WHERE ";
                // The ID is joined into the SQL as an integer, taken from the list built in
                // DeleteRow_DataGrid.
                strSql = strSql + strKeyName + "= " + aryList[n];
                try
                {
                    cmd.CommandText = strSql;
                    _OleConn.Open();
                    cmd.ExecuteNonQuery();
                    bRetSql = true;
                    nDel++;
                }
                catch (Exception e)
                {
                    MessageBox.Show("削除実行エラー Err=" + e.Message, _MsgTytle_Err);
                }
                finally { _OleConn.Close(); }
            }
            // Reloads whether or not the deletes worked, which also recomputes _Item_ID_MAX.
            Db_Disp();

            if (bRetSql)
            {
                MessageBox.Show("DB削除しました。削除数=" + nDel.ToString(), _MsgTytle);
            }
        }
        /// <summary>
        /// Inserts a row that holds only the new ID; every other column is left for the user to
        /// fill in the grid and save with the update button.
        /// </summary>
        private void AddDB_Initial()
        {
            DialogResult ret = MessageBox.Show("本当に追加しますか？", "確認", MessageBoxButtons.OKCancel);
            if (ret == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            string strSql = "";
            string strKeyName = _c_KEY_ID1;
            string strTable = _c_TABLE1;
            bool bRetSql = false;//結果でメッセージ
            OleDbCommand cmd = _OleConn.CreateCommand();
            // Max plus one, e.g. 8 when the max is 7. Only a successful insert increments the
            // field, and Db_Disp then reads it again from the table.
            string strKEY_ID = (_Item_ID_MAX + 1).ToString();

            strSql = "INSERT INTO " + strTable;
            strSql = strSql + "(" + strKeyName + ") ";
            strSql = strSql + " VALUES (" + strKEY_ID + ");";
            try
            {
                cmd.CommandText = strSql;
                _OleConn.Open();
                cmd.ExecuteNonQuery();
                bRetSql = true;
                _Item_ID_MAX++;
            }
            catch (Exception e)
            {
                MessageBox.Show("追加実行エラー Err=" + e.Message, _MsgTytle_Err);
            }
            finally { _OleConn.Close(); }
            Db_Disp();

            if (bRetSql)
            {
                MessageBox.Show("DB追加しました。", _MsgTytle);
            }
        }
        /// <summary>
        /// Writes every pending row of the grid's DataTable. SW forces a statement type when it is
        /// 0, 1 or 2; otherwise RowState decides. Each row gets its own command text and positional
        /// parameters.
        /// </summary>
        private void UpdateDB(int SW)
        {
            string sSQL = "";
            string sSQL2 = "";
            string sSQL3 = "";
            int n = 0;
            string strKeyName = _c_KEY_ID1;
            bool bRetSql = false;//結果でメッセージ
            bool bErrSql = false;
            try
            {
                // 接続
                OleDbCommand cmd = _OleConn.CreateCommand();
                //
                this.BindingContext[dataGridView1.DataSource].EndCurrentEdit();//編集中の行を確定
                DataTable tbl0 = (DataTable)dataGridView1.DataSource;

                foreach (DataRow row in tbl0.Rows)
                {
                    sSQL = "";
                    sSQL = _c_TABLE1;
                    sSQL2 = "";
                    sSQL2 = sSQL2 + _c_KEY_ID1 + "=?, ";
                    sSQL2 = sSQL2 + "花CD =?";
                    sSQL2 = sSQL2 + ", 生産者CD =?";
                    sSQL2 = sSQL2 + ", 対象年度 =?";
                    sSQL2 = sSQL2 + ", 年度開始月 =?";
                    sSQL2 = sSQL2 + ", 口座NO =?";
                    sSQL2 = sSQL2 + ", 予備１ =?";
                    sSQL2 = sSQL2 + ", 予備２ =?";
                    // Builds the list of eleven "column=?" pairs. UPDATE uses it directly, and the
                    // INSERT branch rewrites it with regular expressions.
                    sSQL3 = sSQL2 + ", [" + _c_bITEM_ADD + "]=?";
                    sSQL3 = sSQL3 + ", [" + _c_ITEM_ADD2 + "]=?";
                    sSQL3 = sSQL3 + ", [" + _c_bITEM_ADD3 + "]=?";
                    // A Deleted row throws if its current values are read, so no values are taken
                    // for it; DELETE only needs the original key.
                    object[] setValues = (row.RowState == DataRowState.Deleted) ? null : new object[] {   // 削除行は値が読めない
                        row[_c_KEY_ID1], row["花CD"], row["生産者CD"], row["対象年度"], row["年度開始月"],
                        row["口座NO"], row["予備１"], row["予備２"],
                        row[_c_bITEM_ADD], row[_c_ITEM_ADD2], row[_c_bITEM_ADD3] };
                    // The command object is reused, so the parameters from the previous row are
                    // cleared first.
                    cmd.Parameters.Clear();
                    //-------------
                    if (row.RowState == DataRowState.Added || SW == 0)
                    {
                        // The first Replace drops each "=?", leaving "ID, 花CD, …, [伝票タイトル],
                        // [備考使用]". The second drops each "name =", leaving "?, ?, …" with eleven
                        // placeholders that match the eleven setValues.
                        sSQL = "INSERT INTO " + sSQL + " (" + Regex.Replace(sSQL3, @"\s*=\s*\?", "") + ") VALUES (";   // 「項目=?」を列名と値に分ける
                        sSQL = sSQL + Regex.Replace(sSQL3, @"[^,\s]+\s*=\s*", "") + ")";
                        // OleDb binds "?" markers by position, so the parameters must be added in
                        // the same order as the columns.
                        foreach (object v in setValues) cmd.Parameters.AddWithValue("?", v);
                    }
                    else if (row.RowState == DataRowState.Deleted || SW == 1)
                    {
                        sSQL = "DELETE FROM " + sSQL + " WHERE ";
                        sSQL = sSQL + strKeyName + "=?";
                        // Uses the Original version because a deleted row has no Current values.
                        cmd.Parameters.AddWithValue("?", row[strKeyName, DataRowVersion.Original]);
                    }
                    else if (row.RowState == DataRowState.Modified || SW == 2)
                    {
                        sSQL = "UPDATE " + sSQL + " SET ";
                        sSQL = sSQL + sSQL3;
                        sSQL = sSQL + " WHERE ";
                        sSQL = sSQL + strKeyName + "= ?";
                        foreach (object v in setValues) cmd.Parameters.AddWithValue("?", v);
                        // The WHERE key uses the Original value, so an edited ID still finds the
                        // stored row; it is added last to match the final "?".
                        cmd.Parameters.AddWithValue("?", row[strKeyName, DataRowVersion.Original]);
                    }
                    // Unchanged rows build SQL but never run it.
                    if (row.RowState != DataRowState.Unchanged)
                    {
                        try
                        {
                            cmd.CommandText = sSQL;
                            _OleConn.Open();
                            cmd.ExecuteNonQuery();
                            bRetSql = true;
                            n++;
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show("更新実行エラー Err=" + e.Message, _MsgTytle_Err);
                            // Errors are reported one row at a time and the loop goes on with the
                            // remaining rows.
                            bErrSql = true;
                        }
                        finally { _OleConn.Close(); }
                    }
                }
                // AcceptChanges clears the Added and Modified state and removes Deleted rows from
                // the table. If any statement failed, no row is accepted, so the next click sends
                // every pending row again.
                if (!bErrSql) foreach (DataRow row in tbl0.Select("", "", DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted)) row.AcceptChanges();   // 全部書けたら行を確定する(もう一度押しても同じSQLを送らない)
                if (bRetSql)
                {
                    MessageBox.Show("DB更新しました。更新数=" + n.ToString(), _MsgTytle);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("DB更新_ERR=" + e.Message, _MsgTytle_Err);
            }
        }
        private void Frm_Initial_Validating(object sender, CancelEventArgs e)
        {
            try
            {
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Resizes the tab control and grid from the margins measured in Load; the grid is 30
        /// pixels narrower to fit inside the tab page.
        /// </summary>
        private void Frm_Initial_Resize(object sender, EventArgs e)
        {
            this.tabControl1.Width = Size.Width - _iniMargin_Width;
            this.tabControl1.Height = Size.Height - _iniMargin_Height;


            this.dataGridView1.Width = Size.Width - _iniMargin_Width - 30;
            this.dataGridView1.Height = Size.Height - _iniMargin_Height;
        }
        private void button2_Click(object sender, EventArgs e)
        {
            DeleteRow_DataGrid();
        }
        /// <summary>
        /// The menu items run the same routines as the hidden buttons.
        /// </summary>
        private void 行削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteRow_DataGrid();
        }
        private void button3_Click(object sender, EventArgs e)
        {
            AddDB_Initial();
        }
        private void 行追加ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddDB_Initial();
        }
        //「選択肢BOX」ここから↓
        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Hit-tests the double-click point. Column 0 holds the item label, so only columns
            // from 1 on open an input box.
            ListViewHitTestInfo info = listView1.HitTest(e.X, e.Y);
            if (info.SubItem != null && e.Button == MouseButtons.Left)
            {
                // Saved in fields because the input box reports back later through
                // input1_FinishInput, which uses them to find the subitem.
                this._row1 = info.Item.Index;
                this._col1 = info.Item.SubItems.IndexOf(info.SubItem);
                if (this._col1 > 0)//第２列以降の修正
                {
                    ExListViewInputBox input = new ExListViewInputBox(this.listView1, info.Item, this._col1);
                    input.FinishInput += new ExListViewInputBox.InputEventHandler(this.input1_FinishInput);
                    input.Show();
                }
            }
        }
        private void input1_FinishInput(object sender, ExListViewInputBox.InputEventArgs e)
        {
            // Writes to the list view only; nothing is saved until the update button runs
            // Write_TabControl2.
            this.listView1.Items[this._row1].SubItems[this._col1].Text = e.NewName;
        }

        //最下段
        private void listView2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Same flow as listView1, but finishing goes to input2_FinishInput.
            ListViewHitTestInfo info = listView2.HitTest(e.X, e.Y);
            if (info.SubItem != null && e.Button == MouseButtons.Left)
            {
                this._row2 = info.Item.Index;
                this._col2 = info.Item.SubItems.IndexOf(info.SubItem);
                if (this._col2 > 0)//第２列以降の修正
                {
                    ExListViewInputBox input = new ExListViewInputBox(this.listView2, info.Item, this._col2);
                    input.FinishInput += new ExListViewInputBox.InputEventHandler(this.input2_FinishInput);
                    input.Show();

                }
            }
        }
        private void input2_FinishInput(object sender, ExListViewInputBox.InputEventArgs e)
        {
            // Only the row whose label is "strToAddress" is format-checked. A failed check only
            // warns, and the text is still stored below.
            if (listView2.Items[_row2].Text == "strToAddress")
            {
                //正規表現でメールアドレスチェック--------------------
                string strCheck = e.NewName;
                bool isValid = Regex.IsMatch(strCheck,
                      @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
                if (!isValid)
                {
                    MessageBox.Show("メールアドレス文字が適切ではありません", _MsgTytle_Err);
                }
            }
            this.listView2.Items[this._row2].SubItems[this._col2].Text = e.NewName;
        }

        //=========================================================================
        private void Write_TabControl2()
        { 
            // Row 0 goes to the 入数 list and row 1 to the 数量 list, each from subitem 1 on. A row
            // may have fewer subitems than there are columns, so each row is read to its own
            // count.
            cls_Etc clsE = new cls_Etc();
                       
            ArrayList nIrisu = new ArrayList();
            ArrayList nSuryo = new ArrayList();
            int i = 0;
            int j = 0;
            string str = "";
            i = 0;
            // Needs both rows, which Initial_TabControl2 always adds.
            j = listView1.Items[i].SubItems.Count;
            for (int n = 1; n < j; n++)
            {
                str = listView1.Items[i].SubItems[n].Text;
                nIrisu.Add(str);
            }
            i = 1;
            j = listView1.Items[i].SubItems.Count;
            for (int n = 1; n < j; n++)
            {
                str = listView1.Items[i].SubItems[n].Text;
                nSuryo.Add(str);
            }
            clsE.Write_IriSuryo(nIrisu, nSuryo);
        }
        /// <summary>
        /// Loads both lists, makes one numbered column for each entry of the longer list, and adds
        /// one row for each list.
        /// </summary>
        private void Initial_TabControl2()
        {
            this.listView1.View = View.Details;
            this.listView1.Items.Clear();
            this.listView1.Columns.Clear();

            cls_Etc clsE = new cls_Etc();
            clsE.Read_IriSuryo(ref _nIrisu, ref _nSuryo);

            ListViewItem li = new ListViewItem();
            ColumnHeader ch;
            int nMaxCol = 0;
            int j = 0;

            ch = new ColumnHeader();
            ch.Text = "項目名";
            ch.Width = 100;//数量Edit長さ
            this.listView1.Columns.Add(ch);

            //何列に表示するのか求める
            if (_nIrisu.Count > _nSuryo.Count)
                nMaxCol = _nIrisu.Count;
            else
                nMaxCol = _nSuryo.Count;

            // w starts at the full width, so the test is true on every pass and the list grows 50
            // pixels per column; 5 columns widen it by 250.
            int w = listView1.Width;
            //列ヘッダ作成
            li.Text = "入数";
            for (j = 0; j < nMaxCol; j++)
            {
                ch = new ColumnHeader();
                ch.Text = (j + 1).ToString();
                ch.Width = 50;
                w += ch.Width;
                this.listView1.Columns.Add(ch);
                if (w > listView1.Width)
                    listView1.Width += ch.Width;
            }

            // The item made before the loop is replaced here, so only these two rows are added.
            li = new ListViewItem();
            li.Text = "入数";
            for (j = 0; j < _nIrisu.Count; j++)
            {
                li.SubItems.Add(_nIrisu[j].ToString());
            }
            this.listView1.Items.Add(li);

            li = new ListViewItem();
            li.Text = "数量";
            for (j = 0; j < _nSuryo.Count; j++)
            {
                li.SubItems.Add(_nSuryo[j].ToString());
            }
            this.listView1.Items.Add(li);
            this.listView1.FullRowSelect = true;
            // Wired here rather than in the designer; Load calls this method only once, so the
            // handler is attached once.
            this.listView1.MouseDoubleClick += new MouseEventHandler(this.listView1_MouseDoubleClick);
        }

        //「選択肢BOX」ここまで↑
        //email
        private void Write_TabControl3()
        {
            // Rows 0 to 2 go to the account list, row 3 is skipped, and the later rows go to the
            // test list. This matches the layout from Initial_TabControl3 only when _MAIL_strPARA1
            // has three entries.
            cls_Etc clsE = new cls_Etc();
            ArrayList nAccount = new ArrayList();
            ArrayList nMailTest = new ArrayList();
            int nI = listView2.Items.Count;
            // Columns are counted on row 0, which has the label and value, so j takes only value
            // 1.
            int nJ = listView2.Items[0].SubItems.Count;
            string str = "";
            for (int i = 0; i < nI; i++)
            {
                if (i < 3)
                {
                    for (int j = 1; j < nJ; j++)
                    {
                        str = listView2.Items[i].SubItems[j].Text;
                        nAccount.Add(str);
                    }
                }
                else if (i == 3)
                {
                    // Row 3 is the blank separator row that Initial_TabControl3 adds between the
                    // two groups.
                    continue;
                }
                else
                {
                    for (int j = 1; j < nJ; j++)
                    {
                        str = listView2.Items[i].SubItems[j].Text;
                        nMailTest.Add(str);
                    }
                }
            }
            clsE.Write_MailPara(nAccount, nMailTest);
        }
        private void Initial_TabControl3()
        { 
            this.listView2.View = View.Details;
            this.listView2.Items.Clear();
            this.listView2.Columns.Clear();

            cls_Etc clsE = new cls_Etc();
            ArrayList nAccount = new ArrayList();
            ArrayList nMailTest = new ArrayList();
            // Both lists are filled by reference and are indexed below by label position; each
            // must be at least as long as its label array.
            clsE.Read_MailPara(ref nAccount,ref nMailTest);

            ListViewItem li = new ListViewItem();
            ColumnHeader ch;
            int j = 0;

            ch = new ColumnHeader();
            ch.Text = "項目名";
            ch.Width = 150;
            this.listView2.Columns.Add(ch);
            this.listView2.FullRowSelect = true;

            // The item made here is replaced before any row is added, so this has no effect on the
            // list.
            li.Text = "";
            ch = new ColumnHeader();
            ch.Text = "値";
            ch.Width = 250;
            this.listView2.Columns.Add(ch);


            cls_constants2 consts2 = new cls_constants2();
            int nI = 0;
            //----------------
            nI = consts2._MAIL_strPARA1.Length;
            for (j = 0; j < nI; j++)
            {
                li = new ListViewItem();
                li.Text = consts2._MAIL_strPARA1[j];
                li.SubItems.Add(nAccount[j].ToString());
                listView2.Items.Add(li);
            }
            // Blank separator row with no value subitem; double-clicking it never opens an input
            // box.
            li = new ListViewItem();
            listView2.Items.Add(li);
            //---------------
            nI = consts2._MAIL_strPARA2.Length;
            for (j = 0; j < nI; j++)
            {
                li = new ListViewItem();
                li.Text = consts2._MAIL_strPARA2[j];
                li.SubItems.Add(nMailTest[j].ToString());
                listView2.Items.Add(li);
            }
        }


        //--------------------------------------
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Swaps in a combo cell only when the clicked column is in _c_DGV_COL and the cell
            // text has no ":". A cell already showing "ID:name" is left as it is.
            int n = e.ColumnIndex;//入力中列
            DataGridView dgv = (DataGridView)sender;
            string s = dgv.CurrentCell.EditedFormattedValue.ToString();

            //Combo":"が入っていないなら
            if (s.IndexOf(":") < 0)
            {
                for (int i = 0; i < _c_DGV_COL.Length; i++)
                {
                    if (_c_DGV_COL[i] == n)
                    {
                        Cell_ComboBox_ADD(e.ColumnIndex);
                    }
                }
            }
        }
        private void Cell_ComboBox_ADD(int Arg_nCol)
        {
            // Replaces the clicked cell with a combo cell that uses the larger font, then fills
            // its choices from the flower master.
            dataGridView1.ReadOnly = false;
            int nCol = Arg_nCol;
            int nRow = dataGridView1.CurrentCell.RowIndex;

            dataGridView1.Rows[nRow].Cells.RemoveAt(nCol);   // Monoのセル代入は置換でなく挿入になるので、先に外す
            // Inside this form the name refers to the nested class below, whose
            // ParseFormattedValue turns the chosen text back into an integer ID.
            dataGridView1[nCol, nRow] = new DataGridViewComboBoxCell();
            dataGridView1[nCol, nRow].ReadOnly = false;
            dataGridView1[nCol, nRow].Style.Font = _fntCombo;

            if (Arg_nCol == _c_DGV_COL[0])
            {
                Make_MulcmbBox(nCol, nRow, 
                    _dtSet_Hana.Tables[0], "Flower_ID", "花名");
            }
        }

        //Monoのコンボセルは表示テキスト{ID:名称}をそのまま値にするので、このフォームでは同名のセルでIDを値にする
        private class DataGridViewComboBoxCell : System.Windows.Forms.DataGridViewComboBoxCell
        {
            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
                TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
            {
                // Returns the part before the first ':', so "3:name" gives 3. Text that is not
                // numeric makes int.Parse throw.
                return int.Parse(formattedValue.ToString().Split(':')[0]);
            }
        }

        /// <summary>
        /// Builds a two-column table of integer key and "key:name" text and attaches it to the cell
        /// already placed at col,row. For example, key 3 with name X shows as "3:X".
        /// </summary>
        private void Make_MulcmbBox(int col, int row, System.Data.DataTable Arg_tbl,string ITEM_KEY,string ITEM_NAME)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(ITEM_KEY, typeof(Int32));
            dt.Columns.Add(ITEM_NAME, typeof(String));

            for (int i = 0; i < Arg_tbl.Rows.Count; i++)
            {
                //省く
                if (Arg_tbl.Rows[i].ItemArray[1] != null)                
                {
                    // Column 0 of the master table is the key and column 1 is the name; the
                    // display text joins them with ':'.
                    dt.Rows.Add(Arg_tbl.Rows[i].ItemArray[0],
                                Arg_tbl.Rows[i].ItemArray[0].ToString() + ":" + 
                                Arg_tbl.Rows[i].ItemArray[1].ToString());
                }
            }
            // Used only to hold the table; its DataSource is copied to the grid cell below.
            DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
            cell.DataSource = dt;
            cell.ValueMember = ITEM_KEY;       //Data参照用
            cell.DisplayMember = ITEM_NAME;    //表示テキスト

            ((DataGridViewComboBoxCell)(this.dataGridView1[col, row])).DataSource = cell.DataSource;
            ((DataGridViewComboBoxCell)(this.dataGridView1[col, row])).ValueMember = ITEM_KEY;
            ((DataGridViewComboBoxCell)(this.dataGridView1[col, row])).DisplayMember = ITEM_NAME;
        }

        /// <summary>
        /// When the current cell is in a combo column, sends its shown text to SetData_DellCmbBox,
        /// which turns it back into an integer text cell.
        /// </summary>
        private void dataGridView1_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            int c = dataGridView1.CurrentCell.ColumnIndex;
            int r = dataGridView1.CurrentCell.RowIndex;

            for (int i = 0; i < _c_DGV_COL.Length; i++)
            {
                if (_c_DGV_COL[i] == c)
                {
                    Type t = dataGridView1[c, r].GetType();
                    // Compares Type.Name, so the nested combo class matches as well as the
                    // standard one; both are named DataGridViewComboBoxCell.
                    if (t.Name == "DataGridViewComboBoxCell" || t.Name == "DataGridViewTextBoxCell")
                    {
                        string s = dataGridView1.CurrentCell.EditedFormattedValue.ToString();

                        if (s != null && dataGridView1.CurrentCell.ErrorText == "")
                        {
                            SetData_DellCmbBox(s, c, r);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Keeps the text before ':', so "3:X" gives 3 and a plain "3" stays 3. It then swaps in a
        /// text cell of type Int32 holding that number.
        /// </summary>
        private void SetData_DellCmbBox(string strValue, int col, int row)
        {
            //comboData  {ID:名称}
            string[] strValues;
            try
            {
                strValues = strValue.Split(':');
                string s = "";
                if (strValues.Length > 1)
                {
                    //{ID:名称}
                    s = strValues[0];
                }
                else
                {
                    s = strValue;
                }
                // The cell is removed and replaced before int.Parse runs. If parsing fails, the
                // new text cell is left without the value and no message is shown.
                dataGridView1.Rows[row].Cells.RemoveAt(col);   // Monoのセル代入は置換でなく挿入になるので、先に外す
                dataGridView1[col, row] = new System.Windows.Forms.DataGridViewTextBoxCell();
                //new でエラー迂回する
                dataGridView1.Rows[row].Cells[col].Dispose();
                dataGridView1.Rows[row].Cells[col].ValueType = typeof(Int32);
                dataGridView1.Rows[row].Cells[col].Value = int.Parse(s);
            }
            catch (Exception ee)
            {
                string s = ee.Message;
            }
        }
        /// <summary>
        /// Attaching any handler stops the grid from showing its own error dialog; Cancel is set to
        /// false.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
            }
            catch (Exception eE)
            {
                MsgBox2Err("dataGridView1_DataError=" + eE.Message);
            }
            e.Cancel = false;
        }

        /// <summary>
        /// Trims the edited text of four text columns and stores it in the cell. A title longer
        /// than 15 characters, such as one of 16, triggers a warning but is still stored.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;

            int c = dataGridView1.CurrentCell.ColumnIndex;
            int r = dataGridView1.CurrentCell.RowIndex;
            //------------------------
            int[] strH ={
                        (int)CST_DAY10P01_be.口座NO,
                        (int)CST_DAY10P01_be.予備１,
                        (int)CST_DAY10P01_be.予備２,
                        (int)CST_DAY10P01_be.伝票タイトル,
                        };
            if (c == strH[0]
                || c == strH[1]
                || c == strH[2]
                || c == strH[3])
            {
                string s0 = dataGridView1.CurrentCell.EditedFormattedValue.ToString();
                dataGridView1.Rows[r].Cells[c].Value = s0.Trim();

                //伝票タイトル 15 文字以内にする
                if (strH[3]==c && s0.Trim().Length > 15)
                {
                    MsgBox2Err("【伝票タイトル】文字数が" + 15 + "文字以内にしてください！");
                }
            }
        }

        /// <summary>
        /// 年度更新
        /// </summary>
        private void btn_YearUpDate_Click(object sender, EventArgs e)
        {
           // Runs the year update directly, with its own confirmation step.
           YearUpDate();
        }
        /// <summary>
        /// 年度更新
        /// </summary>
        public void YearUpDate()
        {
            //確認
            int w年度開始 = _db_com._n対象年度;
            // Target year Y and start month M from _db_com. The shown period runs from month M of
            // Y−1 to the day before month M of Y, and the backup folder is named Y−1.
            int w年度開始月 = _db_com._n年度開始月;
            DateTime dtFrom = DateTime.Parse(w年度開始 + "/" + w年度開始月 + "/01");//20180401
            DateTime dtTo = dtFrom.AddYears(-1);
            DateTime dtTo2 = dtFrom.AddDays(-1);
            string strMsg = "";
            strMsg = "【年度更新】作業を行います。\r\n";
            strMsg = strMsg + "対象期間：" + dtTo.ToShortDateString() + "～" + dtTo2.ToShortDateString() + "\r\n";
            strMsg = strMsg + "フォルダ：[" + dtTo.Year.ToString() + "]を作成後、データバックアップを行います。\r\n\r\n";
            strMsg = strMsg + "そして全データを削除します。イイですか？";

            DialogResult ret = MessageBox.Show(
                strMsg, "確認", MessageBoxButtons.OKCancel);

            if (ret == DialogResult.OK)
            {
                cls_Etc etc = new cls_Etc();
                String strPath0 = "";
                int nResult = 1;
                // Reads the base backup folder into strPath0; the backup goes into its BAK\<year>
                // subfolder.
                etc.Read_BKFOLDER(ref strPath0, ref nResult);

                //0 現在フォルダ
                string strPath1 = System.Windows.Forms.Application.StartupPath;
                //1 バックアップ[\BAK]
                string strPath2 = strPath0 + @"\BAK";
                //2 [2016]年度
                string strPath3 = strPath2 + @"\" + dtTo.Year.ToString();
                strMsg = "";

                //指定テーブル[t_日報]にデータがあるか確認
                string strTable = "t_日報入力";
                cls_AccDbDao accDbDao = new cls_AccDbDao();
                // Counts the records first: 0 means no data and a negative value means the count
                // failed. Either one stops the process before any backup or delete.
                int n = accDbDao.Get_RecNum("SELECT * FROM " + strTable);
                if (n <= 0)
                {
                    if (n == 0)
                        strMsg = strTable + "にデータがありません。";
                    else
                        strMsg = strTable + "データ数取得時にエラー発生しました。";

                    strMsg += "\r\n 処理を中断します。";
                    MessageBox.Show(strMsg, _MsgTytle);
                }
                else
                {
                    //バックアップ[1]-------
                    int nCode = etc.BackUp_DbData_Flower(strPath1, strPath3, 1, 0, 0);
                    // A positive code means files were copied. A negative code aborts before the
                    // delete. Zero means nothing needed copying, and the delete still goes ahead.
                    if (nCode > 0)
                    {
                        strMsg = "ファイルのバックアップに成功しました。";
                    }
                    else
                    {
                        if (nCode < 0)
                        {
                            strMsg = "ファイルのバックアップに失敗しました。";
                            MessageBox.Show(strMsg, _MsgTytle);
                            return;
                        }
                        else
                        {
                            strMsg = "[log][output]フォルダ内にバックアップするファイルが有りませんでした。";
                        }
                    }

                    //全データ削除部分の生成------↓
                    cls_AccDbAdo accDbAdo = new cls_AccDbAdo();
                    // Empties t_日報入力; the message collected so far is shown along with the delete
                    // result.
                    bool bResult = accDbAdo.Delete_DataALL(strTable, "");
                    if (bResult) strMsg += "\r\n\r\n「日報データ」を全削除しました。";
                    //------------------↑

                    if (strMsg != "") System.Windows.Forms.MessageBox.Show(strMsg, _MsgTytle);
                }
            }
        }

        //テスト用
        private void btn_test_Click(object sender, EventArgs e)
        {
            // nNo is fixed at 1, so only the conversion branch runs; the button is hidden in Load
            // anyway.
            int nNo = 1;
            switch (nNo)
            {
                case 0://日報全データの削除
                    string sTEST = "日報データの全削除します。";
                    System.Windows.Forms.MessageBox.Show(sTEST, "【確認】");
                    Dell_DbDataAll();
                    break;
                case 1://MDB変換
                    string strTitle = "MDB変換";
                    string strMsg2 = "Acc2003 " + strTitle;
                    string strDB_Flower = "PrisaNo21_be.mdb";
                    string strDB_Flower2 = "PrisaNo22_be.mdb";
                    string strMsg = "[" + strDB_Flower + "]\r\n[" + strDB_Flower2 + "]\r\nを" + strMsg2 + "します。イイですか？";

                    DialogResult ret = MessageBox.Show(
                        strMsg, "【確認】", MessageBoxButtons.OKCancel);
                    if (ret == DialogResult.Cancel) return;

                    cls_AccDbDao accDbDao = new cls_AccDbDao();
                    int nA = accDbDao.ConvDB_To2K(strDB_Flower);
                    int nB = accDbDao.ConvDB_To2K(strDB_Flower2);
                    // A message appears only when both files give 1 or both give 0; mixed results
                    // show nothing.
                    if (nA == 1 && nB == 1)
                        System.Windows.Forms.MessageBox.Show(strMsg2 + "に成功しました。", strTitle);
                    if (nA == 0 && nB == 0)
                        System.Windows.Forms.MessageBox.Show(strMsg2 + "する必要なしです。", strTitle);
                    break;
            }
        }
        /// <summary>
        /// Deletes every row of t_日報入力 without the count or backup steps of YearUpDate.
        /// </summary>
        private void Dell_DbDataAll()
        {
            //指定テーブル--------
            string strTable = "t_日報入力";
            cls_AccDbAdo accDbAdo = new cls_AccDbAdo();
            bool bResult = accDbAdo.Delete_DataALL(strTable, "");
            if (bResult) System.Windows.Forms.MessageBox.Show("「日報データ」を全削除しました。");
        }
    }
}
