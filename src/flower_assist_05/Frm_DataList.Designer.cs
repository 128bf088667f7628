namespace flower_assist_05
{
    partial class Frm_DataList
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_DataList));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button00 = new System.Windows.Forms.Button();
            this.btn_Ret = new System.Windows.Forms.Button();
            this.lbl_cal1 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbl_cal2 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.行削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_DbDell = new System.Windows.Forms.Button();
            this.btn_DbFilter = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.DataMember = "q_日報入力_月報EXCEL";
            this.dataGridView1.Location = new System.Drawing.Point(12, 55);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(808, 314);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellContextMenuStripNeeded += new System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventHandler(this.dataGridView1_CellContextMenuStripNeeded);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(173, 12);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(67, 23);
            this.button2.TabIndex = 16;
            this.button2.Text = "行削除";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(255, 12);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(67, 23);
            this.button3.TabIndex = 17;
            this.button3.Text = "行追加";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(90, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(67, 23);
            this.button1.TabIndex = 14;
            this.button1.Text = "DB更新";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button00
            // 
            this.button00.Location = new System.Drawing.Point(12, 12);
            this.button00.Name = "button00";
            this.button00.Size = new System.Drawing.Size(63, 23);
            this.button00.TabIndex = 13;
            this.button00.Text = "ＴＢＬ表示";
            this.button00.UseVisualStyleBackColor = true;
            // 
            // btn_Ret
            // 
            this.btn_Ret.Location = new System.Drawing.Point(354, 12);
            this.btn_Ret.Name = "btn_Ret";
            this.btn_Ret.Size = new System.Drawing.Size(67, 23);
            this.btn_Ret.TabIndex = 15;
            this.btn_Ret.Text = "戻る";
            this.btn_Ret.UseVisualStyleBackColor = true;
            this.btn_Ret.Click += new System.EventHandler(this.btn_Ret_Click);
            // 
            // lbl_cal1
            // 
            this.lbl_cal1.AutoSize = true;
            this.lbl_cal1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_cal1.ForeColor = System.Drawing.Color.Blue;
            this.lbl_cal1.Location = new System.Drawing.Point(759, 9);
            this.lbl_cal1.Name = "lbl_cal1";
            this.lbl_cal1.Size = new System.Drawing.Size(46, 13);
            this.lbl_cal1.TabIndex = 25;
            this.lbl_cal1.Text = "開始日";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 372);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(832, 23);
            this.statusStrip1.TabIndex = 26;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(92, 18);
            this.toolStripStatusLabel1.Text = "【メッセージ】";
            // 
            // lbl_cal2
            // 
            this.lbl_cal2.AutoSize = true;
            this.lbl_cal2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbl_cal2.ForeColor = System.Drawing.Color.Blue;
            this.lbl_cal2.Location = new System.Drawing.Point(759, 34);
            this.lbl_cal2.Name = "lbl_cal2";
            this.lbl_cal2.Size = new System.Drawing.Size(46, 13);
            this.lbl_cal2.TabIndex = 27;
            this.lbl_cal2.Text = "終了日";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(626, 5);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(127, 19);
            this.dateTimePicker1.TabIndex = 29;
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Location = new System.Drawing.Point(626, 30);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(127, 19);
            this.dateTimePicker2.TabIndex = 30;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.行削除ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(113, 26);
            // 
            // 行削除ToolStripMenuItem
            // 
            this.行削除ToolStripMenuItem.Name = "行削除ToolStripMenuItem";
            this.行削除ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.行削除ToolStripMenuItem.Text = "行削除";
            this.行削除ToolStripMenuItem.Click += new System.EventHandler(this.行削除ToolStripMenuItem_Click);
            // 
            // btn_DbDell
            // 
            this.btn_DbDell.Location = new System.Drawing.Point(458, 12);
            this.btn_DbDell.Name = "btn_DbDell";
            this.btn_DbDell.Size = new System.Drawing.Size(67, 23);
            this.btn_DbDell.TabIndex = 31;
            this.btn_DbDell.Text = "データ削除";
            this.btn_DbDell.UseVisualStyleBackColor = true;
            this.btn_DbDell.Click += new System.EventHandler(this.btn_DbDell_Click);
            // 
            // btn_DbFilter
            // 
            this.btn_DbFilter.Location = new System.Drawing.Point(540, 12);
            this.btn_DbFilter.Name = "btn_DbFilter";
            this.btn_DbFilter.Size = new System.Drawing.Size(67, 23);
            this.btn_DbFilter.TabIndex = 32;
            this.btn_DbFilter.Text = "データ表示";
            this.btn_DbFilter.UseVisualStyleBackColor = true;
            this.btn_DbFilter.Click += new System.EventHandler(this.btn_DbFilter_Click);
            // 
            // Frm_DataList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(832, 395);
            this.Controls.Add(this.btn_DbFilter);
            this.Controls.Add(this.btn_DbDell);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.dateTimePicker2);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.lbl_cal2);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.lbl_cal1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button00);
            this.Controls.Add(this.btn_Ret);
            this.Controls.Add(this.dataGridView1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Frm_DataList";
            this.Text = "データ一覧";
            this.Load += new System.EventHandler(this.Frm_DataList_Load);
            this.Resize += new System.EventHandler(this.Frm_DataList_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
