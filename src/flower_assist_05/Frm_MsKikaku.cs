/*
 * A maintenance grid for t_規格名マスター. Db_Disp loads the whole table into a fresh DataSet bound to
 * dataGridView1 and refreshes _Item_ID_MAX through Get_Key_ID_MAX. DB更新 turns each changed grid
 * row into its own INSERT, UPDATE or DELETE in UpdateDB. 行追加 inserts a row holding only the next
 * key, and 行削除 deletes the keys of the selected rows; both reload with Db_Disp afterwards. Every
 * statement opens _OleConn, taken from cls_Db_Com, and closes it again in finally. Load must run
 * Db_Disp before any handler reads dataGridView1.DataSource or _dtSet.Tables[0].
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Text.RegularExpressions;

namespace flower_assist_05
{
    public class Frm_MsKikaku : Form
    {
        private string _MsgTytle = "規格名マスター";
        private string _MsgTytle_Err = "エラーメッセージ";

        private string _c_TABLE1 = "t_規格名マスター";
        /// <summary>
        /// Key column used to build every INSERT, UPDATE and DELETE, and used for the MAX lookup.
        /// </summary>
        private string _c_KEY_ID1 = "Standerd_ID";

        /// <summary>
        /// Get_Key_ID_MAX only looks at keys below this value, so new rows are numbered after the
        /// highest key under 100, whatever larger keys exist.
        /// </summary>
        private static int _ITEM_MAX = 100;

        /// <summary>
        /// Non-key columns that UpdateDB writes, read by index 0 and 1. The second name is wrapped
        /// in brackets in the SQL, and the first is not.
        /// </summary>
        private string[] _c_ITEMS = new string[]{"規格名","check"};

        private DataSet _dtSet = new DataSet();
        /// <summary>
        /// Holds a single 0, so Load locks and tints only grid column 0, the first column returned
        /// by SELECT *.
        /// </summary>
        private int[] _c_DGV_COL_DISABLE = new int[1];
        /// <summary>
        /// Highest key below _ITEM_MAX. AddDB_MS inserts this plus one. It stays 0 until a MAX is
        /// read.
        /// </summary>
        private int _Item_ID_MAX = 0;

        public Frm_MsKikaku()
            
        {
            InitializeComponent();

            cls_Db_Com dbcom = new cls_Db_Com();
            _OleConn = dbcom._OleConn;

            // The TBL表示 button and both context-menu items are hidden; the 行削除 and 行追加 buttons
            // remain.
            button00.Visible = false;
            行追加ToolStripMenuItem.Visible = false;
            行削除ToolStripMenuItem.Visible = false;
         }
        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_MsKikaku));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.行削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.行追加ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_Ret = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button00 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.Location = new System.Drawing.Point(6, 59);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(410, 247);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellContextMenuStripNeeded += new System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventHandler(this.dataGridView1_CellContextMenuStripNeeded);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.行削除ToolStripMenuItem,
            this.行追加ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(113, 48);
            // 
            // 行削除ToolStripMenuItem
            // 
            this.行削除ToolStripMenuItem.Name = "行削除ToolStripMenuItem";
            this.行削除ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.行削除ToolStripMenuItem.Text = "行削除";
            this.行削除ToolStripMenuItem.Click += new System.EventHandler(this.行削除ToolStripMenuItem_Click);
            // 
            // 行追加ToolStripMenuItem
            // 
            this.行追加ToolStripMenuItem.Name = "行追加ToolStripMenuItem";
            this.行追加ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.行追加ToolStripMenuItem.Text = "行追加";
            this.行追加ToolStripMenuItem.Click += new System.EventHandler(this.行追加ToolStripMenuItem_Click);
            // 
            // btn_Ret
            // 
            this.btn_Ret.Location = new System.Drawing.Point(348, 12);
            this.btn_Ret.Name = "btn_Ret";
            this.btn_Ret.Size = new System.Drawing.Size(67, 23);
            this.btn_Ret.TabIndex = 10;
            this.btn_Ret.Text = "戻る";
            this.btn_Ret.UseVisualStyleBackColor = true;
            this.btn_Ret.Click += new System.EventHandler(this.btn_Ret_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(84, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(67, 23);
            this.button1.TabIndex = 9;
            this.button1.Text = "DB更新";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button00
            // 
            this.button00.Location = new System.Drawing.Point(6, 12);
            this.button00.Name = "button00";
            this.button00.Size = new System.Drawing.Size(63, 23);
            this.button00.TabIndex = 8;
            this.button00.Text = "ＴＢＬ表示";
            this.button00.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(167, 12);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(67, 23);
            this.button2.TabIndex = 11;
            this.button2.Text = "行削除";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(249, 12);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(67, 23);
            this.button3.TabIndex = 12;
            this.button3.Text = "行追加";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // Frm_MsKikaku
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 318);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button00);
            this.Controls.Add(this.btn_Ret);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Frm_MsKikaku";
            this.Text = "規格マスター";
            this.Load += new System.EventHandler(this.Frm_MsKikaku_Load);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.Frm_MsKikaku_Validating);
            this.Resize += new System.EventHandler(this.Frm_MsKikaku_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void Frm_MsKikaku_Load(object sender, EventArgs e)
        {
            dataGridView1.Width = this.Width - 20;     // データグリッドビューの幅をフォームの幅と同じにする
            dataGridView1.Height = this.Height - 120;   // データグリッドビューの高さをフォームの高さと同じにする(120はボタンが見えるように調整した)
            dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Both;  // 縦横のスクロールバーを表示する

            // The margins are taken after the grid is sized, so Frm_MsKikaku_Resize keeps the same
            // gap when the form grows or shrinks.
            _iniMargin_Width = Size.Width - dataGridView1.Width;
            _iniMargin_Height = Size.Height - dataGridView1.Height;

            Db_Disp();
            
            // Needs Db_Disp to have bound the grid first, because the columns only exist once
            // DataSource is set.
            for (int i = 0; i < _c_DGV_COL_DISABLE.Length; i++)
            {
                dataGridView1.Columns[_c_DGV_COL_DISABLE[i]].ReadOnly = true;
                // カラム色設定
                dataGridView1.Columns[_c_DGV_COL_DISABLE[i]].HeaderCell.Style.BackColor = Color.LightBlue;
                dataGridView1.Columns[_c_DGV_COL_DISABLE[i]].DefaultCellStyle.BackColor = Color.LightBlue;
            }
            
            dataGridView1.Focus();
            // This needs row 0 and column 1 to exist in the grid; otherwise the assignment throws.
            dataGridView1.CurrentCell = dataGridView1[1, 0];    //0行目の1列にカーソルをもってくる。
            this.BindingContext[dataGridView1.DataSource].CancelCurrentEdit();   // Monoが新しい行の位置で足した空行を取り消す
            // Rows still in the Added state at this point are removed, so the later DB更新 does not
            // insert a blank row.
            foreach (DataRow dr in _dtSet.Tables[0].Select("", "", DataViewRowState.Added)) dr.Delete();

        }

        /// <summary>
        /// 規格名一覧の取得
        /// </summary>
        private void Db_Disp()
        {
            _OleDA = new OleDbDataAdapter("SELECT * FROM " + _c_TABLE1 , _OleConn);

            // The builder is attached to _OleDA, but UpdateDB writes hand-built SQL and never
            // calls _OleDA.Update.
            OleDbCommandBuilder cb = new OleDbCommandBuilder(_OleDA);

            if (dataGridView1.DataSource != null) this.BindingContext[dataGridView1.DataSource].CancelCurrentEdit();   // Monoが新しい行の位置で足した空行を取り消す
            _dtSet = new DataSet();   // 新しい表につなぐ(Monoのグリッドは同じ表の詰め直しを表示しない)
            _dtSet.Clear();
            if (_dtSet.Tables.Count > 0) _dtSet.Tables[0].Columns.Clear();

            _OleDA.Fill(_dtSet);
            
            dataGridView1.DataSource = _dtSet.Tables[0];

            dataGridView1.Update();

            // Rereads the key MAX after every load, so _Item_ID_MAX follows inserts and deletes
            // made through this form.
            Get_Key_ID_MAX();

        }

        /// <summary>
        /// DB更新ボタン
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Commits pending cell edits so that their RowState is Modified or Added before
            // UpdateDB reads it.
            foreach (DataRow dr in _dtSet.Tables[0].Rows) dr.EndEdit();   // 編集中の行を確定
            this.BindingContext[dataGridView1.DataSource].CancelCurrentEdit();   // Monoが新しい行の位置で足した空行を取り消す
            foreach (DataRow dr in _dtSet.Tables[0].Select("", "", DataViewRowState.Added)) dr.Delete();
            // Passing -1 matches none of the SW checks in UpdateDB, so each row's RowState alone
            // picks the statement.
            UpdateDB(-1);
        }

        /// <summary>
        /// 戻るボタン
        /// </summary>
        private void btn_Ret_Click(object sender, EventArgs e)
        {




            //戻る
            this.Close();


        }

        /// <summary>
        /// 主キーの最大値を取得
        /// </summary>
        private void Get_Key_ID_MAX()
        {

            string SQLstr = "SELECT MAX(" + _c_KEY_ID1 + ") AS ID_MAX  FROM " + _c_TABLE1;
            // Example: keys 1, 2, 5 and 150 give MAX 5, so the next added row gets key 6.
            SQLstr += " WHERE " + _c_KEY_ID1 + " <" + _ITEM_MAX;

            OleDbDataAdapter daMax = new OleDbDataAdapter(SQLstr, _OleConn);

            DataSet dsMax = new DataSet();
            dsMax.Clear();
            if (dsMax.Tables.Count > 0) dsMax.Tables[0].Columns.Clear();

            daMax.Fill(dsMax);
            object[] obj = dsMax.Tables[0].Rows[0].ItemArray;

            // With no key below _ITEM_MAX, MAX returns DBNull and _Item_ID_MAX keeps its previous
            // value; on first load that is 0, so the next insert uses 1.
            if (obj[0] != null && obj[0] != DBNull.Value) //nullの時はMAX値を取得できていない = データ無し。
            {
                _Item_ID_MAX = int.Parse(obj[0].ToString()) ;
            }else
            {
                MessageBox.Show("「" + _c_TABLE1 + "」で最大ＩＤが取得できません。", _MsgTytle_Err);
            }
            dsMax.Dispose();
            daMax.Dispose();


        }


        /// <summary>
        ///  データグリッド見え行削除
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
                //「キャンセル」が選択された時
                //取消
            }
            else
            {

                // Collects the key values first, then deletes them through DeleteDB in one pass.
                ArrayList arr_ID = new ArrayList();  // 配列：削除用

                // select行が使われている?
                foreach (DataGridViewRow row in dataGridView1.SelectedRows)
                {
                    // select行で該当行の先頭セルの値を取得
                    object obj = dataGridView1.Rows[row.Index].Cells[0].Value;

                    // A cell with no value is skipped. A value that is not an integer makes
                    // int.Parse throw.
                    if (obj != null)
                    {
                        int iKey_ID = int.Parse(obj.ToString());
                        arr_ID.Add(iKey_ID); ; //配列：用に保存
                    }
                }

                // 削除処理
                if (arr_ID.Count > 0)
                {

                    DeleteDB(arr_ID);
                }


            }
        }

      
       /// <summary>
       /// 行削除 = SQL-DELETE 実行
       /// </summary>
       /// <param name="aryList"></param>
        private void DeleteDB(ArrayList aryList)
        {
            string strSQL = "";                     //DELETE
            string strKey_ID_TEXT = _c_KEY_ID1;     //キー １
            string strTable = _c_TABLE1;            // テーブル
            bool isSaved = false;
            int row_Count = 0;

            OleDbCommand cmdDelete = _OleConn.CreateCommand();

            // One DELETE per key. A failure is reported and the loop goes on to the next key, so
            // row_Count counts only the successful deletes.
            for (int loop_D = 0; loop_D < aryList.Count; loop_D++)
            {
                strSQL = "";      //DELETE

                //＜ SQL - DELETE の基礎　 ＞
                strSQL = "DELETE FROM " + strTable + " WHERE ";
                //キー１　削除基礎
                strSQL =  strSQL  + strKey_ID_TEXT + "= " + aryList[loop_D];

                try
                {
                    //SQLの実行
                    cmdDelete.CommandText = strSQL;
                    // The connection is opened and closed for each key, so this expects _OleConn
                    // to be closed on entry.
                    _OleConn.Open();
                    cmdDelete.ExecuteNonQuery();
                    isSaved = true;
                    row_Count++;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("削除実行エラー Err=" + ex.Message, _MsgTytle_Err);
                }finally
                {
                    _OleConn.Close();
                }
                
            }
            // 表示更新
            Db_Disp();

            if (isSaved)
            {
                MessageBox.Show("DB削除しました。削除数=" + row_Count , _MsgTytle);
            }
        }

        /// <summary>
        /// 行追加 = SQL-INSERT 実行
        /// </summary>
        private void AddDB_MS()
        {
            DialogResult result = MessageBox.Show("本当に追加しますか？", "確認",
                MessageBoxButtons.OKCancel);
            //何が選択されたか調べる
            if (result == DialogResult.Cancel)
            {
                //「キャンセル」が選択された時
                //取消
            }
            else
            {


                string strSQL = "";                     //INSERT
                string strTable = _c_TABLE1;            // テーブル
                string strKey_ID_TEXT = _c_KEY_ID1;
                bool isSaved = false;



                OleDbCommand cmdInsert = _OleConn.CreateCommand();


                // Only the key is inserted. The other columns get whatever the table gives a new
                // row, and the user fills them in afterwards and saves with DB更新.
                string strIDADD = (_Item_ID_MAX + 1).ToString() ;

                //＜ SQL - INSERT の基礎　 ＞
                strSQL = "INSERT INTO " + strTable  ;
                strSQL += "(" + strKey_ID_TEXT  + ") ";
                strSQL += " VALUES (" +strIDADD + ");";


                try
                {
                    //SQLの実行
                    cmdInsert.CommandText = strSQL;
                    _OleConn.Open();
                    cmdInsert.ExecuteNonQuery();

                    isSaved = true;
                    // Incremented only on success. Db_Disp below reads the MAX again anyway.
                    _Item_ID_MAX++;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("追加実行エラー Err=" + ex.Message, _MsgTytle_Err);
                }finally
                {
                    _OleConn.Close();
                }


                // 表示更新
                Db_Disp();

                if (isSaved)
                {
                    MessageBox.Show("DB追加しました。", _MsgTytle);
                }



            }
        }

        /// <summary>
        /// ＤＢ更新
        /// </summary>
        private void UpdateDB(int SW)
        {
            //SW -1=dbUpdate 0=AddDB 1=deleteDB 2=updateDB


            string strSQL="";                       // INSERT / DELETE / UPDATE
            string strKEY_Val="";                   // INSERT / DELETE / UPDATE  
            string strTable = "";                   // テーブル
            int row_Count = 0;
            // A new cmd is created once and reused for every row, so its parameters are cleared at
            // the start of each row.
            string strKey_ID_TEXT = _c_KEY_ID1;
            bool isSaved = false ;
            bool isError = false;

            try
            {
                // 接続結果のＳＱＬ文に対しての、コマンド変数を宣言
                OleDbCommand cmd = _OleConn.CreateCommand();

                //		データテーブルに入っているデータの内、変更があったものを更新する
                DataTable _Dataset = (DataTable)dataGridView1.DataSource;
                // Every row is visited, but only rows whose state is not Unchanged get a statement
                // executed.
                foreach (DataRow row in _Dataset.Rows)
                {
                    strTable = _c_TABLE1;
                    strKEY_Val = "";     //UPDATE
                    cmd.Parameters.Clear();

                    //＜ SQL - UPDATE 基礎　 ＞ (削除行は値が読めないので作らない)
                    if (row.RowState != DataRowState.Deleted)
                    {
                        // The key comes first in strKEY_Val and its parameter is added first. This
                        // matters because OleDb matches ? placeholders by order, and the later SQL
                        // relies on that order.
                        strKEY_Val += strKey_ID_TEXT + "=?, ";
                        cmd.Parameters.AddWithValue("@key", row[strKey_ID_TEXT]);

                        int loop = 0;
                        // An empty or DBNull value is written as a literal null with no parameter,
                        // so the placeholders and parameters stay in step.
                        if  (  row[_c_ITEMS[loop]] == null || row[_c_ITEMS[loop]].ToString().Length == 0)
                            strKEY_Val += _c_ITEMS[loop]+ "=null,";
                        else
                        {
                            strKEY_Val += _c_ITEMS[loop]+ "=?, ";
                            cmd.Parameters.AddWithValue("@item0", row[_c_ITEMS[loop]]);
                        }

                        loop = 1;
                        // Same null rule for the bracketed second column. This entry ends the list
                        // without a trailing comma.
                        if ( row[_c_ITEMS[loop]] == null || row[_c_ITEMS[loop]].ToString().Length == 0)
                            strKEY_Val += "[" + _c_ITEMS[loop]+ "]=null";
                        else
                        {
                            strKEY_Val += "[" + _c_ITEMS[loop]+ "]=?";
                            cmd.Parameters.AddWithValue("@item1", row[_c_ITEMS[loop]]);
                        }
                    }

//<ADD分　＞
                    if (row.RowState == DataRowState.Added || SW == 0)
                    {

                        //＜ SQL - INSERT 基礎　 ＞	
                        strSQL = "INSERT INTO " + strTable + " (" + Regex.Replace(strKEY_Val, @"\s*=\s*(\?|null)", "") + ") VALUES (";   // 「項目=値」を列名と値に分ける
                        // The column list removes each "=?" or "=null", and the value list removes
                        // each "name=". For example, "Standerd_ID=?, 規格名=?, [check]=null" becomes
                        // "(Standerd_ID, 規格名, [check]) VALUES (?, ?, null)".
                        strSQL +=  Regex.Replace(strKEY_Val, @"[^,\s]+\s*=\s*", "") + ")";

                    }
//＜Delete分　＞
                    else if (row.RowState == DataRowState.Deleted || SW == 1)
                    {
                        //＜ SQL - DELETE 基礎　＞	
                            strSQL = "DELETE FROM " + strTable + " WHERE ";
                            strSQL +=  strKey_ID_TEXT + "= ?";
                            cmd.Parameters.Clear();
                            // A deleted row's current values can't be read, so its key comes from
                            // the Original version.
                            cmd.Parameters.AddWithValue("@orgKey", row[strKey_ID_TEXT, DataRowVersion.Original]);


                    }

//<MODFY分　＞
                    else if (row.RowState == DataRowState.Modified || SW == 2)
                    {
                        //＜ SQL - UPDATE 基礎　＞
                            strSQL = "UPDATE " + strTable + " SET ";
                            // The SET list reuses strKEY_Val, so the key column is also set to its
                            // current value. The WHERE clause then matches on the original key,
                            // which lets an edited key be renamed.
                            strSQL += strKEY_Val;
                            strSQL +=  " WHERE ";
                            strSQL +=  strKey_ID_TEXT + "= ?";
                            // This parameter is added after the SET parameters, matching the order
                            // of the placeholders in the SQL.
                            cmd.Parameters.AddWithValue("@orgKey", row[strKey_ID_TEXT, DataRowVersion.Original]);

                    }

                    
                  // Unchanged rows skip execution; the strSQL left over from an earlier row is
                  // never sent for them.
                  if (row.RowState != DataRowState.Unchanged)
                  {
                      try
                       {
                           //SQLの実行
                           cmd.CommandText = strSQL;
                           _OleConn.Open();
                           cmd.ExecuteNonQuery();
                           isSaved = true;
                           row_Count++;
                       }
                       catch (Exception ex)
                       {
                           MessageBox.Show("更新実行エラー Err=" + ex.Message, _MsgTytle_Err);
                           isError = true;
                       }finally
                       {
                           _OleConn.Close();
                       }

                   }

                }
                // If any row failed, no row is accepted, so rows already written stay pending and
                // are sent again on the next press.
                if (!isError) foreach (DataRow r in _Dataset.Select("", "", DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted)) r.AcceptChanges();   // 全部書けたら行を確定する(もう一度押しても同じSQLを送らない)

                if (isSaved)
                {
                    MessageBox.Show("DB更新しました。更新数=" + row_Count, _MsgTytle);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("DB更新_ERR=" + ex.Message, _MsgTytle_Err);
            }
        }

        private void Frm_MsKikaku_Validating(object sender, CancelEventArgs e)
        {
            //未使用です
        }

        private Button button2;
        private Button button3;



        private void Frm_MsKikaku_Resize(object sender, EventArgs e)
        {
            // Uses the margins captured in Load. A resize before Load has run would use zero
            // margins.
            dataGridView1.Width = this.Size.Width - _iniMargin_Width;     // データグリッドビューの幅をフォームの幅に合わせる
            dataGridView1.Height = this.Size.Height - _iniMargin_Height;   // データグリッドビューの高さをフォームの高さに合わせる

        }

        private void button2_Click(object sender, EventArgs e)
        {
            //行削除 = SQL-DELETE　
            DeleteRow_DataGrid();
        }

        private void 行削除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //行削除 = SQL-DELETE　
            DeleteRow_DataGrid();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            //行追加 = SQL-INSERT　
            AddDB_MS();
        }

        private void 行追加ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //行追加 = SQL-INSERT　
            AddDB_MS();
        }


        private void dataGridView1_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            DataGridView view = (DataGridView) sender;

            // ヘッダー行の場合は右クリックメニューを表示しない
            if (e.RowIndex >=0)
            {
                // The menu items are hidden in the constructor, so even on data rows this strip
                // shows no visible items.
                e.ContextMenuStrip = contextMenuStrip1;
            }
        }












        private System.ComponentModel.IContainer components = null;
        private DataGridView dataGridView1;
        private Button btn_Ret;
        private Button button1;
        private Button button00;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 行削除ToolStripMenuItem;
        private ToolStripMenuItem 行追加ToolStripMenuItem;
        private OleDbConnection _OleConn;
        private OleDbDataAdapter _OleDA;
        private int _iniMargin_Width;
        private int _iniMargin_Height;
    }
}
