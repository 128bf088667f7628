/*
 * Opens files with their associated program and copies, moves or deletes files, reporting most
 * failures in message boxes. Copy and move go through two private workers: one for a single file
 * and one for every file directly inside a folder. A switch selects the operation, 0 for copy and
 * 1 for move, and the public overloads only fix that switch and the value passed as Arg_SW_MSG.
 * Both workers first call MakeFolder for the target, then build each target path as folder,
 * backslash and file name. Each returns -1 on failure; on success the single-file worker returns 1
 * and the folder worker returns the number of files found.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;   // リスト クラス用
using System.IO;

namespace flower_assist_05
{
    /// <summary>
    /// ファイル操作
    /// </summary>
    class cls_File
    {

        public void OpenFile(string Arg_strFPath)
        {
            DispFile(Arg_strFPath);
        }

        /// <summary>
        /// Process.Start with a path goes through the shell, so a document opens in its registered
        /// program and an executable runs. The call does not wait for it. A failure such as a
        /// missing file or no associated program is shown as a message instead of being thrown.
        /// </summary>
        public void DispFile(string Arg_strFPath)
        {
            System.Diagnostics.Process process = null;
            try
            {
                process = System.Diagnostics.Process.Start(Arg_strFPath);
                if (process != null) process.Close();
            }
            catch (Exception ex)
            {
                string mgs = ex.Message;
                MessageBox.Show(mgs, "ファイルOpen-Err");

                if (process != null) process.Close();
            }
        }

        public void DispFile_old(string Arg_strFPath)
        {
            //引数でプロセス情報を作成。
            System.Diagnostics.ProcessStartInfo psInfo = new System.Diagnostics.ProcessStartInfo();
            System.Diagnostics.Process psBatch = new System.Diagnostics.Process();
            ArrayList arrBatch = new ArrayList();
            //バッチファイル名をセット
            string strBatch = Arg_strFPath;

            try
            {

                psInfo.FileName = strBatch;
                psInfo.CreateNoWindow = false;        //ウィンドウを表示
                psInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;    //ウィンドウを開く
                psBatch.StartInfo = psInfo;

                bool ret_Start = false;               //戻り値を格納する変数

                // A failure of Start, such as a missing file or no associated program, is turned
                // into the start-failure message below.
                try
                {
                    //バッチ処理を開始
                    psBatch.Start();

                    ret_Start = true;   //true / false

                }
                catch (System.Exception exIn)
                {
                    string mgs = exIn.Message;
                    ret_Start = false;  //true / false
                }

                // After a successful start, the call blocks the calling thread until the started
                // program exits, so the form does not respond in the meantime.
                if (ret_Start)
                {
                    //バッチ処理が終了するまで待機
                    psBatch.WaitForExit();
                    psBatch.Close();
                }
                else
                {
                    MessageBox.Show("起動に失敗しました。", "エラー", MessageBoxButtons.OK);
                    if (psBatch != null) psBatch.Close();
                }

            }
            catch (System.InvalidOperationException exIn)
            {
                MessageBox.Show(exIn.Message, "エラー", MessageBoxButtons.OK);

                if (psBatch != null) psBatch.Close();
            }
        }

        public static void DeleteFile(string stFilePath)
        {
            // A missing path, or a path naming a folder, does nothing, because FileInfo.Exists is
            // false for both.
            FileInfo objFileInfo = new FileInfo(stFilePath);

            if (objFileInfo.Exists)
            {
                // Delete fails on a read-only file, so the flag is cleared first. Setting Normal
                // also drops every other attribute, which makes no difference because the file is
                // deleted next.
                if ((objFileInfo.Attributes & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                {
                    //読み取り専用属性の解除
                    objFileInfo.Attributes = System.IO.FileAttributes.Normal;
                }
                objFileInfo.Delete();
            }
        }

        /// <summary>
        /// フォルダーを作る
        /// </summary>
        /// <param name="stFolderPath"></param>
        /// <returns></returns>
        public static bool MakeFolder(string stFolderPath)
        {
            // Returns true only when this call created the folder. An existing folder and a
            // failure both return false, so the result alone cannot tell them apart. The copy and
            // move workers ignore it; if the folder is still missing, the later copy or move fails
            // instead.
            bool bRes = false;
            try
            {
                if (System.IO.Directory.Exists(stFolderPath))
                {
                    return bRes;
                }
                else
                {
                    System.IO.Directory.CreateDirectory(stFolderPath);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Err=" + ex.Message,"フォルダー作成エラー");
                return bRes;
            }
            bRes = true;
            return bRes;
        }

        public static int FileMoveALL(string Arg_SrcFolder, string Arg_DistFolder)
        {
            // The overloads without Arg_SW_MSG pass 1 for it. Each overload differs only in that
            // value and in the copy/move switch.
            return FileCopyMoveALL(Arg_SrcFolder, Arg_DistFolder, 1, 1);
        }
        public static int FileMoveALL(string Arg_SrcFolder, string Arg_DistFolder, int Arg_SW_MSG)
        {
            return FileCopyMoveALL(Arg_SrcFolder, Arg_DistFolder, 1, Arg_SW_MSG);
        }
        public static int FileCopyALL(string Arg_SrcFolder, string Arg_DistFolder)
        {
            return FileCopyMoveALL(Arg_SrcFolder, Arg_DistFolder, 0, 1);
        }
        public static int FileCopyALL(string Arg_SrcFolder, string Arg_DistFolder, int Arg_SW_MSG)
        {
            return FileCopyMoveALL(Arg_SrcFolder, Arg_DistFolder, 0, Arg_SW_MSG);
        }
        private static int FileCopyMoveALL(string Arg_SrcFolder, string Arg_DistFolder, int Arg_SW, int Arg_SW_MSG)
        {
            string WK_Str = "";

            string[] WK_AR_FileALL;
            int WK_ARCount=0;
            
            try
            {
                MakeFolder(Arg_DistFolder);     // ディストフォルダーを作成

                // GetFiles lists only files directly in the source folder, not those in
                // subfolders. A missing source folder throws, and the method returns -1.
                WK_AR_FileALL = System.IO.Directory.GetFiles(Arg_SrcFolder);

                WK_ARCount = WK_AR_FileALL.Length;    // ディレクトリー内のファイル数を求める

                if (WK_ARCount > 0)
                {
                    foreach (string fileMember in WK_AR_FileALL)
                    {
                        if (Arg_SW == 0)    // コピー
                        {
                            // Copy runs without overwrite, so a same-named file in the target
                            // throws and ends the loop with -1. Files copied or moved before that
                            // point stay in the target.
                            System.IO.File.Copy(fileMember, Arg_DistFolder + "\\" + System.IO.Path.GetFileName(fileMember));
                        }
                        else if (Arg_SW == 1)             // 移動
                        {
                            System.IO.File.Move(fileMember, Arg_DistFolder + "\\" + System.IO.Path.GetFileName(fileMember));
                        }
                        else
                        {
                            // The switch is checked once per file, so an invalid value is reported
                            // only when the folder holds at least one file. An empty folder
                            // returns 0 whatever the switch.
                            WK_Str = "関数[FileCopyMoveALL]の引数が適切ではありません。(0:COPY /1:MOVE)";
                            MessageBox.Show(WK_Str, "エラー");
                            return -1;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                if (Arg_SW == 0)   // コピー
                {
                    WK_Str = "ファイルコピーに失敗しました。";
                }
                else if (Arg_SW == 1)   // 移動
                {
                    WK_Str = "ファイル移動に失敗しました。";
                }

                WK_Str = WK_Str + " Err=" + ex.Message;
                MessageBox.Show(WK_Str, "エラー");
                return -1;
            }

            // Returns the number of files in the source folder. For example, a folder with 3 files
            // returns 3 after all 3 are handled.
            return WK_ARCount;

        }

        /// ************************************************************************************
        /// ファイル移動
        /// ************************************************************************************
        public static int FileMove(string Arg_SrcFile, string Arg_DistFolder)
        {
            return FileCopyMove(Arg_SrcFile, Arg_DistFolder, 1, 1);
        }
        public static int FileMove(string Arg_SrcFile, string Arg_DistFolder, int Arg_SW_MSG)
        {
            return FileCopyMove(Arg_SrcFile, Arg_DistFolder, 1, Arg_SW_MSG);
        }
        /// ************************************************************************************
        /// ファイルコピー機能
        /// ************************************************************************************
        public static int FileCopy(string Arg_SrcFile, string Arg_DistFolder)
        {
            return FileCopyMove(Arg_SrcFile, Arg_DistFolder, 0, 1);
        }
        public static int FileCopy(string Arg_SrcFile, string Arg_DistFolder, int Arg_SW_MSG)
        {
            return FileCopyMove(Arg_SrcFile, Arg_DistFolder, 0, Arg_SW_MSG);
        }
        /// ************************************************************************************
        /// ファイルの移動・コピー
        /// ************************************************************************************
        private static int FileCopyMove(string Arg_SrcFile, string Arg_DistFolder, int Arg_SW, int Arg_SW_MSG)
        {
            string WK_Ttl = "【エラー】";        // タイトル文言
            string WK_FileName = "";            // ファイル名称
            string WK_Str = "";              // ワーク文言
            int nRet = 0;                       // 戻り値

            try
            {
                // ******************************************************************************
                // 出力先フォルダの存在チェック
                // ******************************************************************************
                MakeFolder(Arg_DistFolder);     // ディストフォルダーを作成

                WK_FileName = System.IO.Path.GetFileName(Arg_SrcFile);
                // Passing true lets Copy overwrite an existing target. Move has no overwrite
                // option and throws when the target already exists.
                bool flgExist = true;

                if (Arg_SW == 0)   // コピー
                {
                    System.IO.File.Copy(Arg_SrcFile, Arg_DistFolder + "\\" + WK_FileName, flgExist);
                }
                else if (Arg_SW == 1)   // 移動
                {
                    System.IO.File.Move(Arg_SrcFile, Arg_DistFolder + "\\" + WK_FileName);
                }
                else
                {
                    WK_Str = "関数[FileCopyMove]の引数が適切ではありません。(0:COPY /1:MOVE)";
                    MessageBox.Show(WK_Str, WK_Ttl);
                    return -1;
                }

                // Reached only when the copy or move finished, so 1 means one file was handled.
                // Every failure path returns -1 after showing a message.
                nRet = 1;
            }
            catch (System.Exception ex)
            {
                if (Arg_SW == 0)   // コピー
                {
                    WK_Str = "ファイルコピーに失敗しました。";
                }
                else if (Arg_SW == 1)   // 移動
                {
                    WK_Str = "ファイル移動に失敗しました。";
                }

                WK_Str = WK_Str + " Err=" + ex.Message;
                MessageBox.Show(WK_Str, WK_Ttl);
                return -1;
            }

            return nRet;

        }


    }
}
