/*
 * Static helpers for a Windows Forms program: comparing the running Windows version against fixed
 * thresholds, working out the start and end of a fiscal-year period, filling year and month combo
 * boxes around today, turning values into SQL literal text, and asking the user for a folder. The
 * three Check_ methods all call comp_os with a selector, and SW=1 also shows the result in a
 * message box. Nothing here keeps state apart from one constant.
 */
using System;
using System.Windows.Forms;

namespace utils { 
    abstract class cls_Etc2 {
    
        // OSの判定
             
        /// <summary>
        /// WindowsＸＰより大きいなら1, それ以外は0を返す。SW=1を指定した場合は表示する。
        /// </summary>
        public static int Check_WinXP(int SW) {
            int iret = comp_os(0, SW);
            return iret;
        }

        /// <summary>
        /// Windows7より大きいなら1, それ以外は0を返す。SW=1を指定した場合は表示する。
        /// </summary>
        public static int Check_Win7(int SW) {
            int iret = comp_os(1, SW);
            return iret;
        }

        /// <summary>
        /// Windows8より大きいなら1, それ以外は0を返す。SW=1を指定した場合は表示する。
        /// </summary>
        public static int Check_Win8(int SW) {
            int iret = comp_os(2, SW);
            return iret;
        }

        private static int comp_os(int Arg_CompOS, int SW) {
            var v = Environment.OSVersion.Version; //OSの情報
            double major = v.Major;
            double minor = v.Minor;
            // Major and minor are merged into one number, e.g. 6 and 1 give 6.1; a minor of 10 or
            // more would spill into the next major.
            double num = major + minor * 0.1; // Major と Minorとで比較できる数値にする

            string buff;
            buff = string.Format("メジャー バージョン : {0}, マイナー バージョン : {1}", v.Major, v.Minor);

            double dNum = 0.0;
            string sOS = "", strMessage = "";
            int iret = -1;
            switch (Arg_CompOS) {
                case 0://WindowsＸＰ(バージョン：5.1)
                    dNum = 5.1;
                    sOS = "WindowsXp";
                    break;
                case 1:
                    dNum = 6.1; //Win7はメジャー バージョン : 6, マイナー バージョン : 1
                    sOS = "Windows7";
                    break;
                case 2:
                    dNum = 6.2; //Win8はメジャー バージョン : 6, マイナー バージョン : 2
                    sOS = "Windows8";
                    break;
                // Any other selector compares against 0.0, so the result is 1 and the message has
                // no OS name; the -1 set here is overwritten below.
                default:
                    dNum = 0.0;
                    sOS = "";
                    iret = -1;
                    break;
            }

            // The comparison is strict, so a version equal to the threshold returns 0 with the
            // smaller-than message.
            if (num > dNum) {
                iret = 1;
                strMessage = sOS + "より大きい";
            }
            else {
                iret = 0;
                strMessage = sOS + "より小さい";
            }

            if (SW == 1) {
                MessageBox.Show(strMessage);
            }

            return iret;
        }

        public static void GetStartEndDay(int nYear, int nMonth, int nBillMonth, ref System.DateTime[] DaySE) {

            // 開始日付を初期化
            DateTime dtStart = DateTime.Today;
            // 終了日付を初期化
            DateTime dtEnd = DateTime.Today;

            // 開始日付取得
            DateTime dtWorkStart = DateTime.Today;

            // When the fiscal year starts after the requested month it began in the previous year:
            // nBillMonth 4 and nMonth 2 give April 1 of nYear-1 through the last day of February
            // of nYear.
            if (nBillMonth > nMonth) {
                // 年度が移行年にある場合
                dtWorkStart = DateTime.Parse(nYear.ToString() + "/" + nBillMonth.ToString() + "/01");
                dtStart = dtWorkStart.AddYears(-1);

                dtWorkStart = DateTime.Parse(nYear.ToString() + "/" + nMonth.ToString() + "/01");
                // Adding a month and stepping back a day gives the month's last day, leap years
                // included.
                dtWorkStart = dtWorkStart.AddMonths(1);
                dtEnd = dtWorkStart.AddDays(-1);
            }
            else {
                // nBillMonth 4 and nMonth 6 give April 1 through June 30, both in nYear.
                dtWorkStart = DateTime.Parse(nYear.ToString() + "/" + nBillMonth.ToString() + "/01");
                dtStart = dtWorkStart;

                dtWorkStart = DateTime.Parse(nYear.ToString() + "/" + nMonth.ToString() + "/01");
                dtWorkStart = dtWorkStart.AddMonths(1);
                dtEnd = dtWorkStart.AddDays(-1);
            }

            // DaySE must already have at least two elements.
            DaySE[0] = dtStart; DaySE[1] = dtEnd;
        }

        public static void Make_CombYear(ComboBox MyCombo) {
            int i = 0;
            DateTime MyDate = DateTime.Today;

            // 年
            for (i = 0; i <= 9; i++) {
                // Adds ten years, from five before to four after this year, as int items, so in an
                // empty box the current year lands at index 5.
                MyCombo.Items.Add(MyDate.Year - 5 + i);
            }

            //コンボボックスにセットされた値を表示する(システム日付の年を表示)

            for (i = 0; i <= 9; i++) {
                // Scans only indexes 0 to 9, so it expects the box to have been empty before these
                // items were added.
                if (MyCombo.Items[i].ToString() == MyDate.Year.ToString()) {
                    break;
                }
            }

            MyCombo.SelectedIndex = i;
        }

        public static void Make_CombMonth(ComboBox MyCombo) {
            int i = 0;
            DateTime MyDate = DateTime.Today;

            for (i = 0; i <= 11; i++) {
                MyCombo.Items.Add((i + 1).ToString());
            }

            //コンボボックスにセットされた値を表示する(システム日付の月を表示)
            for (i = 0; i <= 11; i++) {
                // Items are "1" to "12", so the match is at index month minus one.
                if (MyCombo.Items[i].ToString() == MyDate.Month.ToString()) {
                    break;
                }
            }

            MyCombo.SelectedIndex = i;
        }

        private const string _strNULL = "null";

        /// <summary>
        /// SELECT句にNULLを入れるときにNULLが返る。
        /// それ以外の場合は，値が返る。
        /// </summary>
        public static string Check_SQLNull(object Arg_obj) {
            // The value is returned unquoted, as for numbers; a null reference is not DBNull and
            // goes on to ToString.
            if (Arg_obj is DBNull) {
                return _strNULL;
            }
            else {
                return Arg_obj.ToString();
            }
        }

        /// <summary>
        /// SELECT句にNULLを入れるときにNULLが返る。
        /// それ以外の場合は，「'」付きで値が返る。(値の中の「'」は「''」にする)
        /// </summary>
        public static string Check_SQLNull2(object Arg_obj) {
            // Empty text also becomes null; quotes are doubled, so it's becomes 'it''s'.
            if (Arg_obj is DBNull || Arg_obj.ToString() == "") {
                return _strNULL;
            }
            else {
                return "'" + Arg_obj.ToString().Replace("'", "''") + "'";
            }
        }

        /// <summary>
        /// フォルダ選択ダイアログで選択したフォルダパスを取得
        /// </summary>
        public static string Disp_FolderDialog(System.Windows.Forms.Form Arg_Form) {
            string strFolderPath = ""; //フォルダパス格納用

            // フォルダ選択ダイアログを表示する
            System.Windows.Forms.FolderBrowserDialog f = new System.Windows.Forms.FolderBrowserDialog();
            f.Description = "フォルダを指定してください。";
            f.RootFolder = Environment.SpecialFolder.MyComputer;
            f.ShowNewFolderButton = true;
            // The dialog is owned by Arg_Form; on cancel the empty string is returned.
            if (f.ShowDialog(Arg_Form) == DialogResult.OK) {
                strFolderPath = f.SelectedPath;
            }
            f.Dispose();
            return strFolderPath; //フォルダパスを返す
        }
    }
}
