/*
 * Allows only one running copy of the application by holding a named mutex, then shows a splash
 * screen for the main form and runs that form as the message loop.
 */
using System;
using System.Windows.Forms;



namespace akatuki
{
    static class Program
    {

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {

            bool createdNew;

            // WaitOne with a zero timeout returns at once: true if this process now owns the named
            // mutex, false if another running instance already holds it.
            System.Threading.Mutex mutex = new System.Threading.Mutex(false, "MyName");
            //　返値を取得できるバージョン
            createdNew = mutex.WaitOne(0, false);
            if (createdNew == false)
            {
                MessageBox.Show("多重起動はできません。");
            }
            else
            {
                // メインフォーム
                System.Windows.Forms.Form mf;
                mf = new akatuki.MainForm();
                // スプラッシュ画面表示
                akatuki.SplashForm.ShowSplash(mf);
                
                Application.EnableVisualStyles();
                Application.Run(mf);
            }


            // Keeps the mutex reachable until the application has exited, so that it stays held
            // while the main form runs.
            GC.KeepAlive(mutex);
        }
    }
}
