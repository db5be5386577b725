using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share static settings and toolkit_config.txt, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SystemDiagnosticTool
{
    static class MessageBoxes
    {
        // Runs the action and closes the message box it shows (Mono's own box form); returns
        // "caption: text", or null when no box showed.
        public static string Close(Action action)
        {
            string shown = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    shown = box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    box.Close();
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            return shown;
        }
    }
}
