using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Selvorix.Office2Silverlight.Demo;
using Xunit;

namespace Selvorix.Tests
{
    /// <summary>
    /// The demo's FormMain, shown and driven as its user drives it, on a UI thread of its own.
    /// A timer answers the file dialogs the handlers open (it types the queued path into the
    /// dialog's name box and presses its Open or Save button) and closes each message box,
    /// noting its text.
    /// </summary>
    sealed class DemoWindow
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        public FormMain Form { get; private set; }
        public readonly Queue<string> Answers = new Queue<string>();
        public readonly List<string> Messages = new List<string>();
        Form seenDialog;

        /// <summary>
        /// The one thread all windows run on: Mono's WinForms hands the worker's completion to
        /// the thread that made the first window.
        /// </summary>
        static readonly BlockingCollection<Action> uiJobs = StartUiThread();

        static BlockingCollection<Action> StartUiThread()
        {
            BlockingCollection<Action> jobs = new BlockingCollection<Action>();
            Thread thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action job in jobs.GetConsumingEnumerable())
                    job();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return jobs;
        }

        /// <summary>
        /// Opens the window, runs job on the UI thread and closes it; job's failure is the test's.
        /// </summary>
        public static void Run(Action<DemoWindow> job)
        {
            Exception failure = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                uiJobs.Add(() =>
                {
                    try
                    {
                        DemoWindow window = new DemoWindow();
                        using (window.Form = new FormMain())
                        using (System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer { Interval = 100 })
                        {
                            answerer.Tick += delegate { window.Answer(); };
                            answerer.Start();
                            window.Form.Show();
                            Application.DoEvents();
                            job(window);
                        }
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                    }
                    done.Set();
                });
                done.WaitOne();
            }
            if (failure != null)
                throw new Exception(failure.Message, failure);
        }

        /// <summary>
        /// A control or field of the form, by its name in FormMain.
        /// </summary>
        public T Get<T>(string name)
        {
            return (T)typeof(FormMain).GetField(name, Private).GetValue(Form);
        }

        /// <summary>
        /// Brings the tab page up, as the user does before using its controls.
        /// </summary>
        public void Show(string tabControl, string tabPage)
        {
            Get<TabControl>(tabControl).SelectedTab = Get<TabPage>(tabPage);
            Application.DoEvents();
        }

        /// <summary>
        /// Clicks the button; a file dialog its handler opens is answered with the paths given.
        /// </summary>
        public void Click(string button, params string[] answers)
        {
            foreach (string answer in answers)
                Answers.Enqueue(answer);
            Get<Button>(button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Clicks a checkbox: it toggles and raises Click as under the mouse.
        /// </summary>
        public void Toggle(string checkBox)
        {
            typeof(CheckBox).GetMethod("OnClick", Private).Invoke(Get<CheckBox>(checkBox), new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>
        /// Keeps the window running until the conversion on its worker has finished.
        /// </summary>
        public void WaitForWorker()
        {
            BackgroundWorker worker = Get<BackgroundWorker>("bwConverter");
            DateTime end = DateTime.Now.AddMinutes(2);
            while (worker.IsBusy && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.False(worker.IsBusy, "the conversion did not finish");
        }

        void Answer()
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (open == Form || !open.Visible)
                    continue;
                FieldInfo owner = open.GetType().GetField("owner", Private);
                FileDialog dialog = owner == null ? null : owner.GetValue(open) as FileDialog;
                if (dialog != null)
                {
                    // Answered a tick after it opens: Mono's dialog draws the thumbnails of the
                    // folder's images through this thread, and closing it while it does hangs.
                    if (open != seenDialog)
                    {
                        seenDialog = open;
                        continue;
                    }
                    if (Answers.Count == 0)
                    {
                        open.DialogResult = DialogResult.Cancel;
                        continue;
                    }
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Private).GetValue(dialog)).Text = Answers.Dequeue();
                    ((Button)typeof(FileDialog).GetField("openSaveButton", Private).GetValue(dialog)).PerformClick();
                    continue;
                }
                FieldInfo text = open.GetType().GetField("msgbox_text", Private);
                Messages.Add(text == null ? open.Text : (string)text.GetValue(open));
                open.DialogResult = DialogResult.OK;
            }
        }
    }
}
