/*
 * Previews two totals grids for one year and month: only when _sw_target is 1 does loading title
 * the form, take a connection from cls_Db_Com and fill each grid through Disp_Grid from SQL that
 * cls_query builds, so the caller sets the three public fields before the form loads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace flower_assist_05
{
    public partial class Frm_RepPreview : Form
    {
        public int _sw_target = 0;          // 1:年度・月度集計
        public int _nThisYear = 0;
        public int _nThisMonth = 0;

        private string _MsgTytle = "集計出力";
        private OleDbConnection _OleConn;

        public Frm_RepPreview()
        {
            InitializeComponent();
        }

        private void Frm_RepPreview_Load(object sender, EventArgs e)
        {
            if (_sw_target != 1) return;

            this.Text = _MsgTytle + "　" + _nThisYear.ToString() + "年" + _nThisMonth.ToString() + "月";

            cls_query cQuery = new cls_query();
            _OleConn = new cls_Db_Com()._OleConn;
            Disp_Grid(dataGridView1, cQuery.q_日報入力_月報１(_nThisYear, _nThisMonth));     // 当月
            Disp_Grid(dataGridView2, cQuery.q_日報入力_月報２(_nThisYear, _nThisMonth));     // 累計
        }

        private void Disp_Grid(DataGridView dgv, string strSQL)
        {
            DataSet dtSet = new DataSet();
            // Fill opens the connection if it is closed and closes it again afterwards.
            new OleDbDataAdapter(strSQL, _OleConn).Fill(dtSet);
            dgv.DataSource = dtSet.Tables[0];
        }

        private void btn_Ret_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
