namespace flower_assist_05
{
    partial class Frm_Master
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Master));
            this.btnRet = new System.Windows.Forms.Button();
            this.btnIniSet = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.button4 = new System.Windows.Forms.Button();
            this.btnReLink = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRet
            // 
            this.btnRet.Location = new System.Drawing.Point(100, 327);
            this.btnRet.Name = "btnRet";
            this.btnRet.Size = new System.Drawing.Size(261, 38);
            this.btnRet.TabIndex = 10;
            this.btnRet.Text = "戻る";
            this.btnRet.UseVisualStyleBackColor = true;
            this.btnRet.Click += new System.EventHandler(this.btnRet_Click);
            // 
            // btnIniSet
            // 
            this.btnIniSet.BackColor = System.Drawing.SystemColors.Control;
            this.btnIniSet.Location = new System.Drawing.Point(100, 262);
            this.btnIniSet.Name = "btnIniSet";
            this.btnIniSet.Size = new System.Drawing.Size(261, 38);
            this.btnIniSet.TabIndex = 9;
            this.btnIniSet.Text = "初期設定";
            this.btnIniSet.UseVisualStyleBackColor = true;
            this.btnIniSet.Click += new System.EventHandler(this.btnIniSet_Click);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.SystemColors.Control;
            this.button3.Location = new System.Drawing.Point(100, 144);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(261, 38);
            this.button3.TabIndex = 8;
            this.button3.Text = "市場マスター";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(100, 85);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(261, 38);
            this.button2.TabIndex = 7;
            this.button2.Text = "規格マスター";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(100, 26);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(261, 38);
            this.button1.TabIndex = 6;
            this.button1.Text = "品名マスター";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 378);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(443, 23);
            this.statusStrip1.TabIndex = 13;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(82, 18);
            this.toolStripStatusLabel1.Text = "【Message】";
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.SystemColors.Control;
            this.button4.Location = new System.Drawing.Point(100, 203);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(261, 38);
            this.button4.TabIndex = 14;
            this.button4.Text = "花マスター";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // btnReLink
            // 
            this.btnReLink.Location = new System.Drawing.Point(12, 85);
            this.btnReLink.Name = "btnReLink";
            this.btnReLink.Size = new System.Drawing.Size(75, 38);
            this.btnReLink.TabIndex = 15;
            this.btnReLink.Text = "再ＬＩＮＫ";
            this.btnReLink.UseVisualStyleBackColor = true;
            this.btnReLink.Click += new System.EventHandler(this.btnReLink_Click);
            // 
            // Frm_Master
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 401);
            this.Controls.Add(this.btnReLink);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.btnRet);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btnIniSet);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Frm_Master";
            this.Text = "マスター";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnRet;
        private System.Windows.Forms.Button btnIniSet;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button btnReLink;
    }
}
