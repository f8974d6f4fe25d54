using System;
using System.Reflection;
using System.Windows.Forms;
using Popis_ValviVia.Forms;

namespace Popis_ValviVia
{
    static class Program
    {
        /// <summary>
        /// Packs major and minor into one number, e.g. version 2.3 gives 23; a minor of 10 or more
        /// overlaps the next major.
        /// </summary>
        public static int GetProductVersion()
        {
            Version v = Assembly.GetExecutingAssembly().GetName().Version;
            return v.Major * 10 + v.Minor;
        }
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // Under Mono, Application.Exit() called from a dialog closes every window but leaves the
            // process running; it ends once no window is left.
            Application.Idle += (sender, e) =>
            {
                if (Application.OpenForms.Count == 0)
                    Environment.Exit(0);
            };
            // An exception left by a screen's handler is shown as LoginForm shows it, and the
            // program goes on.
            Application.ThreadException += (sender, e) =>
                MessageBox.Show(e.Exception.Message, "Greška", MessageBoxButtons.OK,
                    e.Exception is ApplicationException ? MessageBoxIcon.Warning : MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            // Opening the login form starts the message loop that runs the app.
            Application.Run(new LoginForm());
        }
    }
}
