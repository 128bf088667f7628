/*
 * Edits one flower table over OleDb in a grid. SELECT * fills a DataSet bound to dataGridView1,
 * and UpdateDB turns each row's RowState into a parameterised INSERT, UPDATE or DELETE. DeleteDB
 * and AddDB_MS instead send direct statements by key and then reload through Db_Disp. The form
 * opens and closes _OleConn around every single command, and _Item_ID_MAX, refreshed on each
 * reload, supplies the next key for inserts. Load must run Db_Disp before touching grid columns,
 * because the columns only exist once the filled table is bound.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Collections;
using System.Management;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using flower_assist_05.Properties;

namespace flower_assist_05
{
    ///=============================================================
    /// <summary>
    /// 花マスター
    /// </summary>
    ///=============================================================
    public partial class Frm_MsHana : System.Windows.Forms.Form
    {
        //■メッセージ関連
        private string _MsgTytle = "花マスター";       //タイトル
        private string _MsgTytle_Err = "エラーメッセージ"; //タイトル

        //■データベース関連
        private OleDbConnection _OleConn;           //データベース接続
        private OleDbDataAdapter _OleDA;            //データーセットに接続するためのアダプター
        private string _c_TABLE1 = "t_花マスター";  //データベーステーブル名
        /// <summary>
        /// Every SQL string in this form concatenates this column name, and for deletes, updates
        /// and inserts also the key value, straight into the statement text.
        /// </summary>
        private string _c_KEY_ID1 = "Flower_ID";    //キーとなる項目ＩＤ

        /// <summary>
        /// UpdateDB reads only index 0 of this array, so any further name added here would not be
        /// written back.
        /// </summary>
        private string[] _c_ITEMS = new string[]    //表示するフィールド
        {
            "花名",
        };
        /// <summary>
        /// Db_Disp replaces this object rather than refilling it; Tables[0] of the current instance
        /// is what the grid is bound to.
        /// </summary>
        private DataSet _dtSet = new DataSet();

        /// <summary>
        /// A new int[1] holds a single 0, so only column 0 is locked; that is the same column
        /// DeleteRow_DataGrid reads as the row ID.
        /// </summary>
        private int[] _c_DGV_COL_DISABLE = new int[1];      //入力禁止にするグリッドビュー項目番号

        //最大ＩＤ取得処理用
        static private int _ITEM_MAX = 100;     //最大ＩＤの絞り込み対象
        /// <summary>
        /// Largest key below _ITEM_MAX, set by Get_Key_ID_MAX and raised by one after each
        /// successful insert. Example: with keys 1, 2, 5 and 150, it is 5 and the next insert uses
        /// 6.
        /// </summary>
        private int _Item_ID_MAX = 0;           //対象ＩＤのＭＡＸ   

        /// <summary>
        /// 花マスター　コンストラクタ
        /// </summary>
        public Frm_MsHana()
        {
            // Must come first: the lines below touch button00 and the menu items that
            // InitializeComponent creates.
            InitializeComponent();

            // データベース Common 接続クラス
            var dbCom = new cls_Db_Com();
            // Only the connection object is kept; each method here opens it just before a command
            // and closes it in a finally block.
            _OleConn = dbCom._OleConn;

            //開発目的使用の非表示設定
            button00.Visible = false;
            // The same delete and add actions remain reachable through button2 and button3.
            行追加ToolStripMenuItem.Visible = false;
            行削除ToolStripMenuItem.Visible = false;
        }

        // ****************************************************************
        // 花マスター　ロード
        // ****************************************************************
        private void Frm_MsHana_Load(object sender, System.EventArgs e)
        {
            // The grid is sized from the form, and the leftover margins are stored so
            // Frm_MsHana_Resize can keep the same gap. Example: a form 450 wide with a 430-wide
            // grid gives a margin of 20, so at width 600 the grid becomes 580.
            dataGridView1.Width = this.Width - 20;
            dataGridView1.Height = this.Height - 120;
            dataGridView1.ScrollBars = ScrollBars.Both;
            _iniMargin_Width = this.Size.Width - dataGridView1.Width;
            _iniMargin_Height = this.Size.Height - dataGridView1.Height;

            // 指定したデーターを一覧表示
            Db_Disp();

            //入力禁止にするグリッドビュー項目インデックスを入力禁止にする
            //表示色も変更
            for (int i = 0; i < _c_DGV_COL_DISABLE.Length; i++)
            {
                // This runs after Db_Disp because the columns come from the bound table; each
                // index here must be below the column count.
                dataGridView1.Columns[_c_DGV_COL_DISABLE[i]].ReadOnly = true;
                dataGridView1.Columns[_c_DGV_COL_DISABLE[i]].HeaderCell.Style.BackColor = Color.LightBlue;
                dataGridView1.Columns[_c_DGV_COL_DISABLE[i]].DefaultCellStyle.BackColor = Color.LightBlue;
            }

            //データグリッド初期設定
            //フォーカス
            dataGridView1.Focus();
            // Column 1 is the first editable column, since column 0 is read-only. Row 0 exists
            // even on an empty table because of the grid's new-row line.
            dataGridView1.CurrentCell = dataGridView1[1, 0];
            this.BindingContext[dataGridView1.DataSource].CancelCurrentEdit();   // Monoが新しい行の位置で足した空行を取り消す
            // Select returns an array, so deleting while looping is allowed; calling Delete on an
            // Added row removes it from the table outright, so no INSERT is later built for it.
            foreach (DataRow dr in _dtSet.Tables[0].Select("", "", DataViewRowState.Added)) dr.Delete();
        }
        // ****************************************************************
        // 指定したデーターを一覧表示
        // ****************************************************************
        private void Db_Disp()
        {
            // SELECT * makes the grid's column order follow the table's column order.
            _OleDA = new OleDbDataAdapter("SELECT * FROM " + _c_TABLE1, _OleConn);

            //自動でデーターアダプター作成
            var ccb = new OleDbCommandBuilder(_OleDA);
            if (dataGridView1.DataSource != null) this.BindingContext[dataGridView1.DataSource].CancelCurrentEdit();   // Monoが新しい行の位置で足した空行を取り消す
            _dtSet = new DataSet();   // 新しい表につなぐ(Monoのグリッドは同じ表の詰め直しを表示しない)
            _dtSet.Clear();
            if (_dtSet.Tables.Count > 0)_dtSet.Tables[0].Columns.Clear();
            // Fill creates Tables[0] with every row Unchanged, so UpdateDB only acts on edits made
            // after this point.
            _OleDA.Fill(_dtSet);

            //ビューに接続
            dataGridView1.DataSource = _dtSet.Tables[0];
            // The ID maximum is re-read on every reload, so it follows deletes and inserts made
            // elsewhere.
            dataGridView1.Update();

            //対象ＩＤのＭＡＸを取得
            Get_Key_ID_MAX();
        }

        // ****************************************************************
        // DB更新ボタンクリック
        // ****************************************************************
        private void button1_Click(object sender, EventArgs e)
        {
            // EndEdit pushes pending cell edits into each row, so its RowState becomes Modified or
            // Added before UpdateDB inspects it.
            foreach (DataRow dr in _dtSet.Tables[0].Rows) dr.EndEdit();   // 編集中の行を確定
            this.BindingContext[dataGridView1.DataSource].CancelCurrentEdit();   // Monoが新しい行の位置で足した空行を取り消す
            foreach (DataRow dr in _dtSet.Tables[0].Select("", "", DataViewRowState.Added)) dr.Delete();
            // -1 matches none of the forced modes 0, 1 or 2, so each row's own RowState decides
            // which statement is built.
            UpdateDB(-1);       //-1:DataRowionで判断
        }
        // ****************************************************************
        // 花マスター　戻る
        // ****************************************************************
        private void btn_Ret_Click(object sender, EventArgs e)
        {
            Close();
        }
        // ****************************************************************
        // 対象ＩＤのＭＡＸを取得
        // Int32.MaxValueが返されて桁オーバーになるため、100未満に絞り込み
        // ****************************************************************
        private void Get_Key_ID_MAX()
        {
            // Example result: SELECT MAX(Flower_ID) AS ID_MAX FROM t_花マスター WHERE Flower_ID <100.
            string sql = "SELECT MAX(" + _c_KEY_ID1 + ") AS ID_MAX " + " FROM " + _c_TABLE1;
            sql += " WHERE " + _c_KEY_ID1 + " <" + _ITEM_MAX.ToString();

            //SQLのSELECT文と接続文字列を使ってSQLクエリを作成する
            var dbAdp = new OleDbDataAdapter(sql, _OleConn);

            //仮想テーブルを作成する
            var tbl = new DataSet();
            tbl.Clear();
            if (tbl.Tables.Count > 0) tbl.Tables[0].Columns.Clear();
            dbAdp.Fill(tbl);

            //MAXＩＤを取得する
            object[] ar = tbl.Tables[0].Rows[0].ItemArray;
            if (ar[0] != null && ar[0] != DBNull.Value)
            {
                // With no usable maximum, the else branch leaves _Item_ID_MAX at its previous
                // value, 0 on the first load, so the next insert would use key 1.
                _Item_ID_MAX = int.Parse(ar[0].ToString());
            }
            else
            {
                MessageBox.Show("「" + _c_TABLE1 + "」で最大ＩＤが取得できません。", _MsgTytle_Err);
            }

            tbl.Dispose();
            dbAdp.Dispose();
        }

        //------------------------------------------------------------------
        // 行削除
        //------------------------------------------------------------------
        private void DeleteRow_DataGrid()
        {
            this.BindingContext[dataGridView1.DataSource].CancelCurrentEdit();   // Monoが新しい行の位置で足した空行を取り消す
            // The placeholder row is removed first, so it cannot be counted among the selected
            // rows below.
            foreach (DataRow dr in _dtSet.Tables[0].Select("", "", DataViewRowState.Added)) dr.Delete();
            // 削除しますか？
            DialogResult result = MessageBox.Show(
                                        "本当に削除しますか？",
                                        "確認",
                                        MessageBoxButtons.OKCancel);
            if (result == System.Windows.Forms.DialogResult.Cancel)
            {
            }
            else
            {
                ArrayList aryList = new ArrayList();

                // SelectedRows only contains rows selected as whole rows; a plain cell selection
                // leaves the list empty and nothing is deleted.
                foreach (DataGridViewRow row in dataGridView1.SelectedRows)
                {
                    object nn = dataGridView1.Rows[row.Index].Cells[0].Value;        //行のID
                    // A row whose first cell is null, such as the grid's new-row line, is skipped.
                    if (nn != null)
                    {
                        int iNo = int.Parse(nn.ToString());
                        aryList.Add(iNo);
                    }
                }
                // With no collected IDs, nothing is sent and no reload happens.
                if (aryList.Count > 0)
                {
                    DeleteDB(aryList);
                }
            }
        }

        //------------------------------------------------------------------
        // 行削除時のＤＢ処理
        //------------------------------------------------------------------
        private void DeleteDB(ArrayList aryList)
        {
            string sql = "";
            string key1 = _c_KEY_ID1;
            string t1 = _c_TABLE1;

            bool sw = false;
            int iCnt = 0;

            // One command is reused and the connection is opened and closed per ID, so a failing
            // ID shows a message and the loop carries on. Example: three IDs with one failure
            // reports 削除数=2.
            OleDbCommand cmd = _OleConn.CreateCommand();
            for (int i = 0; i < aryList.Count; i++)
            {
                sql = "";
                sql = "DELETE FROM " + t1 + " WHERE ";
                sql = sql + key1 + "= " + aryList[i];

                //DB更新
                try
                {
                    cmd.CommandText = sql;
                    _OleConn.Open();
                    cmd.ExecuteNonQuery();
                    sw = true;
                    iCnt += 1;
                }
                catch (Exception err)
                {
                    MessageBox.Show("削除実行エラー Err=" + err.Message, _MsgTytle_Err);
                }
                finally
                {
                    _OleConn.Close();
                }
            }

            //指定したデーターを一覧表示
            Db_Disp();

            if (sw)
            {
                MessageBox.Show("DB削除しました。削除数=" + iCnt.ToString(), _MsgTytle);
            }
        }

        //------------------------------------------------------------------
        // 行追加時のＤＢ処理_マスター
        //------------------------------------------------------------------
        private void AddDB_MS()
        {
            // 追加しますか？
            DialogResult result = MessageBox.Show(
                                        "本当に追加しますか？",
                                        "確認",
                                        MessageBoxButtons.OKCancel);
            if (result == System.Windows.Forms.DialogResult.Cancel)
            {
            }
            else
            {
                string sql = "";
                string key1 = _c_KEY_ID1;
                string t1 = _c_TABLE1;
                bool sw = false;

                OleDbCommand cmd = _OleConn.CreateCommand();
                // The new key is the cached maximum plus one. Example: maximum 5 gives key 6.
                string nn = (_Item_ID_MAX + 1).ToString();

                sql = "INSERT INTO " + t1;
                sql += "(" + key1 + ") ";
                // Only the key column is supplied; the name is entered later in the grid and sent
                // with DB更新.
                sql += " VALUES (" + nn + ");";

                //DB更新
                try
                {
                    cmd.CommandText = sql;
                    _OleConn.Open();
                    cmd.ExecuteNonQuery();
                    sw = true;
                    // Incremented only after ExecuteNonQuery succeeds; Db_Disp then re-reads the
                    // maximum anyway.
                    _Item_ID_MAX += 1;
                }
                catch (Exception err)
                {
                    MessageBox.Show("追加実行エラー Err=" + err.Message, _MsgTytle_Err);
                }
                finally
                {
                    _OleConn.Close();
                }

                //指定したデーターを一覧表示
                Db_Disp();

                if (sw)
                {
                    MessageBox.Show("DB追加しました。", _MsgTytle);
                }
            }
        }

        //------------------------------------------------------------------
        // ＤＢ更新時のＤＢ処理
        // sw=-1:Ｍｓｇ  sw=0:Addのみ sw=1:Deleteのみ sw=2:Modifyのみ
        //------------------------------------------------------------------
        private void UpdateDB(int SW)
        {
            string sql = "";
            string vals = "";
            string t1 = "";
            int iCnt = 0;
            string key1 = _c_KEY_ID1;
            bool sw = false;
            bool swErr = false;

            // データテーブル
            // DataTableを取得するには、DataSetを取得してから。
            try
            {
                // コマンド取得
                OleDbCommand cmd = _OleConn.CreateCommand();

                //DataGridViewのDataSourceプロパティにはDataTableを指定しています。
                DataTable tables = (DataTable)dataGridView1.DataSource;

                //追加や削除、変更されたら行だけSQL文を作成してデータベースを更新しています。
                foreach (DataRow row in tables.Rows)
                {
                    t1 = _c_TABLE1;
                    // The command is shared across rows, so each row's parameters are cleared
                    // before new ones are added.
                    cmd.Parameters.Clear();

                    //Value部生成 (削除行は値が読めないので作らない)
                    vals = "";
                    // Reading current values of a Deleted row throws, so vals stays empty and only
                    // the original key is used below.
                    if (row.RowState != DataRowState.Deleted)
                    {
                        // OleDb binds ? placeholders by position, not by name, so parameters must
                        // be added in the same order the ? marks appear in vals.
                        vals = vals + key1 + "=?, ";
                        cmd.Parameters.AddWithValue("@" + key1, row[key1]);

                        //１件情報取得
                        if (row[_c_ITEMS[0]] == null || row[_c_ITEMS[0]].ToString().Length == 0)
                            vals = vals + _c_ITEMS[0] + "=null"; //nullはシングルコーテーションで囲まない理由は、DB側で判断しているため。最後項目の為、カンマ付与しない
                        else
                        {
                            // Example: a row with a name gives vals "Flower_ID=?, 花名=?" with two
                            // parameters; an empty name gives "Flower_ID=?, 花名=null" with one.
                            vals = vals + _c_ITEMS[0] + "=?";           //最後項目の為、カンマ付与しない
                            cmd.Parameters.AddWithValue("@" + _c_ITEMS[0], row[_c_ITEMS[0]]);
                        }
                    }
                    ///////////////////////////////////////////////////////////////////////////////

                    //行挿入 or 行削除 or 行修正
                    if (row.RowState == DataRowState.Added || (SW == 0))
                    {
                        // The first Replace strips "=?" and "=null" to leave the column list
                        // "Flower_ID, 花名"; the second strips "name=" to leave values such as "?,
                        // ?" or "?, null".
                        sql = "INSERT INTO " + t1 + " (" + Regex.Replace(vals, @"\s*=\s*(\?|null)", "") + ") VALUES (";   // 「項目=値」を列名と値に分ける
                        sql = sql + Regex.Replace(vals, @"[^,\s]+\s*=\s*", "") + ")";

                    }
                    else if (row.RowState == DataRowState.Deleted || (SW == 1))
                    {
                        // DELETE uses no placeholders, so any parameters from earlier rows are
                        // dropped.
                        cmd.Parameters.Clear();
                        sql = "DELETE FROM " + t1 + " WHERE ";
                        // The key is appended as text from the Original version, since a Deleted
                        // row has no current values.
                        sql = sql + key1 + "= " + row[key1, DataRowVersion.Original];   // 削除行はキーとなるフィールドがnullとなる代わりにOriginalな値がとれる
                    }
                    else if (row.RowState == DataRowState.Modified || (SW == 2))
                    {
                        sql = "UPDATE " + t1 + " SET ";
                        sql += vals;
                        sql += " WHERE ";
                        // The WHERE clause uses the original key, so editing the ID cell updates
                        // the old record and writes the new key through SET.
                        sql = sql + key1 + "= " + row[key1, DataRowVersion.Original];
                    }
                    else
                    {
                        continue;
                    }

                    // Unchanged rows only get this far through a forced SW mode, and they are
                    // skipped here.
                    if (row.RowState != DataRowState.Unchanged)
                    {
                        //DB更新
                        try
                        {
                            cmd.CommandText = sql;
                            _OleConn.Open();
                            cmd.ExecuteNonQuery();
                            sw = true;
                            iCnt += 1;
                        }
                        catch (Exception err)
                        {
                            MessageBox.Show("更新実行エラー Err=" + err.Message, _MsgTytle_Err);
                            swErr = true;
                        }
                        finally
                        {
                            _OleConn.Close();
                        }
                    }
                }

                // Accepting removes Deleted rows and marks Added and Modified rows Unchanged. If
                // any row failed, nothing is accepted, so the next press sends every pending row
                // again.
                if (!swErr) foreach (DataRow r in tables.Select("", "", DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted)) r.AcceptChanges();   // 全部書けたら行を確定する(もう一度押しても同じSQLを送らない)

                // sw is true when at least one statement succeeded, even if others failed.
                if (sw)
                {
                    MessageBox.Show("DB更新しました。更新数=" + iCnt.ToString(), _MsgTytle);
                }
            }
            catch (Exception err)
            {
                // This catches failures outside the per-row try, such as the DataSource cast or
                // looking up a missing column.
                MessageBox.Show("DB更新_ERR=" + err.Message, _MsgTytle_Err);
            }
        }



        //--------------------------------------------------------------------------------
        private void Frm_MsHana_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }


        //--------------------------------------------------------------------------------
        // フォームの大きさが変わったら、ウインドウが小さくならないうちは、コントロールのサイズ変更
        //--------------------------------------------------------------------------------
        private void Frm_MsHana_Resize(object sender, EventArgs e)
        {
            // The grid keeps the margins captured in Frm_MsHana_Load, so it grows and shrinks with
            // the form.
            dataGridView1.Width = this.Size.Width - _iniMargin_Width;
            dataGridView1.Height = this.Size.Height - _iniMargin_Height;
        }

        //フォームサイズ不変用
        private int _iniMargin_Width;
        private int _iniMargin_Height;

        private void button2_Click(object sender, EventArgs e)
        {
            DeleteRow_DataGrid();
        }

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

            //ヘッダー行only以外の場合右クリックに反応
            if (!(e.RowIndex < 0))
            {
                // Header cells have RowIndex -1 and get no menu.
                e.ContextMenuStrip = contextMenuStrip1;
            }
        }






    }

}
