namespace flower_assist_05
{
    partial class Frm_Main
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Main));
            this.btnInput = new System.Windows.Forms.Button();
            this.btnDataList = new System.Windows.Forms.Button();
            this.btnRepOut = new System.Windows.Forms.Button();
            this.btnMaster = new System.Windows.Forms.Button();
            this.btnLicence = new System.Windows.Forms.Button();
            this.btnCompact = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnInput
            // 
            this.btnInput.Location = new System.Drawing.Point(100, 26);
            this.btnInput.Name = "btnInput";
            this.btnInput.Size = new System.Drawing.Size(261, 38);
            this.btnInput.TabIndex = 0;
            this.btnInput.Text = "伝票入力";
            this.btnInput.UseVisualStyleBackColor = true;
            this.btnInput.Click += new System.EventHandler(this.btnInput_Click);
            // 
            // btnDataList
            // 
            this.btnDataList.Location = new System.Drawing.Point(100, 76);
            this.btnDataList.Name = "btnDataList";
            this.btnDataList.Size = new System.Drawing.Size(261, 38);
            this.btnDataList.TabIndex = 1;
            this.btnDataList.Text = "データ一覧";
            this.btnDataList.UseVisualStyleBackColor = true;
            this.btnDataList.Click += new System.EventHandler(this.btnDataList_Click);
            // 
            // btnRepOut
            // 
            this.btnRepOut.Location = new System.Drawing.Point(100, 126);
            this.btnRepOut.Name = "btnRepOut";
            this.btnRepOut.Size = new System.Drawing.Size(261, 38);
            this.btnRepOut.TabIndex = 2;
            this.btnRepOut.Text = "集計出力";
            this.btnRepOut.UseVisualStyleBackColor = true;
            this.btnRepOut.Click += new System.EventHandler(this.btnRepOut_Click);
            // 
            // btnMaster
            // 
            this.btnMaster.Location = new System.Drawing.Point(100, 176);
            this.btnMaster.Name = "btnMaster";
            this.btnMaster.Size = new System.Drawing.Size(261, 38);
            this.btnMaster.TabIndex = 3;
            this.btnMaster.Text = "マスター";
            this.btnMaster.UseVisualStyleBackColor = true;
            this.btnMaster.Click += new System.EventHandler(this.btnMaster_Click);
            // 
            // btnLicence
            // 
            this.btnLicence.Location = new System.Drawing.Point(100, 226);
            this.btnLicence.Name = "btnLicence";
            this.btnLicence.Size = new System.Drawing.Size(261, 38);
            this.btnLicence.TabIndex = 4;
            this.btnLicence.Text = "ライセンス設定";
            this.btnLicence.UseVisualStyleBackColor = true;
            this.btnLicence.Click += new System.EventHandler(this.btnLicence_Click);
            // 
            // btnCompact
            // 
            this.btnCompact.Location = new System.Drawing.Point(100, 276);
            this.btnCompact.Name = "btnCompact";
            this.btnCompact.Size = new System.Drawing.Size(261, 38);
            this.btnCompact.TabIndex = 5;
            this.btnCompact.Text = "DB最適化";
            this.btnCompact.UseVisualStyleBackColor = true;
            this.btnCompact.Click += new System.EventHandler(this.btnCompact_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.Location = new System.Drawing.Point(100, 346);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(261, 38);
            this.btnEnd.TabIndex = 6;
            this.btnEnd.Text = "終了";
            this.btnEnd.UseVisualStyleBackColor = true;
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 419);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(461, 22);
            this.statusStrip1.TabIndex = 7;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // Frm_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(461, 441);
            this.Controls.Add(this.btnInput);
            this.Controls.Add(this.btnDataList);
            this.Controls.Add(this.btnRepOut);
            this.Controls.Add(this.btnMaster);
            this.Controls.Add(this.btnLicence);
            this.Controls.Add(this.btnCompact);
            this.Controls.Add(this.btnEnd);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Frm_Main";
            this.Text = "花伝票２";
            this.Load += new System.EventHandler(this.Frm_Main_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnInput;
        private System.Windows.Forms.Button btnDataList;
        private System.Windows.Forms.Button btnRepOut;
        private System.Windows.Forms.Button btnMaster;
        private System.Windows.Forms.Button btnLicence;
        private System.Windows.Forms.Button btnCompact;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    }
}
