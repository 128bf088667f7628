/*
 * Displays a received mail. The body fills the group box docked at the top, and the subject,
 * sender address and sender name sit in a box docked at the bottom. The controls are public so a
 * caller can fill them. On each resize the body box height is recomputed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MailingDeliver
{
	public class Frm_Recive : System.Windows.Forms.Form
	{
		public System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.RichTextBox txt_Body_R;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		public System.Windows.Forms.TextBox txt_FromName_R;
		public System.Windows.Forms.TextBox txt_From_R;
		public System.Windows.Forms.TextBox txt_Subject_R;
		private System.ComponentModel.Container components = null;

		public Frm_Recive()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Frm_Recive));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txt_Body_R = new System.Windows.Forms.RichTextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.txt_FromName_R = new System.Windows.Forms.TextBox();
			this.txt_From_R = new System.Windows.Forms.TextBox();
			this.txt_Subject_R = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txt_Body_R);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(624, 312);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "受信文";
			// 
			// txt_Body_R
			// 
			this.txt_Body_R.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txt_Body_R.Location = new System.Drawing.Point(3, 15);
			this.txt_Body_R.Name = "txt_Body_R";
			this.txt_Body_R.Size = new System.Drawing.Size(618, 294);
			this.txt_Body_R.TabIndex = 19;
			this.txt_Body_R.Text = "";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.txt_FromName_R);
			this.groupBox2.Controls.Add(this.txt_From_R);
			this.groupBox2.Controls.Add(this.txt_Subject_R);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox2.Location = new System.Drawing.Point(0, 325);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(624, 72);
			this.groupBox2.TabIndex = 21;
			this.groupBox2.TabStop = false;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Silver;
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 12);
			this.label1.TabIndex = 24;
			this.label1.Text = "件名";
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Silver;
			this.label9.Location = new System.Drawing.Point(392, 16);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(80, 12);
			this.label9.TabIndex = 23;
			this.label9.Text = "受信元名称";
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Silver;
			this.label10.Location = new System.Drawing.Point(224, 16);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(112, 12);
			this.label10.TabIndex = 22;
			this.label10.Text = "受信元アドレス";
			// 
			// txt_FromName_R
			// 
			this.txt_FromName_R.BackColor = System.Drawing.Color.White;
			this.txt_FromName_R.Location = new System.Drawing.Point(392, 40);
			this.txt_FromName_R.Name = "txt_FromName_R";
			this.txt_FromName_R.Size = new System.Drawing.Size(160, 19);
			this.txt_FromName_R.TabIndex = 21;
			this.txt_FromName_R.Text = "受信元名称";
			// 
			// txt_From_R
			// 
			this.txt_From_R.BackColor = System.Drawing.Color.White;
			this.txt_From_R.Location = new System.Drawing.Point(224, 40);
			this.txt_From_R.Name = "txt_From_R";
			this.txt_From_R.Size = new System.Drawing.Size(145, 19);
			this.txt_From_R.TabIndex = 20;
			this.txt_From_R.Text = "受信元アドレス";
			// 
			// txt_Subject_R
			// 
			this.txt_Subject_R.BackColor = System.Drawing.Color.White;
			this.txt_Subject_R.Location = new System.Drawing.Point(16, 40);
			this.txt_Subject_R.Name = "txt_Subject_R";
			this.txt_Subject_R.Size = new System.Drawing.Size(192, 19);
			this.txt_Subject_R.TabIndex = 19;
			this.txt_Subject_R.Text = "件名";
			// 
			// Frm_Recive
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(624, 397);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Frm_Recive";
			this.Text = "メール受信";
			this.SizeChanged += new System.EventHandler(this.Frm_Recive_SizeChanged);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void Frm_Recive_SizeChanged(object sender, System.EventArgs e)
		{
			// Gives the body box whatever height the bottom box does not use: a form height of 430
			// with the 72-pixel bottom box gives 430 - 72 - 25 = 333.
			groupBox1.Height = this.Height - groupBox2.Height - 25;
		}
	}
}
