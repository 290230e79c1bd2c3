using System;
using System.Windows.Forms;

namespace MyExplorer {
    static class Program {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The tree root and the first listing start at this fixed drive root.
            Application.Run(new Form1("C:\\"));
        }
    }
}
