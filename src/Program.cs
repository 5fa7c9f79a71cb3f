/*
 * Starts the Windows Forms app. It enables visual styles and routes both unhandled-exception
 * events to the NLog logger. It then titles the main form with the product name and version, hands
 * the form to a MainController and runs the message loop on it.
 */
using System;
using System.Windows.Forms;
using NLog;
using System.Threading;

namespace BigBoy
{
    static class Program
    {
        private static Logger mLogger =  LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // UI-thread exceptions go to the first handler; other exceptions that reach the app
            // domain go to the second.
            Application.ThreadException += 
                new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException +=
                new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            
            var form = new FormMain();
            form.Text = String.Format("{0} v.{1}", Application.ProductName, Application.ProductVersion);
            
            var controller = new MainController();
            controller.Initialize(form);
 
            // Blocks until the form closes.
            Application.Run(form);
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // This handler only logs, and the process may still terminate after it returns.
            mLogger.Error("Unhandled exception: {0}", e.ExceptionObject.ToString());
        }

        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            mLogger.Error("Unhandled thread exception: {0}, {1}", e.Exception.Message, e.Exception.StackTrace);
        }
    }

 }
