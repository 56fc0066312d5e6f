/*
 * Shows a modal wait message while a worker runs on a background thread, then hands the worker's
 * Result back to the caller. The thread starts only when the window's Shown event fires, so the
 * window's handle exists before the worker can ask it to close. The worker gets the window as
 * sender and an args object that carries the params list and the Result slot.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace XeroApi.WaitWindow
{
    public partial class WaitWindow : Form
    {
        private WaitWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the message while the worker runs on a background thread, closes when the worker
        /// ends and returns the Result that the worker set.
        /// </summary>
        public static object Show(EventHandler<WaitWindowEventArgs> worker, string message, params object[] args)
        {
            WaitWindowEventArgs e = new WaitWindowEventArgs(new List<object>(args));
            using (WaitWindow window = new WaitWindow())
            {
                window.lblMessage.Text = message;
                window.Shown += delegate
                {
                    Thread thread = new Thread(() =>
                    {
                        try
                        {
                            worker(window, e);
                        }
                        finally
                        {
                            // Close is marshalled to the UI thread with BeginInvoke and sits in
                            // finally, so the dialog closes and ShowDialog returns even when the
                            // worker throws.
                            window.BeginInvoke(new MethodInvoker(window.Close));
                        }
                    });
                    thread.IsBackground = true;
                    thread.Start();
                };
                window.ShowDialog();
            }
            return e.Result;
        }
    }

    public class WaitWindowEventArgs : EventArgs
    {
        public WaitWindowEventArgs(List<object> arguments)
        {
            Arguments = arguments;
        }

        public List<object> Arguments { get; private set; }
        public object Result { get; set; }
    }
}
