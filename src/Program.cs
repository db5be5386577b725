using System;
using System.Windows.Forms;

namespace SystemDiagnosticTool
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
#if NET
            Application.SetHighDpiMode(HighDpiMode.PerMonitorV2);
#endif
            // This setup must happen before the first form exists; Run returns when MainForm
            // closes.
            ApplicationConfiguration.Initialize();
            Application.Run(new MainForm());
        }
    }
}
