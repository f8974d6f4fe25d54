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
            // Opening the login form starts the message loop that runs the app.
            Application.Run(new LoginForm());
        }
    }
}
