using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PinPointScan;
using Xunit;

// The forms share one Windows Forms driver, and the program's folders are per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PinPointScan.Tests
{
    /// <summary>
    /// Base of the tests that touch the program's folders: they and the Mono registry lie in a
    /// temporary folder, and each test starts with no workflow.
    /// </summary>
    public abstract class AppDataTest
    {
        static AppDataTest()
        {
            string root = TempFolder();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(root, "registry"));
        }

        protected AppDataTest()
        {
            foreach (string file in Directory.GetFiles(MainForm.WKF_FOLDER))
            {
                File.Delete(file);
            }
        }

        public static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        protected static string[] WorkflowNames()
        {
            return Directory.GetFiles(MainForm.WKF_FOLDER).Select(Path.GetFileNameWithoutExtension).OrderBy(n => n).ToArray();
        }

        protected static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Runs action while a timer hands each form that opens meanwhile (a dialog or a message
        /// box, whose modal loop runs the timer) to handle, once; rethrows what handle threw.
        /// </summary>
        protected static void OnEachOpenedForm(Action action, Action<Form> handle)
        {
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Exception error = null;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(seen.Add).ToList())
                    {
                        try
                        {
                            handle(form);
                        }
                        catch (Exception ex)
                        {
                            error = error ?? ex;
                        }
                    }
                };
                timer.Start();
                action();
            }
            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>Runs action, answering each message box it shows; returns how many it showed.</summary>
        protected static int Answer(DialogResult answer, Action action)
        {
            int shown = 0;
            OnEachOpenedForm(action, box =>
            {
                shown++;
                box.DialogResult = answer;
            });
            return shown;
        }
    }
}
