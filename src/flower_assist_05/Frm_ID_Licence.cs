/*
 * Checks and stores the program's licence in flower_assist.ini, which sits in the current
 * directory. The constructor runs the check at once and records the outcome in Lisence_Ok. The ID
 * is read from the ini file's LISENCE section. The ID "guest" is judged by a trial period, and any
 * other ID must have the expected first and last letters and a KEY equal to get_EncKey's result.
 * That result is the ID joined with the current drive's volume serial number and encrypted. The
 * SET button computes that key for the typed ID and writes both values back through ReadWrite_Ini.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using MailingDeliver;
using System.IO;

namespace flower_assist_05
{
	/// <summary>
	/// Frm_ID_Licence の概要の説明です。
	/// </summary>
	public class Frm_ID_Licence : System.Windows.Forms.Form
    {
        /// <summary>
        /// Passed to Cls_dsEncrypt as its word, so any change alters every KEY that get_EncKey
        /// produces and invalidates stored keys.
        /// </summary>
        const string _ENC_WORD = "ENC_WORD_PLACEHOLDER";
        const string _INI_SECTION = "LISENCE";
        const string _INI_VAL1 = "ID";
        const string _INI_VAL2 = "KEY";
        const string _TRYAL_USER = "guest";
        /// <summary>
        /// Trial length, counted in check_useable_period from the last access time of the output
        /// folder.
        /// </summary>
        const int _TRYAL_DAYS = 60;
        /// <summary>
        /// Even-index entries must be the ID's first character and odd-index entries its last, so
        /// with these values an ID such as "d123f" passes.
        /// </summary>
        string[] _ID_KEY = {"d", "f"};
        public string _MsgTryal = "";
        public string _MsgTytle = "ライセンス設定";
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_ID;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btn_Ret;
        private System.Windows.Forms.TextBox lbl_key;
        private System.Windows.Forms.RichTextBox txt_Info;

        /// <summary>
        /// Set to 0 when the licence is valid or the trial is still running, and to -1 otherwise.
        /// Callers read it through Lisence_Ok.
        /// </summary>
        private int _LISENCE_OK = 0;
        /// <summary>
        /// Assigned by check_EncKey, so Initial_ChkLisence can only use it after that call.
        /// </summary>
        private string _IniFilePath;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Frm_ID_Licence()
		{
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
            // Runs before the form is shown, so Lisence_Ok is already meaningful to the code that
            // creates the form.
            Initial_ChkLisence();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_ID_Licence));
            this.label1 = new System.Windows.Forms.Label();
            this.txt_ID = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.btn_Ret = new System.Windows.Forms.Button();
            this.lbl_key = new System.Windows.Forms.TextBox();
            this.txt_Info = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "ID";
            // 
            // txt_ID
            // 
            this.txt_ID.Location = new System.Drawing.Point(73, 62);
            this.txt_ID.Name = "txt_ID";
            this.txt_ID.Size = new System.Drawing.Size(200, 19);
            this.txt_ID.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(316, 60);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(67, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "SET";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btn_Ret
            // 
            this.btn_Ret.Location = new System.Drawing.Point(316, 12);
            this.btn_Ret.Name = "btn_Ret";
            this.btn_Ret.Size = new System.Drawing.Size(67, 23);
            this.btn_Ret.TabIndex = 16;
            this.btn_Ret.Text = "戻る";
            this.btn_Ret.UseVisualStyleBackColor = true;
            this.btn_Ret.Click += new System.EventHandler(this.btn_Ret_Click);
            // 
            // lbl_key
            // 
            this.lbl_key.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lbl_key.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbl_key.Location = new System.Drawing.Point(73, 34);
            this.lbl_key.Name = "lbl_key";
            this.lbl_key.Size = new System.Drawing.Size(200, 12);
            this.lbl_key.TabIndex = 17;
            // 
            // txt_Info
            // 
            this.txt_Info.AcceptsTab = true;
            this.txt_Info.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_Info.Location = new System.Drawing.Point(73, 96);
            this.txt_Info.Name = "txt_Info";
            this.txt_Info.Size = new System.Drawing.Size(200, 79);
            this.txt_Info.TabIndex = 18;
            this.txt_Info.Text = "あいうえお\nかきくえこ";
            this.txt_Info.WordWrap = false;
            // 
            // Frm_ID_Licence
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 198);
            this.Controls.Add(this.txt_Info);
            this.Controls.Add(this.lbl_key);
            this.Controls.Add(this.btn_Ret);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txt_ID);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Frm_ID_Licence";
            this.Text = "ライセンス設定";
            this.Load += new System.EventHandler(this.Frm_ID_Set_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private void Frm_ID_Set_Load(object sender, EventArgs e)
        {
            txt_Info.ReadOnly = true;
            txt_Info.BackColor = System.Drawing.SystemColors.Control;
            txt_Info.Text = "";
            // SelectionAlignment is set again before each AppendText so that every appended
            // paragraph is centred, not only the first.
            txt_Info.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Center ;
            
            txt_Info.AppendText("【花伝票２】\r\n");
            txt_Info.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            txt_Info.AppendText("Version 150124\r\n");
            txt_Info.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            txt_Info.AppendText("http://www.vendor.example\r\n");
            txt_Info.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            txt_Info.AppendText("CopyRight By Example Works");

            // Attached on Load rather than in InitializeComponent, so links in the text become
            // clickable only once the form has loaded.
            txt_Info.LinkClicked += new LinkClickedEventHandler(txt_Info_LinkClicked);
        }

        private void txt_Info_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
        {
            try
            {
                // Hands the clicked link to the shell; any failure to launch it is ignored.
                System.Diagnostics.Process.Start(e.LinkText);
            }
            catch
            {}
        }

        // コンストラクタ初期化処理
        private void Initial_ChkLisence()
        {
            lbl_key.Visible = true;
            // The text box is still empty at construction time; check_EncKey ignores this argument
            // and reads the ID from the ini file.
            string strID = txt_ID.Text;
            string strMsg = "";
            int nRet = check_EncKey(strID, ref strMsg);
            lbl_key.Text = strMsg;
            if (nRet == 1)
            {
                lbl_key.Visible = true;
                lbl_key.Text = "これは正常な[ID][KEY]です。";
                // Both a valid key (1) and a running trial (0) leave the licence state at 0.
                _LISENCE_OK = 0;
                return;
            }
            else if (nRet == 0)
            {
                _LISENCE_OK = 0;
                return;
            }
            else
            {
                _LISENCE_OK = -1;
                string strMsg1 = "試用期間を過ぎているか。又は" + Environment.NewLine;
                strMsg1 += "これは正常な[ID][KEY]を設定してください。";
                MessageBox.Show(strMsg1, this._MsgTytle);
                // Resets the stored ID to "guest", so the next start takes the trial path again.
                // If the trial period is also over, that path fails too.
                if (File.Exists(this._IniFilePath))
                {
                    Cls_ReadWriteIni cls_RWini = new Cls_ReadWriteIni(this._IniFilePath);
                    cls_RWini.WriteIni(_INI_SECTION, _INI_VAL1, _TRYAL_USER);
                }
                _LISENCE_OK = -1;
                return;
            }
        }

        public void ReadWrite_Ini(string Arg_KeyVal, string Arg_ID)
        {
            string cur_dir = Directory.GetCurrentDirectory() + "\\\\flower_assist.ini";
            if (File.Exists(cur_dir))
            {
                Cls_ReadWriteIni cls_read_ini = new Cls_ReadWriteIni(cur_dir);
                string strVal = cls_read_ini.ReadIniStr(_INI_SECTION, _INI_VAL2);
                // Rewrites KEY only when it is empty or differs from the new key.
                if ((strVal == "")
                    || (strVal != Arg_KeyVal))
                    cls_read_ini.WriteIni(_INI_SECTION, _INI_VAL2, Arg_KeyVal);

                string strID = cls_read_ini.ReadIniStr(_INI_SECTION, _INI_VAL1);
                // Replaces the ID only when it is empty or still "guest". An ID other than guest
                // stays as it is, even if it differs from Arg_ID.
                if ((strID == "")
                    || (strID == _TRYAL_USER))
                    cls_read_ini.WriteIni(_INI_SECTION, _INI_VAL1, Arg_ID);
            }
        }

        /// <summary>
        /// Returns 1 for an ID and KEY that match, 0 for a trial that is still running and -1 for
        /// every other case. For the guest ID, Argo_txt receives the trial message.
        /// </summary>
        public int check_EncKey(string Arg_ID, ref string Argo_txt)
        {
            int nRet = -1;
            _IniFilePath = Directory.GetCurrentDirectory() + @"\\flower_assist.ini";

            if (File.Exists(_IniFilePath))
            {
                Cls_ReadWriteIni cls_RWini = new Cls_ReadWriteIni(_IniFilePath);

                string strKey;
                string Read_txt = cls_RWini.ReadIniStr(_INI_SECTION, _INI_VAL1);
                // An ini file whose ID is empty counts as unlicensed without any message.
                if (Read_txt == "")
                    return -1;

                // 試用版期間チェック
                if (Read_txt == _TRYAL_USER)
                {
                    bool bRet = false;
                    string strMsg = "";
                    bRet = check_useable_period(ref strMsg);
                    Argo_txt = strMsg;
                    _MsgTryal = strMsg;
                    if (bRet)
                        return 0;
                    else
                        return -1;
                }

                // IDの先頭・末尾のチェック
                strKey = cls_RWini.ReadIniStr(_INI_SECTION, _INI_VAL2);
                string strID_KEY = Read_txt;
                for (int nLp = 0; nLp < _ID_KEY.Length; nLp++)
                {
                    if (nLp % 2 == 0)
                    {
                        // IndexOf(value, 0, 1) examines only index 0, so the ID must start with
                        // "d".
                        if (strID_KEY.IndexOf(_ID_KEY[nLp], nLp, 1) < 0)
                            return -1;
                    }
                    else
                    {
                        // LastIndexOf(value, Length-1, 1) examines only the last character, so the
                        // ID must end with "f". A one-character ID "d" fails here.
                        if (strID_KEY.LastIndexOf(_ID_KEY[nLp], (strID_KEY.Length - nLp), 1) < 0)
                            return -1;
                    }
                }

                //KEYのチェック
                string strEncKey = "";
                strEncKey = get_EncKey(Read_txt);
                // An empty result from get_EncKey (an error) also fails this comparison, unless
                // the stored KEY is itself empty.
                if (strEncKey != strKey)
                {
                    MessageBox.Show("KEYが適切な値ではありません。", _MsgTytle);
                    nRet = -1;
                }
                else
                {
                    nRet = 1;
                }
            }
            else
            {
                MessageBox.Show(@"\flower_assist.iniファイルが見つかりません。", _MsgTytle);
                nRet = -1;
            }

            return nRet;
        }

        public bool check_useable_period(ref string Argo_strMsg)
        {
            string strMsg = "試用期間";
            System.DateTime dtDateTime = DateTime.Now;
            string out_dir = Directory.GetCurrentDirectory() + @"\output";
            // Without an output folder the trial is treated as just started and the full 60 days
            // are reported.
            if (!Directory.Exists(out_dir))
            {
                strMsg = strMsg + "中です。" + Environment.NewLine;
                strMsg = strMsg + "　残期間は" + _TRYAL_DAYS.ToString() + "日です。";
                Argo_strMsg = strMsg;
                return (true);
            }
            DateTime dtRegist = Directory.GetLastAccessTime(out_dir);
            TimeSpan spSpan = DateTime.Now - dtRegist;
            // Whole days elapsed are subtracted from 60. After 45 days this gives 15 and the check
            // passes. After 61 days it gives -1 and the check fails. Exactly 60 days gives 0,
            // which still passes.
            int nSpan = _TRYAL_DAYS - spSpan.Days;
            if (nSpan >= 0)
            {
                strMsg = strMsg + "中です。" + Environment.NewLine;
                strMsg = strMsg + "　残期間は" + nSpan.ToString() + "日です。";
                Argo_strMsg = strMsg;
                return (true);
            }
            else
            {
                strMsg = strMsg + "オーバです。";
                Argo_strMsg = strMsg;
                return false;
            }
        }

        // 本番用
        public string get_EncKey(string Arg_strID)
        {
            string strEncKey = "";
            try
            {
                if (Arg_strID == "")
                {
                    MessageBox.Show("IDが空白です。", _MsgTytle);
                    return "";
                }

                string curdir = Directory.GetCurrentDirectory();

                // For a current directory such as C:\app, the first piece is "C", which becomes
                // the drive name "C:" for the WMI lookup.
                string[] arrVal = curdir.Split(':');
                if (arrVal.Length < 0)
                {
                    MessageBox.Show("カレント・ドライブが見つかりません。", _MsgTytle);
                    return "";
                }

                string cur_drv = arrVal[0] + ":";
                System.Management.ManagementObject disk =
                new System.Management.ManagementObject(
                "Win32_LogicalDisk=\"" + cur_drv + "\"");
                // WMI reports the volume serial of the logical disk, so a key built from it
                // matches only on that drive.
                string strDrviceID = (string)disk.Properties["VolumeSerialNumber"].Value;
                Cls_dsEncrypt objEnc = new Cls_dsEncrypt(_ENC_WORD);
                strEncKey = objEnc.Encrypt(Arg_strID + strDrviceID);
            }
            catch (Exception ex)
            {
                // Any failure, such as a WMI error, returns "", which button1_Click treats as "do
                // not write".
                string strMess = ex.Message;
                return "";
            }

            return strEncKey;
        }


        public int Lisence_Ok
        {
            // The setter lets callers override the result that the constructor check produced.
            get { return _LISENCE_OK; }
            set { _LISENCE_OK = value; }
        }


        #region  イベント　ハンドラ

        private void btn_Ret_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        //「設定」ボタン押下 ///
        private void button1_Click(object sender, System.EventArgs e)
        {
            DialogResult myRes;
            // Nothing is written unless the user confirms with OK.
            myRes = MessageBox.Show(@"本当にID設定をしますか？", _MsgTytle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (myRes != DialogResult.OK)
                return;

            // 入力IDのチェック //
            string strEncKey = get_EncKey(txt_ID.Text);
            // An empty key means get_EncKey already reported or hit an error, so the ini file is
            // left untouched.
            if (strEncKey == "") return;

            // INIに書き込む
            ReadWrite_Ini(strEncKey, txt_ID.Text);

            // Shows the generated key. This does not rerun the licence check, so Lisence_Ok keeps
            // its earlier value.
            string strMsg = "【KEY】" + strEncKey + "を作成しました。";
            lbl_key.Text = strMsg;
        }
        #endregion
    }
}
