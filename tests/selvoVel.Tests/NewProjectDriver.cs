using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace selvoVel.Tests
{
    /// <summary>
    /// Runs frmNewProject's worker and handlers on the test thread as its window would: pumps
    /// messages until the worker is done and closes each message box that opens, keeping its
    /// text (Mono's message box is a form holding its text in msgbox_text). The repository's
    /// stubs/ goes on PATH for the explorer.exe that a finished run starts.
    /// </summary>
    public sealed class NewProjectDriver : IDisposable
    {
        public readonly frmNewProject Form = new frmNewProject();
        public readonly List<string> Messages = new List<string>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 };

        static NewProjectDriver()
        {
            string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        public NewProjectDriver()
        {
            timer.Tick += CloseMessageBoxes;
            timer.Start();
        }

        public BackgroundWorker Worker
        {
            get { return (BackgroundWorker)Form.GetType().GetField("bgwCreate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form); }
        }

        public void ClickCreate()
        {
            Form.GetType().GetMethod("btnCreate_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { null, EventArgs.Empty });
        }

        public void WaitForWorker()
        {
            while (Worker.IsBusy)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private void CloseMessageBoxes(object sender, EventArgs e)
        {
            foreach (Form box in new ArrayList(Application.OpenForms))
            {
                if (box != Form)
                {
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Messages.Add(text != null ? (string)text.GetValue(box) : box.Text);
                    box.Close();
                }
            }
        }

        public void Dispose()
        {
            timer.Dispose();
            Form.Dispose();
        }
    }
}
