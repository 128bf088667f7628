/*
 * A calendar form that shows the selected day as short-date text in textBox1, refreshed from
 * SelectionStart both at construction and on every DateChanged. The 伝票入力 button opens a new
 * Frm_DataInputEx window filtered to that day. The report button is hidden in the constructor. Its
 * handler queries q_日報入力 for the date typed in textBox1 through Make_DataSet, which runs on the
 * connection taken from cls_Db_Com.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;



using ADOX;
using JRO;

namespace flower_assist_05
{
    public class F_MonThCalendar : Form
    {
        private const string _AppName = "花伝票_test";
        private OleDbConnection _OleConn;
        private OleDbDataAdapter _OleDA;
        private MonthCalendar monthCalendar1;
        private TextBox textBox1;
        private Button button1;
        private Button button2;
        /// <summary>
        /// Shared by every Make_DataSet call, so a DataSet returned earlier is refilled in place by
        /// the next query.
        /// </summary>
        private DataSet _dtSet = new DataSet();
        private string _MyPath = "";
        private Button btn_Ret;


        private System.ComponentModel.IContainer components = null;

        public F_MonThCalendar()
        {
            InitializeComponent();

            cls_Db_Com dbcom = new cls_Db_Com();
            _OleConn = dbcom._OleConn;
            
            _MyPath = Directory.GetCurrentDirectory();

            textBox1.Text = monthCalendar1.SelectionStart.ToShortDateString();
            button1.Visible = false;
        }

        private void monthCalendar1_DateChanged(object sender, DateRangeEventArgs e)
        {
            textBox1.Text = monthCalendar1.SelectionStart.ToShortDateString();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Frm_DataInputEx frm = new Frm_DataInputEx();
            // The ToShortDateString and Parse round trip drops the time of day, so the input form
            // gets midnight of the chosen date.
            frm.set_dateFilter(DateTime.Parse(monthCalendar1.SelectionStart.ToShortDateString()));
            frm.Show();
        }

        // クエリを使いたい場合
        private void button1_Click(object sender, EventArgs e)
        {
            string sql = null;

            sql = "SELECT q_日報入力.ID, format(q_日報入力.日付,'yyyy/mm/dd') as 年月日, q_日報入力.生産者コード, q_日報入力.品名コード, q_日報入力.品名, q_日報入力.規格コード, q_日報入力.規格名, ";
            sql += " q_日報入力.入数, q_日報入力.数量, q_日報入力.箱ＮＯ, q_日報入力.混合NO";
            sql += " FROM(q_日報入力)";
            sql += " WHERE q_日報入力.日付 = ?";
            sql += " ORDER BY q_日報入力.日付, q_日報入力.生産者コード, q_日報入力.品名コード, q_日報入力.規格コード, q_日報入力.入数 DESC;";

            
            // The date is parsed again from textBox1, so hand-edited text that is not a date
            // throws FormatException here. OleDb binds ? placeholders by position, not by this
            // parameter name.
            DataSet wkDS = Make_DataSet(sql, new OleDbParameter("@日付", DateTime.Parse(textBox1.Text)));

            DataTable wkDT = wkDS.Tables[0];
        }

        private DataSet Make_DataSet(string strSQL, params OleDbParameter[] parameters)
        {
            _OleDA = new OleDbDataAdapter(strSQL, _OleConn);
            if (parameters != null) _OleDA.SelectCommand.Parameters.AddRange(parameters);

            // レコードデータを検索する場合
            _dtSet.Clear();
            // The columns are cleared as well as the rows so that Fill can rebuild table 0's
            // schema when the query returns different columns.
            if (_dtSet.Tables.Count > 0) _dtSet.Tables[0].Columns.Clear();

            _OleDA.Fill(_dtSet);

            return _dtSet;
        }

        private void btn_Ret_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows フォーム デザイナで生成されたコード
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F_MonThCalendar));
            this.monthCalendar1 = new System.Windows.Forms.MonthCalendar();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.btn_Ret = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.Location = new System.Drawing.Point(44, 44);
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.TabIndex = 0;
            this.monthCalendar1.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateChanged);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(44, 13);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(137, 19);
            this.textBox1.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 248);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "レポート";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(106, 248);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "伝票入力";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btn_Ret
            // 
            this.btn_Ret.Location = new System.Drawing.Point(213, 248);
            this.btn_Ret.Name = "btn_Ret";
            this.btn_Ret.Size = new System.Drawing.Size(67, 23);
            this.btn_Ret.TabIndex = 16;
            this.btn_Ret.Text = "戻る";
            this.btn_Ret.UseVisualStyleBackColor = true;
            this.btn_Ret.Click += new System.EventHandler(this.btn_Ret_Click);
            // 
            // F_MonThCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(296, 284);
            this.Controls.Add(this.btn_Ret);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.monthCalendar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "F_MonThCalendar";
            this.Text = "カレンダー";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
