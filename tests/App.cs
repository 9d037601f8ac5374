using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Licensing;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The main window behind the licence check: what Bootstrap does first (settings, language
    /// en-GB), then new frmImage() and Application.Run on a UI thread, as LicenseManager does.
    /// Each Fresh() closes the window and starts a new one on the same thread.
    /// </summary>
    static class App
    {
        static Thread uiThread;
        static frmImage form;
        static readonly AutoResetEvent started = new AutoResetEvent(false);
        public static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "psbs-tests")).FullName;

        public static frmImage Form
        {
            get
            {
                if (uiThread == null)
                {
                    uiThread = new Thread(Run);
                    uiThread.SetApartmentState(ApartmentState.STA);
                    uiThread.IsBackground = true;
                    uiThread.Start();
                    started.WaitOne();
                    WaitForTrialCheck();
                }
                return form;
            }
        }

        static void Run()
        {
            ApplicationSetup.Initialize();
            frmLanguage.SetLanguages();
            IxveZo.PhotoSideBySide.Properties.Settings.Default.Language = "en-GB";
            frmLanguage.SetLanguage();
            // The start-up zoom hint would wait for an answer before the window shows.
            AppSettings.ZoomEnabled = false;
            // Without a handler an exception in a UI event would end the thread. An abort is thrown on:
            // the runner ends by unloading the tests' domain, which aborts this thread, and a swallowed
            // abort would keep the thread, and the runner, from ending.
            Application.ThreadException += (s, e) => { if (e.Exception is ThreadAbortException) throw e.Exception; };
            while (true)
            {
                frmImage.SELECTED_FIRST_IMAGE_FILEPATH = NextFirst;
                frmImage.SELECTED_SECOND_IMAGE_FILEPATH = NextSecond;
                NextFirst = NextSecond = "";
                TrialRefusal = null;
                form = new frmImage();
                form.Shown += (s, e) => started.Set();
                // On Mono an exception of a timer's tick (the trial check's refusal) leaves
                // Application.Run; the window goes on.
                while (!form.IsDisposed)
                {
                    try
                    {
                        Application.Run(form);
                    }
                    catch (Exception e)
                    {
                        TrialRefusal = e;
                    }
                }
            }
        }

        /// <summary>
        /// The refusal of the current window's one-shot trial check (timer3).
        /// </summary>
        public static Exception TrialRefusal;

        /// <summary>
        /// Waits until the window's trial check has run (and refused), so that no tick leaves a
        /// test's dialog.
        /// </summary>
        static void WaitForTrialCheck()
        {
            for (int i = 0; i < 100 && TrialRefusal == null; i++)
                Thread.Sleep(50);
        }

        public static string NextFirst = "", NextSecond = "";

        /// <summary>
        /// Closes the window (FormClosing and FormClosed run) and opens a new one, with the given
        /// photos handed to it as ArgumentHandler does. keepDialogs leaves a dialog that opens before
        /// the new window shows (the zoom hint) to the test.
        /// </summary>
        public static frmImage Fresh(string first = "", string second = "", bool keepDialogs = false)
        {
            frmImage old = Form;
            NextFirst = first;
            NextSecond = second;
            CloseDialogs();
            // Closing saves a changed comment or ruler scale again, which the database (no OLE DB
            // on Mono) refuses with a message box: a test's leftovers are dropped first.
            foreach (string name in new[] { "MainImageArgs", "CompareImageArgs" })
            {
                ImageArgs ia = Get<ImageArgs>(name);
                if (ia != null && ia.MoleImage != null)
                    Ui(() => { ia.RulerScaleWasSet = false; ia.TxtComments.Text = ia.MoleImage.Comments; });
            }
            old.BeginInvoke(new Action(old.Close));
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!started.WaitOne(200))
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("the window did not open again");
                // A dialog left open or opened by the closing is closed here.
                try
                {
                    if (!keepDialogs)
                        CloseDialogs();
                }
                catch (Exception)
                {
                }
            }
            WaitForTrialCheck();
            Ui(() => { });
            return form;
        }

        public static void Ui(Action a)
        {
            form.Invoke(a);
        }

        public static T Ui<T>(Func<T> f)
        {
            return (T)form.Invoke(f);
        }

        /// <summary>
        /// A control, menu item or field of the main window by its field name.
        /// </summary>
        public static T Get<T>(string name)
        {
            return Ui(() => (T)typeof(frmImage).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(form));
        }

        /// <summary>
        /// Clicks a menu item or button of the main window, by its field name.
        /// </summary>
        public static void Click(string name)
        {
            object item = Get<object>(name);
            Ui(() => { if (item is ToolStripItem) ((ToolStripItem)item).PerformClick(); else ((Button)item).PerformClick(); });
        }

        /// <summary>
        /// Raises an event of a control through its own protected On... method, so that what the
        /// designer wired to it runs (call it inside Ui or Post).
        /// </summary>
        public static void Raise(object control, string onMethod, EventArgs e)
        {
            control.GetType().GetMethod(onMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Runs an action that opens a modal dialog, without waiting for it.
        /// </summary>
        public static void Post(Action a)
        {
            form.BeginInvoke(a);
        }

        /// <summary>
        /// Waits for an open form other than the main window that the predicate accepts.
        /// </summary>
        public static Form WaitDialog(Func<Form, bool> match = null, int ms = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Form f = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(x => x != form && x.Visible && (match == null || match(x))));
                if (f != null)
                    return f;
                Thread.Sleep(50);
            }
            throw new TimeoutException("no dialog opened");
        }

        /// <summary>
        /// Waits until the condition, checked on the UI thread, holds.
        /// </summary>
        public static void Until(Func<bool> done)
        {
            for (int i = 0; i < 200 && !Ui(done); i++)
                Thread.Sleep(50);
            Xunit.Assert.True(Ui(done));
        }

        public static T WaitDialog<T>() where T : Form
        {
            return (T)WaitDialog(x => x is T);
        }

        /// <summary>
        /// The text of a dialog: its labels' texts joined, its title and the text Mono's message
        /// box draws itself (msgbox_text).
        /// </summary>
        public static string MessageText(Form f)
        {
            return Ui(() => string.Join("\n", Descendants(f).Where(c => c is Label).Select(c => c.Text)) + f.Text + f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f));
        }

        /// <summary>
        /// A field of any object by its name (of the given type when it is declared in a base class).
        /// </summary>
        public static T Field<T>(object o, string name, Type type = null)
        {
            return (T)(type ?? o.GetType()).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// The control as it paints now, through its Paint handlers.
        /// </summary>
        public static Bitmap Snap(Control c)
        {
            return Ui(() => { Bitmap b = new Bitmap(c.Width, c.Height); c.DrawToBitmap(b, new Rectangle(Point.Empty, c.Size)); return b; });
        }

        /// <summary>
        /// Copies files the program opens beside itself (Application.StartupPath) from the tests'
        /// folder; under the test runner the program's folder is the runner's.
        /// </summary>
        public static void CopyBesideProgram(params string[] files)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            if (Path.GetFullPath(Application.StartupPath + "/") != Path.GetFullPath(bin + "/"))
                foreach (string f in files)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Application.StartupPath, f)));
                    File.Copy(Path.Combine(bin, f), Path.Combine(Application.StartupPath, f), true);
                }
        }

        public static System.Collections.Generic.IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child))
                    yield return d;
            }
        }

        public static void CloseDialogs()
        {
            foreach (Form f in Ui(() => Application.OpenForms.Cast<Form>().Where(x => x != form).Reverse().ToArray()))
                Ui(() => f.Close());
        }

        /// <summary>
        /// Waits until the UI thread has handled what is queued.
        /// </summary>
        public static void Idle()
        {
            Ui(() => Application.DoEvents());
        }

        /// <summary>
        /// Writes a photo the tests open: a colour gradient with a dark square, so edits show.
        /// </summary>
        public static string Photo(string name, int w = 200, int h = 150)
        {
            string path = Path.Combine(Dir, name);
            using (Bitmap b = new Bitmap(w, h))
            {
                for (int y = 0; y < h; y++)
                    for (int x = 0; x < w; x++)
                        b.SetPixel(x, y, Color.FromArgb(x * 255 / w, y * 255 / h, 128));
                using (Graphics g = Graphics.FromImage(b))
                    g.FillRectangle(Brushes.Black, w / 4, h / 4, w / 4, h / 4);
                b.Save(path, Notifier.FilenameToImageFormat(path));
            }
            return path;
        }
    }
}
