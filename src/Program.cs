namespace TMPLS_Setup {
    using System;
    using System.Windows.Forms;

    public static class Program {
        /// <summary>
        /// When no game is found, the constructor has already shown its message and disposed the
        /// form, so there is no window to run.
        /// </summary>
        [STAThread]
        public static void Main() {
            TMPLSSetup setup = new TMPLSSetup();
            if(!setup.IsDisposed) {
                Application.Run(setup);
            }
        }
    }
}
