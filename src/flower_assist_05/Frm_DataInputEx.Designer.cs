namespace flower_assist_05
{
    partial class Frm_DataInputEx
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

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.dataGridView1 = new flower_assist_05.ExDataGridView();
            this.btn_DbUpdate = new System.Windows.Forms.Button();
            this.btn_RowDel = new System.Windows.Forms.Button();
            this.btn_RowAdd = new System.Windows.Forms.Button();
            this.btn_Ret = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(12, 45);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(808, 324);
            this.dataGridView1.TabIndex = 0;
            // 
            // btn_DbUpdate
            // 
            this.btn_DbUpdate.Location = new System.Drawing.Point(12, 12);
            this.btn_DbUpdate.Name = "btn_DbUpdate";
            this.btn_DbUpdate.Size = new System.Drawing.Size(67, 23);
            this.btn_DbUpdate.TabIndex = 1;
            this.btn_DbUpdate.Text = "DB更新";
            this.btn_DbUpdate.UseVisualStyleBackColor = true;
            this.btn_DbUpdate.Click += new System.EventHandler(this.btn_DbUpdate_Click);
            // 
            // btn_RowDel
            // 
            this.btn_RowDel.Location = new System.Drawing.Point(90, 12);
            this.btn_RowDel.Name = "btn_RowDel";
            this.btn_RowDel.Size = new System.Drawing.Size(67, 23);
            this.btn_RowDel.TabIndex = 2;
            this.btn_RowDel.Text = "行削除";
            this.btn_RowDel.UseVisualStyleBackColor = true;
            this.btn_RowDel.Click += new System.EventHandler(this.btn_RowDel_Click);
            // 
            // btn_RowAdd
            // 
            this.btn_RowAdd.Location = new System.Drawing.Point(168, 12);
            this.btn_RowAdd.Name = "btn_RowAdd";
            this.btn_RowAdd.Size = new System.Drawing.Size(67, 23);
            this.btn_RowAdd.TabIndex = 3;
            this.btn_RowAdd.Text = "行追加";
            this.btn_RowAdd.UseVisualStyleBackColor = true;
            this.btn_RowAdd.Click += new System.EventHandler(this.btn_RowAdd_Click);
            // 
            // btn_Ret
            // 
            this.btn_Ret.Location = new System.Drawing.Point(267, 12);
            this.btn_Ret.Name = "btn_Ret";
            this.btn_Ret.Size = new System.Drawing.Size(67, 23);
            this.btn_Ret.TabIndex = 4;
            this.btn_Ret.Text = "戻る";
            this.btn_Ret.UseVisualStyleBackColor = true;
            this.btn_Ret.Click += new System.EventHandler(this.btn_Ret_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 372);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(832, 23);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(92, 18);
            this.toolStripStatusLabel1.Text = "【メッセージ】";
            // 
            // Frm_DataInputEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(832, 395);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btn_Ret);
            this.Controls.Add(this.btn_RowAdd);
            this.Controls.Add(this.btn_RowDel);
            this.Controls.Add(this.btn_DbUpdate);
            this.Controls.Add(this.dataGridView1);
            this.Name = "Frm_DataInputEx";
            this.Text = "伝票入力";
            this.Load += new System.EventHandler(this.Frm_DataInputEx_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private flower_assist_05.ExDataGridView dataGridView1;
        private System.Windows.Forms.Button btn_DbUpdate;
        private System.Windows.Forms.Button btn_RowDel;
        private System.Windows.Forms.Button btn_RowAdd;
        private System.Windows.Forms.Button btn_Ret;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    }
}
