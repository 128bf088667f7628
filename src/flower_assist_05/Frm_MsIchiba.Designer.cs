namespace flower_assist_05
{
    partial class Frm_MsIchiba
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_MsIchiba));
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button00 = new System.Windows.Forms.Button();
            this.btn_Ret = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.行削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.行追加ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(174, 13);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(67, 23);
            this.button2.TabIndex = 16;
            this.button2.Text = "行削除";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(256, 13);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(67, 23);
            this.button3.TabIndex = 17;
            this.button3.Text = "行追加";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(91, 13);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(67, 23);
            this.button1.TabIndex = 14;
            this.button1.Text = "DB更新";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button00
            // 
            this.button00.Location = new System.Drawing.Point(13, 13);
            this.button00.Name = "button00";
            this.button00.Size = new System.Drawing.Size(63, 23);
            this.button00.TabIndex = 13;
            this.button00.Text = "ＴＢＬ表示";
            this.button00.UseVisualStyleBackColor = true;
            // 
            // btn_Ret
            // 
            this.btn_Ret.Location = new System.Drawing.Point(355, 13);
            this.btn_Ret.Name = "btn_Ret";
            this.btn_Ret.Size = new System.Drawing.Size(67, 23);
            this.btn_Ret.TabIndex = 15;
            this.btn_Ret.Text = "戻る";
            this.btn_Ret.UseVisualStyleBackColor = true;
            this.btn_Ret.Click += new System.EventHandler(this.btn_Ret_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(11, 57);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(878, 249);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValidated);
            this.dataGridView1.CellContextMenuStripNeeded += new System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventHandler(this.dataGridView1_CellContextMenuStripNeeded);
            this.dataGridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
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
            // 
            // 行追加ToolStripMenuItem
            // 
            this.行追加ToolStripMenuItem.Name = "行追加ToolStripMenuItem";
            this.行追加ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.行追加ToolStripMenuItem.Text = "行追加";
            // 
            // Frm_MsIchiba
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(901, 318);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button00);
            this.Controls.Add(this.btn_Ret);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Frm_MsIchiba";
            this.Text = "市場マスター";
            this.Load += new System.EventHandler(this.Frm_MsIchiba_Load);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.Frm_MsIchiba_Validating);
            this.Resize += new System.EventHandler(this.Frm_MsIchiba_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button00;
        private System.Windows.Forms.Button btn_Ret;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 行削除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 行追加ToolStripMenuItem;
    }
}
