using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace flower_assist_05
{
    public partial class Frm_DataInputEx : Form
    {
        private string _MsgTytle = "伝票入力";
        private string _MsgTytle_Err = "伝票入力・エラーメッセージ";

        private string _c_TABLE1 = "t_日報入力";             // テーブル定義
        private string _c_KEY_ID1 = "ID";                   // KEY_ID

        // 入力禁止列(マスターから取る名称)
        private string[] _c_DGV_COL_DISABLE = new string[] { "ID", "品名", "規格名", "市場名" };

        private cls_Db_Com _db;
        private OleDbConnection _OleConn;
        private OleDbDataAdapter _OleDA;
        private DataSet _dtSet;

        private DateTime _dateFilter;
        private int _ID_MAX = 0;
        private int _SOUND_ADD = 1;
        private int _SOUND_DEL = 1;
        private ArrayList _nIrisu = new ArrayList();
        private ArrayList _nSuryo = new ArrayList();

        public Frm_DataInputEx()
        {
            InitializeComponent();

            _db = new cls_Db_Com();
            _OleConn = _db._OleConn;
        }

        /// <summary>
        /// 日付フィルター
        /// </summary>
        public void set_dateFilter(DateTime Arg_date)
        {
            _dateFilter = Arg_date;
            this.Text = _MsgTytle + "　" + _dateFilter.ToShortDateString();
        }

        #region Frm_DataInputEx イベント

        private void Frm_DataInputEx_Load(object sender, EventArgs e)
        {
            cls_Etc cEtc = new cls_Etc();
            cEtc.Read_SOUND(ref _SOUND_ADD, ref _SOUND_DEL);
            cEtc.Read_IriSuryo(ref _nIrisu, ref _nSuryo);

            cls_query cQuery = new cls_query();
            string strSQL = cQuery.q_日報入力0(_dateFilter.ToShortDateString(), _db._b複数市場使用, _db._b備考使用);
            _OleDA = new OleDbDataAdapter(strSQL, _OleConn);
            Db_Disp();
        }

        // 新しい行にＩＤを振る
        private void dtTable_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            e.Row[_c_KEY_ID1] = ++_ID_MAX;
        }

        //DB更新
        private void btn_DbUpdate_Click(object sender, EventArgs e)
        {
            dataGridView1.EndEdit();
            this.BindingContext[_dtSet.Tables[0]].EndCurrentEdit();
            UpdateDB_日報入力();
            Db_Disp();
        }

        //行削除
        private void btn_RowDel_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count == 0)
            {
                if (dataGridView1.CurrentRow == null || dataGridView1.CurrentRow.IsNewRow) return;
                dataGridView1.CurrentRow.Selected = true;
            }

            string strMsg = "複数行を削除";
            if (dataGridView1.SelectedRows.Count == 1)
                strMsg = "　ID=【" + dataGridView1.SelectedRows[0].Cells[_c_KEY_ID1].Value + "】を 削除";
            if (MessageBox.Show("本当に" + strMsg + "しますか？", "確認", MessageBoxButtons.OKCancel) == DialogResult.Cancel) return;

            int kensu = 0;
            foreach (DataGridViewRow row in dataGridView1.SelectedRows)
            {
                if (row.IsNewRow) continue;
                kensu += Exec_SQL("DELETE FROM " + _c_TABLE1 + " WHERE " + _c_KEY_ID1 + "=?", row.Cells[_c_KEY_ID1].Value);
            }
            Db_Disp();
            toolStripStatusLabel1.Text = "【DB削除しました。削除数=" + kensu.ToString() + "】";
            if (_SOUND_DEL == 1) System.Media.SystemSounds.Beep.Play();
        }

        //行追加 (保存は DB更新 で行う)
        private void btn_RowAdd_Click(object sender, EventArgs e)
        {
            _dtSet.Tables[0].Rows.Add(_dtSet.Tables[0].NewRow());       // ＩＤは dtTable_TableNewRow で振る
            dataGridView1.CurrentCell = dataGridView1["品名コード", dataGridView1.Rows.Count - 1];
        }

        //戻る
        private void btn_Ret_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region DB関連

        // その日の伝票を読み直して表示し、最大ＩＤを取る
        private void Db_Disp()
        {
            _dtSet = new DataSet();     // 新しい表につなぎ直す
            _OleDA.Fill(_dtSet);
            _dtSet.Tables[0].TableNewRow += new DataTableNewRowEventHandler(dtTable_TableNewRow);

            dataGridView1.DataSource = null;
            dataGridView1.Columns.Clear();
            dataGridView1.DataSource = _dtSet.Tables[0];
            foreach (string strCol in _c_DGV_COL_DISABLE)
            {
                if (dataGridView1.Columns[strCol] == null) continue;
                dataGridView1.Columns[strCol].ReadOnly = true;                 // 入力禁止
                dataGridView1.Columns[strCol].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
            }
            Set_ComboColumn("入数", _nIrisu);
            Set_ComboColumn("数量", _nSuryo);

            DataSet dsMax = new DataSet();
            new OleDbDataAdapter("SELECT MAX(" + _c_KEY_ID1 + ") AS ID_MAX FROM " + _c_TABLE1, _OleConn).Fill(dsMax);
            object o = dsMax.Tables[0].Rows[0][0];
            _ID_MAX = (o == DBNull.Value) ? 0 : Convert.ToInt32(o);
        }

        //DB保存 (追加・変更・削除された行)
        private void UpdateDB_日報入力()
        {
            ArrayList aryCol = new ArrayList(new string[] { "品名コード", "規格コード", "入数", "数量", "箱ＮＯ", "混合NO", "金額" });
            if (_db._b複数市場使用) aryCol.Add("市場コード");
            if (_db._b備考使用) aryCol.Add("備考");

            string strIns = "日付, 生産者コード";
            string strPrm = "?, ?";
            string strUpd = "日付=?, 生産者コード=?";
            foreach (string strCol in aryCol)
            {
                strIns += ", " + strCol;
                strPrm += ", ?";
                strUpd += ", " + strCol + "=?";
            }
            strIns = "INSERT INTO " + _c_TABLE1 + " (" + strIns + ", " + _c_KEY_ID1 + ") VALUES (" + strPrm + ", ?)";
            strUpd = "UPDATE " + _c_TABLE1 + " SET " + strUpd + " WHERE " + _c_KEY_ID1 + "=?";

            int kensu = 0;
            foreach (DataRow dr in _dtSet.Tables[0].Rows)
            {
                if (dr.RowState == DataRowState.Deleted)
                {
                    kensu += Exec_SQL("DELETE FROM " + _c_TABLE1 + " WHERE " + _c_KEY_ID1 + "=?", dr[_c_KEY_ID1, DataRowVersion.Original]);
                    continue;
                }
                if (dr.RowState != DataRowState.Added && dr.RowState != DataRowState.Modified) continue;
                if (dr.RowState == DataRowState.Added && dr["品名コード"] == DBNull.Value) continue;    // 品名の無い新しい行は書かない

                ArrayList aryVal = new ArrayList();
                aryVal.Add(_dateFilter);
                aryVal.Add(_db._n生産者CD);
                foreach (string strCol in aryCol) aryVal.Add(dr[strCol]);
                aryVal.Add(dr.RowState == DataRowState.Added ? dr[_c_KEY_ID1] : dr[_c_KEY_ID1, DataRowVersion.Original]);

                kensu += Exec_SQL(dr.RowState == DataRowState.Added ? strIns : strUpd, aryVal.ToArray());
            }

            toolStripStatusLabel1.Text = "【DB更新しました。更新数=" + kensu.ToString() + "】";
            if (_SOUND_ADD == 1) System.Media.SystemSounds.Beep.Play();
        }

        // ?パラメータ付きSQL実行 (戻り値:実行件数)
        private int Exec_SQL(string strSQL, params object[] aryVal)
        {
            OleDbCommand objCmd = _OleConn.CreateCommand();
            objCmd.CommandText = strSQL;
            foreach (object o in aryVal) objCmd.Parameters.AddWithValue("?", o);
            try
            {
                _OleConn.Open();
                objCmd.ExecuteNonQuery();
                return 1;
            }
            catch (Exception e)
            {
                MessageBox.Show("更新実行エラー Err=" + e.Message, _MsgTytle_Err, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 0;
            }
            finally
            {
                _OleConn.Close();
            }
        }

        #endregion

        // 入数・数量をiniの値から選ぶコンボ列にする
        private void Set_ComboColumn(string strName, ArrayList aryList)
        {
            DataColumn dc = _dtSet.Tables[0].Columns[strName];
            DataGridViewComboBoxColumn cmbCol = new DataGridViewComboBoxColumn();
            cmbCol.Name = cmbCol.HeaderText = cmbCol.DataPropertyName = strName;
            cmbCol.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;

            ArrayList aryVal = new ArrayList(aryList);
            foreach (DataRow dr in _dtSet.Tables[0].Rows) aryVal.Add(dr[dc]);      // 登録済みの値も残す
            foreach (object o in aryVal)
            {
                if (o == DBNull.Value || o.ToString().Trim() == "") continue;
                object val = Convert.ChangeType(o, dc.DataType);
                if (!cmbCol.Items.Contains(val)) cmbCol.Items.Add(val);
            }

            int i = dataGridView1.Columns[strName].Index;
            dataGridView1.Columns.RemoveAt(i);
            dataGridView1.Columns.Insert(i, cmbCol);
        }
    }
}
