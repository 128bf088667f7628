/*
 * Menu window that opens the 品名, 規格, 市場 and 花 master windows and the initial-settings window, each
 * as a new modeless window, and closes itself on 戻る. If constructing or showing any of those
 * windows throws, the handler reveals the hidden relink button and shows the fixed DB error
 * message. The relink button hands off to cls_Db_SetUp.Check_SetUp(1, 1), and nothing in this form
 * hides the button again.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

namespace flower_assist_05
{
    public partial class Frm_Master : Form
    {
        private string _MsgTytle = "マスター";
        private string _Msg1 = "DB_エラーが発生しました。「再LINK」ボタンを押してください。";

        public Frm_Master()
        {
            InitializeComponent();
            // Hidden until an open attempt fails, so the relink action is offered only after an
            // error.
            btnReLink.Visible = false;
        }

        #region Form1用接続変数

        public OleDbConnection _OleConn;
        public OleDbDataAdapter _OleDA;
        public DataSet _dtSet;

        #endregion

        #region Form1 イベント

        private void button1_Click(object sender, EventArgs e)
        {
            // 品名M
            try
            {
                // Each click builds a new instance, so repeated clicks open several copies of the
                // same window.
                Frm_MsHinmei fMsHinmei = new Frm_MsHinmei() ;
                fMsHinmei.Show();
            }
            catch (Exception Err)
            {
                // The exception text stays in a local only; the user sees the fixed _Msg1 text
                // whatever the cause.
                string _Err = Err.Message;
                btnReLink.Visible = true ;
                MessageBox.Show(_Msg1, _MsgTytle);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // 規格M
            try
            {
                Frm_MsKikaku fMsKikaku = new Frm_MsKikaku() ;
                fMsKikaku.Show();
            }
            catch (Exception Err)
            {
                string _Err = Err.Message;
                btnReLink.Visible = true;
                MessageBox.Show(_Msg1, _MsgTytle);
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // 市場M
            try
            {
                Frm_MsIchiba fMsIchiba = new Frm_MsIchiba() ;
                fMsIchiba.Show();
            }
            catch (Exception Err)
            {
                string _Err = Err.Message;
                btnReLink.Visible = true;
                MessageBox.Show(_Msg1, _MsgTytle);
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // 花M
            try
            {
                Frm_MsHana fMsHana = new Frm_MsHana() ;
                fMsHana.Show();
            }
            catch (Exception Err)
            {
                string _Err = Err.Message;
                btnReLink.Visible = true;
                MessageBox.Show(_Msg1, _MsgTytle);
            }
        }

        private void btnIniSet_Click(object sender, EventArgs e)
        {
            // 初期設定
            try
            {
                Frm_Initial fInitial = new Frm_Initial();
                fInitial.Show();
            }
            catch (Exception Err)
            {
                string _Err = Err.Message;
                btnReLink.Visible = true;
                MessageBox.Show(_Msg1, _MsgTytle);
            }

        }

        private void btnRet_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnReLink_Click(object sender, EventArgs e)
        {
            DB_ReLink1();
        }

        private void DB_ReLink1()
        {
            #region コード

            // A new setup object is made for each click and released right after the call.
            cls_Db_SetUp db_SetUp = new cls_Db_SetUp();

            db_SetUp.Check_SetUp(1, 1);		// 再LINK強制
            db_SetUp = null;

            #endregion
        }
        #endregion

    }
}
