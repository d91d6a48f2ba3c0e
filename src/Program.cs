/*
 * Starts the application with a CDForm main window that receives the command-line arguments.
 */
using System;
using System.Windows.Forms;

namespace CreateDicom
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new CDForm(args));
        }
    }
}
