/*
 * Groups helper routines for the assist application. It compares the running OS version against
 * XP, 7 or 8, with an optional message box. It also computes a billing period's first and last
 * day, fills year and month combo boxes with the current value selected, and reads and writes
 * settings in two ini files. It backs up the two .mdb databases plus the log and output folders,
 * either as plain copies or moves, or into one dated zip. Every ini method builds the path from
 * the current directory and does nothing if the file is absent. Section and key names come from
 * cls_constants2, so each read/write pair uses the same key arrays in the same order.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;

using System.Management;        // コンピュータ情報読込用
using System.Security.Cryptography;
using System.Text.RegularExpressions;

using Ionic.Zip;

namespace flower_assist_05
{
    /// <summary>
    /// Holds no fields; each method creates what it needs, so one instance can be reused or a new
    /// one made per call.
    /// </summary>
    class cls_Etc
    {

        /// <summary>
        /// WindowsXP確認
        /// </summary>
        /// <param name="SW"></param>
        public int Check_WinXP(int SW)
        {
            // Returns 1 when the running OS version is above 5.1 and 0 otherwise; SW == 1 also
            // shows the result in a message box.
            return comp_os(0, SW);
        }

        /// <summary>
        /// Same check as Check_WinXP, but against version 6.1.
        /// </summary>
        public int Check_Win7(int SW)
        {
            return comp_os(1, SW);
        }

        /// <summary>
        /// Same check as Check_WinXP, but against version 6.2.
        /// </summary>
        public int Check_Win8(int SW)
        {
            return comp_os(2, SW);
        }

        /// <summary>
        /// OS判定
        /// </summary>
        /// <param name="SW"></param>
        /// <returns></returns>
        public int comp_os(int Arg_CompOS, int SW)
        {
            // WindowsXPかどうか判定
            Version osVersion = Environment.OSVersion.Version;

            double dMajor = osVersion.Major;
            double dMinor = osVersion.Minor;

            // Folds the version into one number as major plus minor tenths; for example, a version
            // of 6.3 becomes 6.3, so Check_Win8 (6.2) returns 1 for it.
            double vOS = dMajor + (dMinor * 0.1);

            string strOUT1 = string.Format("メジャー バージョン : {0}, マイナー バージョン : {1}", osVersion.Major, osVersion.Minor);

            double vComp = 0;
            string strComp_OS = "";
            int SW_ret = -1;


            // An unknown selector leaves vComp at 0, so any real version compares greater and 1 is
            // returned, even though SW_ret is set to -1 here.
            switch (Arg_CompOS)
            {
                case 0:
                    vComp = 5.1;
                    strComp_OS = "WindowsXp";
                    break;
                case 1:
                    vComp = 6.1;
                    strComp_OS = "Windows7";
                    break;
                case 2:
                    vComp = 6.2;
                    strComp_OS = "Windows8";
                    break;
                default:
                    vComp = 0;
                    strComp_OS = "";
                    SW_ret = -1;
                    break;
            }

            string strMsg = "";


            // The comparison is strictly greater, so the exact version being tested (6.1 for
            // Check_Win7 on a 6.1 system) falls to the else branch and yields 0.
            if (vOS > vComp)
            {
                SW_ret = 1;
                strMsg = strComp_OS + "より大きい";
            }
            else
            {
                SW_ret = 0;
                strMsg = strComp_OS + "より小さい";
            }


            // Only SW == 1 shows the message; any other value keeps the check silent.
            if (SW == 1)
            {
                MessageBox.Show(strMsg);
            }

            return SW_ret;
        }

        /// <summary>
        /// 開始日、終了日取得
        /// </summary>
        /// <param name="nYear"></param>
        /// <param name="nMonth"></param>
        public void GetStartEndDay(int nYear,int nMonth ,int nBillMonth, ref DateTime[] DaySE)
        {
            DateTime dtSDate ;
            DateTime dtEDate ;
            DateTime dtwk ;


            // When the billing start month lies after the target month, the period began in the
            // previous year. For example, nMonth 3 with nBillMonth 4 gives April 1 of nYear-1
            // through March 31 of nYear. Otherwise both ends fall in nYear: nMonth 8 with
            // nBillMonth 4 gives April 1 to August 31.
            if (nBillMonth > nMonth)
            {
                dtwk = DateTime.Parse(nYear.ToString() + "/" + nBillMonth.ToString() + "/01");
                dtSDate = dtwk.AddYears(-1);

                // The end day is the first of the month after nMonth minus one day, which lands on
                // the last day whatever the month length, so February gives 28 or 29.
                dtwk = DateTime.Parse(nYear.ToString() + "/" + nMonth.ToString() + "/01");
                dtwk = dtwk.AddMonths(1);
                dtEDate = dtwk.AddDays(-1);
            }
            else
            {
                dtwk = DateTime.Parse(nYear.ToString() + "/" + nBillMonth.ToString() + "/01");
                dtSDate = dtwk;

                dtwk = DateTime.Parse(nYear.ToString() + "/" + nMonth.ToString() + "/01");
                dtwk = dtwk.AddMonths(1);
                dtEDate = dtwk.AddDays(-1);
            }

            // DaySE must already hold at least two elements; the method fills index 0 with the
            // start and index 1 with the end rather than allocating the array.
            DaySE[0] = dtSDate;
            DaySE[1] = dtEDate ;
        }

        /// <summary>
        /// 年コンボ作成
        /// </summary>
        /// <param name="MyCombo"></param>
        public void Make_CombYear(ComboBox MyCombo)
        {
            DateTime todaytime = DateTime.Today;
            int i;

            // Adds ten years as int items, from five before the current year to four after, so the
            // current year sits at index 5.
            for (i = 0; i < 10; i++)
            {
                MyCombo.Items.Add(todaytime.Year - 5 + i);
            }

            for (i = 0; i < 10; i++)
            {
                // Items are compared as strings because they were added as ints. Items are
                // appended rather than replaced, and the search covers only indexes 0 to 9, so the
                // combo is expected to be empty on entry.
                if (MyCombo.Items[i].ToString() == todaytime.Year.ToString())
                {
                    break;
                }
            }

            MyCombo.SelectedIndex = i;


        }

        /// <summary>
        /// 月コンボ作成
        /// </summary>
        /// <param name="MyCombo"></param>
        public void Make_CombMonth(ComboBox MyCombo)
        {
            DateTime todaytime = DateTime.Today;
            int i;

            // Months are added as the strings 1 to 12, so the current month is found at index
            // month-1; for example, August selects index 7.
            for (i = 0; i < 12; i++)
            {
                MyCombo.Items.Add( (i+1).ToString() );
            }

            for (i = 0; i < 12; i++)
            {
                if (MyCombo.Items[i].ToString() == todaytime.Month.ToString())
                {
                    break;
                }
            }

            MyCombo.SelectedIndex = i;

        }
        /// <summary>
        /// iniからﾊﾞｯｸｱｯﾌﾟﾌｫﾙﾀﾞ読込
        /// </summary>
        /// <param name="Arg_BKFOLDER"></param>
        public void Read_BKFOLDER(ref string Arg_BKFOLDER, ref int Arg_BK_AUTO)
        {
            // The path comes from the process working directory, so the ini is found only when the
            // program runs with that directory as current.
            string curPath = System.IO.Directory.GetCurrentDirectory();       // 現在実行中のﾌｧｲﾙのﾀﾞｲﾚｸﾄﾘｰされ取る
            curPath = curPath + @"\flower_assist.ini";

            // When the ini is missing, both ref arguments keep whatever the caller passed in.
            if (File.Exists(curPath))
            {
                /* iniﾌｧｲﾙ読込 */
                MailingDeliver.Cls_ReadWriteIni ini = new MailingDeliver.Cls_ReadWriteIni(curPath);
                string strread;
                // クラス生成
                cls_constants2 clsAss = new cls_constants2();

                strread = ini.ReadIniStr(clsAss._ASSIST_PARA3, clsAss._ASSIST_strPARA3[0]);
                Arg_BKFOLDER = strread;

                strread = ini.ReadIniStr(clsAss._ASSIST_PARA3, clsAss._ASSIST_strPARA3[1]);
                // An empty auto-backup value defaults to 1; any other text must be an integer, or
                // int.Parse throws.
                if (strread == "") Arg_BK_AUTO = 1;
                else Arg_BK_AUTO = int.Parse(strread);
            }
        }
        /// <summary>
        /// INIにﾊﾞｯｸｱｯﾌﾟﾌｫﾙﾀﾞ書込
        /// </summary>
        /// <param name="Arg_BKFOLDER"></param>
        public void Write_BKFOLDER(string Arg_BKFOLDER, int Arg_BK_AUTO)
        {
            string curPath = System.IO.Directory.GetCurrentDirectory();       // 現在実行中のﾌｧｲﾙのﾀﾞｲﾚｸﾄﾘｰされ取る
            curPath = curPath + @"\flower_assist.ini";

            // Writes happen only into an existing file; a missing ini is not created and the call
            // does nothing.
            if (File.Exists(curPath))
            {
                /* iniﾌｧｲﾙ書込 */
                MailingDeliver.Cls_ReadWriteIni ini = new MailingDeliver.Cls_ReadWriteIni(curPath);

                // クラス生成
                cls_constants2 clsAss = new cls_constants2();

                ini.WriteIni(clsAss._ASSIST_PARA3, clsAss._ASSIST_strPARA3[0], Arg_BKFOLDER);
                ini.WriteIni(clsAss._ASSIST_PARA3, clsAss._ASSIST_strPARA3[1], Arg_BK_AUTO.ToString());
            }
        }

        /// <summary>
        /// iniからSOUNDﾚﾍﾞﾙ読込
        /// </summary>
        /// <param name="Arg_SOUND_ADD"></param>
        public void Read_SOUND(ref int Arg_SOUND_ADD, ref int Arg_SOUND_DEL)
        {
            string curPath = System.IO.Directory.GetCurrentDirectory();       // 現在実行中のﾌｧｲﾙのﾀﾞｲﾚｸﾄﾘｰされ取る
            curPath = curPath + @"\flower_assist.ini";

            if (File.Exists(curPath))
            {
                /* iniﾌｧｲﾙ読込 */
                MailingDeliver.Cls_ReadWriteIni ini = new MailingDeliver.Cls_ReadWriteIni(curPath);
                string strread;
                // クラス生成
                cls_constants2 clsAss = new cls_constants2();

                strread = ini.ReadIniStr(clsAss._ASSIST_PARA2, clsAss._ASSIST_strPARA2[0]);
                // Each sound level is overwritten only when the ini holds a value, so the caller's
                // initial values act as defaults; non-numeric text throws.
                if (strread != "") Arg_SOUND_ADD = int.Parse(strread);

                strread = ini.ReadIniStr(clsAss._ASSIST_PARA2, clsAss._ASSIST_strPARA2[1]);
                if (strread != "") Arg_SOUND_DEL = int.Parse(strread);
            }
        }

        /// <summary>
        /// iniから入数、数量読込
        /// </summary>
        /// <param name="Arg_nIrisu"></param>
        public void Read_IriSuryo(ref ArrayList Arg_nIrisu, ref ArrayList Arg_nSuryo)
        {
            string curPath = System.IO.Directory.GetCurrentDirectory();       // 現在実行中のﾌｧｲﾙのﾀﾞｲﾚｸﾄﾘｰされ取る
            curPath = curPath + @"\flower_assist.ini";

            if (File.Exists(curPath))
            {
                /* iniﾌｧｲﾙ読込 */
                MailingDeliver.Cls_ReadWriteIni ini = new MailingDeliver.Cls_ReadWriteIni(curPath);
                int i = 0;
                // クラス生成
                cls_constants2 clsAss = new cls_constants2();


                string strread1 = ini.ReadIniStr(clsAss._ASSIST_PARA1, clsAss._ASSIST_strPARA1[0]);
                // Regex.Split with a plain comma splits at every comma, and an empty value yields
                // one empty element, so each list receives at least one entry.
                string[] strTemp1 = Regex.Split(strread1, ",");

                string strread2 = ini.ReadIniStr(clsAss._ASSIST_PARA1, clsAss._ASSIST_strPARA1[1]);
                string[] strTemp2 = Regex.Split(strread2, ",");

                // Both lists are cleared before filling, so the caller's previous contents are
                // replaced, not extended.
                Arg_nIrisu.Clear();
                for (i = 0; i < strTemp1.Length; i++)
                {
                    Arg_nIrisu.Add(strTemp1[i].Trim());
                }
                // 数量の要素のほうが多い時
                int temp = strTemp2.Length - strTemp1.Length;
                // Pads the irisu list with single-space entries until it is as long as the suryo
                // list. For example, irisu "10,20" with suryo "1,2,3" gives irisu [10, 20, " "]. A
                // longer irisu list is left as it is.
                if (temp > 0)
                {
                    for (i = 0; i < temp; i++)
                    {
                        Arg_nIrisu.Add(" ");
                    }
                }

                Arg_nSuryo.Clear();
                for (i = 0; i < strTemp2.Length; i++)
                {
                    Arg_nSuryo.Add(strTemp2[i].Trim());
                }

            }
        }
        /// <summary>
        /// iniに入数、数量書込
        /// </summary>
        /// <param name="Arg_nIrisu"></param>
        public void Write_IriSuryo(ArrayList Arg_nIrisu, ArrayList Arg_nSuryo)
        {
            string curPath = System.IO.Directory.GetCurrentDirectory();       // 現在実行中のﾌｧｲﾙのﾀﾞｲﾚｸﾄﾘｰされ取る
            curPath = curPath + @"\flower_assist.ini";

            if (File.Exists(curPath))
            {
                /* iniﾌｧｲﾙ書込 */
                MailingDeliver.Cls_ReadWriteIni ini = new MailingDeliver.Cls_ReadWriteIni(curPath);

                int i = 0;
                int iCount = 0;
                string strWk = "";

                // クラス生成
                cls_constants2 clsAss = new cls_constants2();

                strWk = "";

                // 入数
                iCount = Arg_nIrisu.Count;

                // Blank irisu entries, such as the single-space padding added by Read_IriSuryo,
                // are left out of the written string, so the padding is not saved back.
                for (i = 0; i < iCount; i++)
                {
                    // ﾌﾞﾗﾝｸじゃないかチェック 
                    if (Arg_nIrisu[i].ToString().Trim() != "")
                    {
                        if (i == 0) strWk = Arg_nIrisu[i].ToString();
                        else strWk = strWk + "," + Arg_nIrisu[i].ToString();
                    }
                }
                ini.WriteIni(clsAss._ASSIST_PARA1, clsAss._ASSIST_strPARA1[0], strWk);

                // 数量
                strWk = "";
                iCount = Arg_nSuryo.Count;

                // Every suryo entry is written, blank or not, which keeps the positions in the
                // comma list.
                for (i = 0; i < iCount; i++)
                {
                    if (i == 0) strWk = Arg_nSuryo[i].ToString();
                    else strWk = strWk + "," + Arg_nSuryo[i].ToString();
                }
                ini.WriteIni(clsAss._ASSIST_PARA1, clsAss._ASSIST_strPARA1[1], strWk);

            }
        }

        /// <summary>
        /// iniからMail送信ﾊﾟﾗﾒｰﾀを読込む
        /// </summary>
        /// <param name="Arg_nSendPara"></param>
        public void Read_MailPara(ref ArrayList Arg_nSendPara, ref ArrayList Arg_strMailPara)
        {
            string curPath = System.IO.Directory.GetCurrentDirectory();       // 現在実行中のﾌｧｲﾙのﾀﾞｲﾚｸﾄﾘｰされ取る
            // Mail parameters live in a separate MailDeliver.ini in the same directory, not in
            // flower_assist.ini.
            curPath = curPath + @"\MailDeliver.ini";

            if (File.Exists(curPath))
            {
                /* iniﾌｧｲﾙ読込 */
                MailingDeliver.Cls_ReadWriteIni ini = new MailingDeliver.Cls_ReadWriteIni(curPath);
                // クラス生成
                cls_constants2 clsAss = new cls_constants2();
                int cnt = 0;
                int i = 0;
                string strread;


                // ﾊﾟﾗﾒｰﾀ１
                cnt = clsAss._MAIL_strPARA1.Length;
                // Appends one int per key of _MAIL_strPARA1 in key-array order. The lists are not
                // cleared, so a second call on the same list adds a second set. An empty or
                // non-numeric value makes int.Parse throw.
                for (i = 0; i < cnt; i++)
                {
                    strread = ini.ReadIniStr(clsAss._MAIL_PARA1, clsAss._MAIL_strPARA1[i]);
                    Arg_nSendPara.Add(int.Parse(strread));
                }


                // ﾊﾟﾗﾒｰﾀ２
                cnt = clsAss._MAIL_strPARA2.Length;
                for (i = 0; i < cnt; i++)
                {
                    strread = ini.ReadIniStr(clsAss._MAIL_PARA2, clsAss._MAIL_strPARA2[i]);
                    Arg_strMailPara.Add(strread);
                }

            }
        }

        /// <summary>
        /// iniにMail送信ﾊﾟﾗﾒｰﾀ書込
        /// </summary>
        /// <param name="Arg_nSendPara"></param>
        public void Write_MailPara(ArrayList Arg_nSendPara, ArrayList Arg_strMailPara)
        {
            string curPath = System.IO.Directory.GetCurrentDirectory();       // 現在実行中のﾌｧｲﾙのﾀﾞｲﾚｸﾄﾘｰされ取る
            curPath = curPath + @"\MailDeliver.ini";

            if (File.Exists(curPath))
            {
                /* iniﾌｧｲﾙ書込 */
                MailingDeliver.Cls_ReadWriteIni ini = new MailingDeliver.Cls_ReadWriteIni(curPath);

                // クラス生成
                cls_constants2 clsAss = new cls_constants2();
                int cnt = 0;
                int i = 0;

                // パラメータ１
                cnt = clsAss._MAIL_strPARA1.Length;
                // Values are matched to keys by index, the same order Read_MailPara produces. Each
                // list needs at least as many items as its key array, or the indexer throws.
                for (i = 0; i < cnt; ++i)
                {
                    ini.WriteIni(clsAss._MAIL_PARA1, clsAss._MAIL_strPARA1[i], Arg_nSendPara[i].ToString());
                }

                // パラメータ２
                cnt = clsAss._MAIL_strPARA2.Length;
                for (i = 0; i < cnt; ++i)
                {
                    ini.WriteIni(clsAss._MAIL_PARA2, clsAss._MAIL_strPARA2[i], Arg_strMailPara[i].ToString());
                }
            }
        }

        public int BackUp_DbData_Flower(string strSrcFolder, string strDistFolder, int Arg_SW_MOVE, int Arg_SW_MSG, int Arg_SW_ZIP)
        {
            int intRet = 0;
            int intRet1 = 0;
            int intRet2 = 0;
            bool sw = false;


            string outstr = "「データバックアップ」";

            try
            {
                // 通常のファイルコピー
                if (Arg_SW_ZIP == 0)
                {
                    // バックアップ作成
                    intRet = cls_File.FileCopy(strSrcFolder + "\\" + "JA_Flower21_be.mdb", strDistFolder);
                    // A failed copy of either database returns -1 at once, which skips the result
                    // message box shown further down.
                    if (intRet == -1)
                    {
                        return -1;
                    }

                    intRet = cls_File.FileCopy(strSrcFolder + "\\" + "JA_Flower22_be.mdb", strDistFolder);
                    if (intRet == -1)
                    {
                        return -1;
                    }

                    // With Arg_SW_MOVE set to 1, the log and output folders are moved rather than
                    // copied; the two results are summed into the return value on success.
                    if (Arg_SW_MOVE == 1)       // MOVE指定
                    {
                        intRet1 = cls_File.FileMoveALL(strSrcFolder + "\\log", strDistFolder + "\\log");
                        intRet2 = cls_File.FileMoveALL(strSrcFolder + "\\output", strDistFolder + "\\output");
                    }
                    else
                    {
                        intRet1 = cls_File.FileCopyALL(strSrcFolder + "\\log", strDistFolder + "\\log");
                        intRet2 = cls_File.FileCopyALL(strSrcFolder + "\\output", strDistFolder + "\\output");
                    }

                }
                else
                {
                    // ZIP圧縮でバックアップ
                    outstr = outstr + "zip圧縮形式でファイルCOPY \r\n";

                    // The archive is named bak_fassist_ plus today's date as yyyyMMdd. In this
                    // branch intRet2 stays 0, and intRet1 is reused first for the log folder and
                    // then for the output folder. It ends as the output folder's file count, which
                    // is what the method returns.
                    using (ZipFile zip = new ZipFile())
                    {
                        // 日本語リスト
                        zip.UseUnicodeAsNecessary = true;

                        // 圧縮方式を指定
                        zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;

                        // ファイル登録
                        zip.AddFile(strSrcFolder + "\\" + "JA_Flower21_be.mdb", "");
                        // The second argument is the folder inside the archive: the databases go
                        // to the root, and log and output files go under matching folders.
                        zip.AddFile(strSrcFolder + "\\" + "JA_Flower22_be.mdb", "");

                        // Directory.GetFiles lists only top-level files, so subfolders of log and
                        // output are not archived; a missing folder throws and is turned into -1
                        // by the catch below.
                        string[] dirs = Directory.GetFiles(strSrcFolder + "\\" + "log");
                        intRet1 = dirs.Length;
                        if (intRet1 > 0)
                        {
                            foreach (string filename in dirs)
                            {
                                zip.AddFile(filename, "\\log");
                            }
                        }
                        dirs = Directory.GetFiles(strSrcFolder + "\\" + "output");
                        intRet1 = dirs.Length;

                        if (intRet1 > 0)
                        {
                            foreach (string filename in dirs)
                            {
                                zip.AddFile(filename, "\\output");
                            }
                        }

                        // 出力先がない場合作成する
                        cls_File.MakeFolder(strDistFolder);

                        // ファイル作成
                        zip.Save(strDistFolder + @"\" + "bak_fassist_" + DateTime.Today.ToString("yyyyMMdd") + ".zip");
                    }
                }

                // Reached only when nothing threw; sw records success for the display step.
                sw = true;
                outstr = outstr + "が成功しました。";
            }
            catch (Exception ex)
            {
                // Any exception from copying, moving, listing or saving ends up here, so the
                // caller gets -1 and an error box whatever Arg_SW_MSG says.
                outstr = outstr + " Err=" + ex.Message;
            }

            // 処理結果表示 
            if (sw == true)
            {
                // The success box appears only when Arg_SW_MSG is 1, while errors are always
                // shown.
                if (Arg_SW_MSG == 1) MessageBox.Show(outstr, "花伝票２");
            }
            else
            {
                MessageBox.Show(outstr, "エラー");
                return -1;
            }

            return intRet1 + intRet2;
        }

    }
}
