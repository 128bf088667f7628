/*
 * Starts the Windows Forms application: enables visual styles, makes GDI text rendering the
 * default, then runs Frm_Main until that form closes.
 */
using System;
using System.Windows.Forms;

namespace flower_assist_05
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Frm_Main());
        }
    }
}
