/*
 * Entry point: scans the arguments for "hide" in any letter case, always builds the SxDiag object
 * with the full argument list, and shows its dialog only when "hide" is absent.
 */
using System;
using System.Windows.Forms;

namespace SxDiag
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // コマンドラインの確認
            bool bHide = false;
            foreach (string arg in args)
            {
                string argLower = arg.ToLower();
                if (argLower == "hide")
                {
                    bHide = true;
                }
            }

            SxDiag SxDiagObj = new SxDiag(args);

            // バックグラウンドで実行していない場合
            if (!bHide)
            {
                // ShowDialog blocks until the dialog closes, and then Main returns.
                SxDiagObj.ShowDialog();
            }
        }
    }
}
