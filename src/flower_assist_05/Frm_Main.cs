using System;
using System.Windows.Forms;

namespace flower_assist_05
{
    public partial class Frm_Main : Form
    {
        private string _MsgTytle = cls_constants._TITLE;
        private string _Msg1 = "DB_エラーが発生しました。「マスター」の「再LINK」ボタンを押してください。";

        public Frm_Main()
        {
            InitializeComponent();
            this.Text = cls_constants._TITLE + "  Ver." + cls_constants._VERSION;
        }

        #region Frm_Main イベント

        private void Frm_Main_Load(object sender, EventArgs e)
        {
            // フォルダ作成
            string path = Application.StartupPath;
            cls_File.MakeFolder(path + cls_constants._COM_FOLDER_BAK);
            cls_File.MakeFolder(path + cls_constants._COM_FOLDER_LOG);
            cls_File.MakeFolder(path + cls_constants._COM_FOLDER_OUTPUT);

            // ライセンス・試用期間チェック
            Frm_ID_Licence fLicence = new Frm_ID_Licence();
            if (fLicence.Lisence_Ok == -1)
            {
                fLicence.ShowDialog();
                Close();
                return;
            }
            toolStripStatusLabel1.Text = fLicence._MsgTryal;

            // DB初期設定(メインDB作成・リンク・クエリー)
            cls_Db_SetUp db_SetUp = new cls_Db_SetUp();
            db_SetUp.Check_SetUp(0, 0);
        }

        private void btnInput_Click(object sender, EventArgs e)
        {
            // 伝票入力
            try
            {
                F_MonThCalendar fCalendar = new F_MonThCalendar();
                fCalendar.Show();
            }
            catch (Exception Err)
            {
                string _Err = Err.Message;
                MessageBox.Show(_Msg1, _MsgTytle);
            }
        }

        private void btnDataList_Click(object sender, EventArgs e)
        {
            // データ一覧
            try
            {
                Frm_DataList fDataList = new Frm_DataList();
                fDataList.Show();
            }
            catch (Exception Err)
            {
                string _Err = Err.Message;
                MessageBox.Show(_Msg1, _MsgTytle);
            }
        }

        private void btnRepOut_Click(object sender, EventArgs e)
        {
            // 集計出力
            try
            {
                Frm_RepOut fRepOut = new Frm_RepOut();
                fRepOut.Show();
            }
            catch (Exception Err)
            {
                string _Err = Err.Message;
                MessageBox.Show(_Msg1, _MsgTytle);
            }
        }

        private void btnMaster_Click(object sender, EventArgs e)
        {
            // マスター
            try
            {
                Frm_Master fMaster = new Frm_Master();
                fMaster.Show();
            }
            catch (Exception Err)
            {
                string _Err = Err.Message;
                MessageBox.Show(_Msg1, _MsgTytle);
            }
        }

        private void btnLicence_Click(object sender, EventArgs e)
        {
            // ライセンス設定
            try
            {
                Frm_ID_Licence fLicence = new Frm_ID_Licence();
                fLicence.Show();
            }
            catch (Exception Err)
            {
                string _Err = Err.Message;
                MessageBox.Show(_Msg1, _MsgTytle);
            }
        }

        private void btnCompact_Click(object sender, EventArgs e)
        {
            // DB最適化
            cls_AccDbCompact cls_Compact = new cls_AccDbCompact();
            cls_Compact.Compact_DB(1);
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
