using System;
using System.Windows.Forms;

namespace ProviderApp
{
    internal static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Без входа в систему главное окно не открывается
            using (LoginForm loginForm = new LoginForm())
            {
                // Cancelling or closing the login dialog ends the program before the main window
                // exists.
                if (loginForm.ShowDialog() != DialogResult.OK)
                    return;
            }

            Application.Run(new MainForm());
        }
    }
}
