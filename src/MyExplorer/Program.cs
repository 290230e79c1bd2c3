using System;
using System.Windows.Forms;

namespace MyExplorer {
    static class Program {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The tree root and the first listing start at the folder given first on the command
            // line, or at the drive root C:\ when none is given.
            Application.Run(new Form1(args.Length > 0 ? args[0] : "C:\\"));
        }
    }
}
