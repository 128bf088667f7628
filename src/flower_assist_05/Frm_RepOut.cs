/*
 * Lets the user choose a year and a month, shows the period that choice covers, and opens the
 * report preview for it. Load fills both combo boxes through cls_Etc, then sets _nInitial_Flag, so
 * that Set_Total_Period, which each combo change also calls, runs only once both lists exist.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.OleDb;

namespace flower_assist_05
{
    public partial class Frm_RepOut : Form
    {
        public OleDbConnection _OleConn;
        public OleDbDataAdapter _OleDA;
        public DataSet _dtSet;

        private string _MsgTytle = "集計出力";
        /// <summary>
        /// Stays 0 while Load fills the combos, so any selection change raised during filling
        /// returns early.
        /// </summary>
        private int _nInitial_Flag = 0;

        public Frm_RepOut()
        {
            InitializeComponent();
        }

        private void Frm_RepOut_Load(object sender, EventArgs e)
        {
            this.Text = _MsgTytle;
            cls_Etc cCls = new cls_Etc();

            cCls.Make_CombYear(comboBox1);
            cCls.Make_CombMonth(comboBox2);

            _nInitial_Flag = 1;

            Set_Total_Period();

        }

        private void button2_Click(object sender, EventArgs e)
        {
            Frm_RepPreview gForm = new Frm_RepPreview();

            gForm._sw_target = 1;       // 年度・月度集計

            // Both combos need a selected numeric item when the button is pressed.
            gForm._nThisYear = int.Parse(comboBox1.SelectedItem.ToString());
            gForm._nThisMonth = int.Parse(comboBox2.SelectedItem.ToString());

            gForm.Show();

        }

        private void button5_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Set_Total_Period()
        {
            if (_nInitial_Flag != 1) return;

            cls_Db_Com cDb_com = new cls_Db_Com();
            lbl_month.Text = "年度開始月：" + cDb_com._n年度開始月.ToString();

            // Seeded with Now only so that the array exists; GetStartEndDay receives it by ref,
            // and the label shows the two dates it leaves there.
            DateTime[] dt_Range = new DateTime[2] { DateTime.Now, DateTime.Now };

            cls_Etc cEtc = new cls_Etc();
            int nThisYear = int.Parse(comboBox1.SelectedItem.ToString());
            int nThisMonth = int.Parse(comboBox2.SelectedItem.ToString());
            cEtc.GetStartEndDay(
                nThisYear, nThisMonth, 
                cDb_com._n年度開始月, ref dt_Range);

            lbl_piariad.Text = "対象期間：" + dt_Range[0].ToShortDateString() + "～";
            lbl_piariad.Text += dt_Range[1].ToShortDateString();

        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Set_Total_Period();
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            Set_Total_Period();
        }
    }
}
