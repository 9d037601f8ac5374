using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Licensing;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The language server and downlang (M26), the update server and frmDownloadUpdate (M27), and
    /// the image selection tool (M28). Servers are HttpListeners on 127.0.0.1.
    /// </summary>
    public class LanguageUpdateTests : IDisposable
    {
        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

        static LanguageUpdateTests()
        {
            // The code starts its helpers beside the program.
            App.CopyBesideProgram("downlang.exe", "ImageSelect.exe", "FDunzip.exe");
        }

        [Fact]
        public void FirstRunGermanIsDownloadedThroughDownlangAndSetsTheCulture()
        {
            string name = Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".resources.dll";
            using (Server server = new Server())
            {
                server.Files["/de-DE/" + name] = new byte[] { 1, 2, 3 };
                Assert.Equal((true, "de-DE"), ChooseLanguage(server, 1));
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(Application.StartupPath, "de-DE", name)));
                Assert.Contains("de-DE;", Registry.GetValue(frmLanguage.RegKeyName, "LanguagesDow", "").ToString());
                Assert.Equal(Notifier.AppTitle, Registry.GetValue(frmLanguage.RegKeyName, "LastVersion", ""));

                // The next start reads what downlang stored and downloads nothing.
                Assert.True(App.Ui(() => frmLanguage.SetLanguage()));
                Assert.Single(server.Requests);
            }
        }

        [Fact]
        public void EnglishDownloadsNothingAndAFailedDownloadFallsBackToEnglish()
        {
            using (Server server = new Server())
            {
                Assert.Equal((true, ""), ChooseLanguage(server, 0));
                Assert.Empty(server.Requests);

                // French: the server has no such file, so downlang fails.
                Assert.Equal((false, ""), ChooseLanguage(server, 2));
                Assert.Single(server.Requests);
                Assert.Equal("en-GB", IxveZo.PhotoSideBySide.Properties.Settings.Default.Language);
            }
        }

        /// <summary>
        /// A first run (no language set): SetLanguage's dialog, the language at the given index
        /// chosen. Returns what SetLanguage returned and the UI culture it set (which the UI
        /// thread keeps only inside the posted call).
        /// </summary>
        static (bool, string) ChooseLanguage(Server server, int index)
        {
            _ = App.Form;
            RemoveLanguageFiles();
            frmLanguage.LangURL = server.Url;
            IxveZo.PhotoSideBySide.Properties.Settings.Default.Language = "";
            (bool, string)? result = null;
            App.Post(() => result = (frmLanguage.SetLanguage(), Thread.CurrentThread.CurrentUICulture.Name));
            Form dialog = App.WaitDialog<frmLanguage>();
            App.Ui(() => App.Descendants(dialog).OfType<ComboBox>().Single().SelectedIndex = index);
            App.Ui(() => App.Descendants(dialog).OfType<Button>().Single().PerformClick());
            App.Until(() => result != null);
            return result.Value;
        }

        static void RemoveLanguageFiles()
        {
            foreach (string code in new[] { "de-DE", "fr-FR" })
                if (Directory.Exists(Path.Combine(Application.StartupPath, code)))
                    Directory.Delete(Path.Combine(Application.StartupPath, code), true);
        }

        /// <summary>
        /// Back to English for the other tests.
        /// </summary>
        public void Dispose()
        {
            RemoveLanguageFiles();
            IxveZo.PhotoSideBySide.Properties.Settings.Default.Language = "en-GB";
        }

        [Fact]
        public void NewerVersionIsOfferedDownloadedWithProgressAndStarted()
        {
            // Starting the setup ends the program (Environment.Exit), so the window runs in a
            // child test run; the setup stand-in notes that it was started.
            string started = Path.Combine(App.Dir, "setup-started.txt");
            if (Environment.GetEnvironmentVariable("PSBS_SETUP_STARTED") == null)
            {
                File.Delete(started);
                ProcessStartInfo child = new ProcessStartInfo("mono", "\"" + Environment.GetCommandLineArgs()[0] + "\" \"" + Path.Combine(Bin, "tests.dll") + "\" -method Tests.LanguageUpdateTests.NewerVersionIsOfferedDownloadedWithProgressAndStarted");
                child.UseShellExecute = false;
                child.RedirectStandardOutput = true;
                child.EnvironmentVariables["PSBS_SETUP_STARTED"] = started;
                using (Process p = Process.Start(child))
                {
                    System.Threading.Tasks.Task<string> output = p.StandardOutput.ReadToEndAsync();
                    if (!p.WaitForExit(120000))
                        p.Kill();
                    p.WaitForExit();
                    for (int i = 0; i < 100 && !File.Exists(started); i++)
                        Thread.Sleep(100);
                    Assert.True(p.ExitCode == 0 && File.Exists(started), output.Result);
                }
                return;
            }

            _ = App.Form;
            using (Server server = new Server())
            {
                server.Files["/version.txt"] = System.Text.Encoding.ASCII.GetBytes("99.0\n");
                UpdateHelper.VersionURL = server.Url + "version.txt";
                Notifier.g_WebUpdateURL = server.Url + "photo_side_by_side_Setup.exe";

                // The window's start (Load) asks; the trial check's one tick has passed by then, so
                // it leaves the dialogs alone.
                App.Post(() => App.Raise(App.Form, "OnLoad", EventArgs.Empty));
                Form question = App.WaitDialog(f => f.Text == Notifier.AppTitle);
                Assert.Contains("99.0", App.MessageText(question));
                App.Ui(() => App.Descendants(question).OfType<Button>().Single(b => b.Text == "Yes").PerformClick());

                Form download = App.WaitDialog<frmDownloadUpdate>();
                // The server has no setup yet: the failure is shown, and OK downloads again.
                Form failed = App.WaitDialog(f => f.Text == Notifier.AppTitle);
                Assert.Contains("Error downloading the update", App.MessageText(failed));
                App.Ui(() => failed.Close());
                // The setup stand-in, padded so that the download reports progress.
                server.Files["/photo_side_by_side_Setup.exe"] = File.ReadAllBytes(Path.Combine(Bin, "Setup.exe")).Concat(new byte[1 << 20]).ToArray();
                App.Ui(() => App.Field<Button>(download, "btnOK").PerformClick());
                Form done = App.WaitDialog(f => f.Text == Notifier.AppTitle && App.MessageText(f).Contains("download has completed"));
                ProgressBar bar = App.Ui(() => App.Descendants(download).OfType<ucTextProgressBar>().Single());
                Assert.Equal(100, App.Ui(() => bar.Value));
                Assert.Equal("100 %", App.Ui(() => bar.Text));
                App.Ui(() => App.Descendants(done).OfType<Button>().Single().PerformClick());
                Thread.Sleep(30000);
                Assert.Fail("the program did not end after starting the setup");
            }
        }

        [Fact]
        public void ImageSelectionToolFailureIsReported()
        {
            _ = App.Form;
            Environment.SetEnvironmentVariable("PSBS_IMAGESELECT_EXIT", "2");
            try
            {
                App.Post(() => App.Get<ToolStripItem>("imageSelectMenuItem").PerformClick());
                Form box = App.WaitDialog(f => f.Text == Notifier.AppTitle);
                Assert.Contains("The image selection tool encountered a problem.", App.MessageText(box));
                App.Ui(() => box.Close());
            }
            finally
            {
                Environment.SetEnvironmentVariable("PSBS_IMAGESELECT_EXIT", null);
            }
        }

        /// <summary>
        /// Serves the given files on 127.0.0.1 (404 for others), on a free port or at the given
        /// address, and notes the paths asked for.
        /// </summary>
        internal sealed class Server : IDisposable
        {
            readonly HttpListener listener = new HttpListener();
            public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
            public readonly List<string> Requests = new List<string>();
            public readonly string Url;

            public Server(string url = null)
            {
                Url = url;
                if (Url == null)
                {
                    TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                    free.Start();
                    Url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
                    free.Stop();
                }
                listener.Prefixes.Add(Url);
                listener.Start();
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            HttpListenerContext c = listener.GetContext();
                            byte[] data;
                            lock (Requests)
                                Requests.Add(c.Request.Url.AbsolutePath);
                            if (Files.TryGetValue(c.Request.Url.AbsolutePath, out data))
                            {
                                c.Response.ContentLength64 = data.Length;
                                c.Response.OutputStream.Write(data, 0, data.Length);
                            }
                            else
                                c.Response.StatusCode = 404;
                            c.Response.Close();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }) { IsBackground = true }.Start();
            }

            public void Dispose()
            {
                listener.Close();
            }
        }
    }
}
