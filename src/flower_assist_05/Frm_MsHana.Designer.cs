namespace flower_assist_05
{
    partial class Frm_MsHana
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_MsHana));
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
            // Frm_MsHana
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
            this.Name = "Frm_MsHana";
            this.Text = "花マスター";
            this.Load += new System.EventHandler(this.Frm_MsHana_Load);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.Frm_MsHana_Validating);
            this.Resize += new System.EventHandler(this.Frm_MsHana_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btn_Ret;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button00;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 行削除ToolStripMenuItem;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ToolStripMenuItem 行追加ToolStripMenuItem;
    }
}
