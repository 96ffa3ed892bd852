/*
 * Runs the application as a single instance: a named mutex, created already owned, decides between
 * showing a warning and exiting, or running ClientMainForm with exception handlers attached.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace ScanClient
{
    static class Program
    {
         private static Mutex mutex;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool newOne;
            // newOne is false when a mutex with this product name already exists, so the product
            // name acts as the instance key.
            mutex = new Mutex(true, Application.ProductName, out newOne);
            if (!newOne)
            {	
				MessageBox.Show(null, "程序已运行！", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Application.Exit(); 
            }
            else
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Must be set before Run so that UI-thread exceptions go to
                // Application_ThreadException and are shown, rather than ending the process.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

                Application.Run(new ClientMainForm());

                mutex.ReleaseMutex();
            }
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            mutex.ReleaseMutex();
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            MessageBox.Show(e.Exception.Message);
        }
    }
}
