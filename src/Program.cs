/*
 * Logs the start, which through CDebug's static constructor also clears log.txt, then runs
 * CMainForm's message loop until it closes.
 */
using System;
using System.Windows.Forms;

namespace RmsCreator
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            CDebug.INFOLOG("program start.");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new CMainForm());
        }
    }
}
