/*
 * Tests the program both as a separate Mono process and inside the test process. Run writes a
 * user.config with the language into a private XDG data folder and starts the built exe. While it
 * runs, Run polls the X window tree with xwininfo, so a callback can find windows by title and
 * size and send keys with xdotool. The in-process tests hand paths to ArgumentHandler, deliver a
 * second launch's WM_COPYDATA message through frmImage's WndProc, and open the Help menu's
 * dialogs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Licensing;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The start (the built program as a child process), its photo arguments, a second launch's
    /// WM_COPYDATA, and Help's about, licence and questionnaire screens.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// The built exe is found four folders above the test output folder.
        /// </summary>
        static readonly string Exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src/bin/Debug/net48/photo_side_by_side.exe"));

        /// <summary>
        /// Starts the program with the language (en-GB: no language dialog waits) stored where Mono
        /// keeps its user settings (XDG_DATA_HOME/company/exe_Url_sha1(codebase)/user.config).
        /// whileRunning gets the process and the output of xwininfo, until it returns true.
        /// </summary>
        static int Run(string args, Func<Process, string, bool> whileRunning, out string stderr, string language = "en-GB")
        {
            string data = Path.Combine(App.Dir, "start-data");
            // The SHA-1 of the exe's file URI is written as lowercase hex, two characters per
            // byte, giving 40 characters.
            string hash = string.Concat(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(new Uri(Exe).AbsoluteUri)).Select(x => x.ToString("x2")));
            string dir = Path.Combine(data, "photo_side_by_side", "photo_side_by_side.exe_Url_" + hash);
            Directory.CreateDirectory(dir);
            // The whole file is rewritten on each run, so a setting from an earlier run never
            // carries over.
            File.WriteAllText(Path.Combine(dir, "user.config"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><configSections><sectionGroup name=\"userSettings\" type=\"System.Configuration.UserSettingsGroup, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\"><section name=\"IxveZo.PhotoSideBySide.Properties.Settings\" type=\"System.Configuration.ClientSettingsSection, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\" /></sectionGroup></configSections><userSettings><IxveZo.PhotoSideBySide.Properties.Settings><setting name=\"Language\" serializeAs=\"String\"><value>" + language + "</value></setting></IxveZo.PhotoSideBySide.Properties.Settings></userSettings></configuration>");
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Exe + "\" " + args) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
            // XDG_DATA_HOME points Mono at start-data, which keeps these settings apart from the
            // user's own.
            psi.EnvironmentVariables["XDG_DATA_HOME"] = data;
            using (Process p = Process.Start(psi))
            {
                // Both output streams are read asynchronously so the child never blocks on a full
                // pipe; standard output is simply discarded.
                var err = p.StandardError.ReadToEndAsync();
                p.StandardOutput.ReadToEndAsync();
                DateTime end = DateTime.Now.AddSeconds(30);
                // Polls every 25 ms for up to 30 seconds and stops early when the process exits or
                // the callback returns true; the window tree is fetched anew on each pass.
                while (!p.HasExited && DateTime.Now < end && !whileRunning(p, Shell("xwininfo", "-root -tree")))
                    Thread.Sleep(25);
                // The process then gets another 30 seconds to exit on its own before it is killed.
                if (!p.WaitForExit(30000))
                    p.Kill();
                // Result waits until standard error has been read to its end.
                stderr = err.Result;
                return p.ExitCode;
            }
        }

        static string Shell(string file, string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string s = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return s;
            }
        }

        /// <summary>
        /// The id of the program's window of that size ("Photo Side by Side ...": ()  WxH+x+y).
        /// </summary>
        static string Window(string tree, string size)
        {
            // Finds the first tree line with the quoted title and " WxH+". That line's first field
            // is the window id, and null means no such window is open.
            string line = tree.Split('\n').FirstOrDefault(l => l.Contains("\"Photo Side by Side") && l.Contains(" " + size + "+"));
            return line == null ? null : line.Trim().Split(' ')[0];
        }

        [Fact]
        public void StartShowsSplashThenLicenceCheckRefuses()
        {
            bool splash = false;
            string stderr;
            // The callback only records whether a 400x150 window appeared and never ends the run,
            // so the program runs until it exits by itself.
            int code = Run("", (p, tree) => { splash |= Window(tree, "400x150") != null; return false; }, out stderr);
            Assert.True(splash, "the splash was not seen");
            Assert.NotEqual(0, code);
            // Standard error must carry this code and the name of the method that refused.
            Assert.Contains("/S672/S687", stderr);
            Assert.Contains("LicenseManager.CheckLicense", stderr);
        }

        [Fact]
        public void FirstRunDownloadsGermanFromTheLanguageServerInTheConfig()
        {
            // The language server that the config file beside the program names.
            Uri url = new Uri(System.Configuration.ConfigurationManager.OpenExeConfiguration(Exe).AppSettings.Settings["LangURL"].Value);
            string file = Path.Combine(Path.GetDirectoryName(Exe), "de-DE", "photo_side_by_side.resources.dll");
            // A local server listens at the config URL's scheme, host and port and serves three
            // bytes at the path the program requests.
            using (LanguageUpdateTests.Server server = new LanguageUpdateTests.Server(url.GetLeftPart(UriPartial.Authority) + "/"))
            {
                server.Files[url.AbsolutePath + "de-DE/photo_side_by_side.resources.dll"] = new byte[] { 1, 2, 3 };
                bool chosen = false;
                try
                {
                    string stderr;
                    // German is the second language: the list has the focus, then OK.
                    Run("", (p, tree) =>
                    {
                        string line = tree.Split('\n').FirstOrDefault(l => l.Contains("\"Choose a language"));
                        // chosen makes the keys go only once, although the callback runs every 25
                        // ms.
                        if (line != null && !chosen)
                        {
                            chosen = true;
                            // xdotool focuses the window by its id, waits until it has the focus,
                            // then sends Down, Tab and space.
                            Shell("xdotool", "windowfocus --sync " + line.Trim().Split(' ')[0] + " key Down Tab space");
                        }
                        // The run ends as soon as the downloaded file exists.
                        return File.Exists(file);
                    }, out stderr, "");
                    Assert.True(chosen, "the language dialog was not seen");
                    Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(file));
                }
                finally
                {
                    // The de-DE folder is removed even when an assertion fails, so later starts do
                    // not find German already there.
                    if (Directory.Exists(Path.GetDirectoryName(file)))
                        Directory.Delete(Path.GetDirectoryName(file), true);
                }
            }
        }

        [Fact]
        public void UninstallArgumentShowsQuestionnaireThenQuits()
        {
            bool seen = false;
            string stderr;
            // The callback never ends the run, so it lasts until the program quits after Escape.
            int code = Run("belbenex_photo_side_by_side_uninstall", (p, tree) =>
            {
                // Escape is sent again while the questionnaire shows: one key press can be lost.
                string id = Window(tree, "370x170");
                if (id != null)
                {
                    seen = true;
                    Shell("xdotool", "windowfocus --sync " + id + " key Escape");
                }
                return false;
            }, out stderr);
            Assert.True(seen, "the questionnaire was not seen");
            // Quitting through the questionnaire must exit with code 0 and log no exception.
            Assert.Equal(0, code);
            Assert.DoesNotContain("Exception", stderr);
        }

        [Fact]
        public void PhotoArgumentsOpenInTheWindow()
        {
            string a = App.Photo("start-a.jpg"), b = App.Photo("start-b.jpg");
            // StartFormAfterArgs returns true and leaves the paths in frmImage's static fields,
            // which Fresh then opens.
            Assert.True(ArgumentHandler.StartFormAfterArgs(new[] { a, b }));
            frmImage f = App.Fresh(frmImage.SELECTED_FIRST_IMAGE_FILEPATH, frmImage.SELECTED_SECOND_IMAGE_FILEPATH);
            Assert.Equal(a, App.Ui(() => f.MainImageArgs.Filepath));
            Assert.Equal(b, App.Ui(() => f.CompareImageArgs.Filepath));

            // With a single path, the second field no longer holds a path, so the compare pane has
            // no ImageArgs.
            ArgumentHandler.StartFormAfterArgs(new[] { a });
            f = App.Fresh(frmImage.SELECTED_FIRST_IMAGE_FILEPATH, frmImage.SELECTED_SECOND_IMAGE_FILEPATH);
            Assert.Equal(a, App.Ui(() => f.MainImageArgs.Filepath));
            Assert.Null(App.Ui(() => f.CompareImageArgs));
        }

        /// <summary>
        /// What a second launch sends: WM_COPYDATA with the paths joined with "|".
        /// </summary>
        static void CopyData(frmImage f, string text)
        {
            // cbData counts one more than the characters, to include the terminator.
            MessageHelper.COPYDATASTRUCT cds = new MessageHelper.COPYDATASTRUCT { lpData = text, cbData = text.Length + 1 };
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(cds));
            Marshal.StructureToPtr(cds, p, false);
            App.Ui(() =>
            {
                // WndProc runs directly on the UI thread with lParam pointing at the struct, so
                // the message is handled before the memory is freed below.
                Message m = Message.Create(f.Handle, MessageHelper.WM_COPYDATA, IntPtr.Zero, p);
                typeof(frmImage).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { m });
            });
            // DestroyStructure releases what StructureToPtr allocated for the fields while the
            // block still exists; only then is the block itself freed.
            Marshal.DestroyStructure(p, typeof(MessageHelper.COPYDATASTRUCT));
            Marshal.FreeHGlobal(p);
        }

        [Fact]
        public void SecondLaunchPathsLoadIntoTheRunningWindow()
        {
            string a = App.Photo("copy-a.jpg"), b = App.Photo("copy-b.jpg"), c = App.Photo("copy-c.jpg");
            frmImage f = App.Fresh();
            // One path fills the empty main pane. A second single path goes to the compare pane
            // and leaves the main one alone. Two paths replace both, the first going to main and
            // the second to compare.
            CopyData(f, a + "|");
            Assert.Equal(a, App.Ui(() => f.MainImageArgs.Filepath));
            CopyData(f, b + "|");
            Assert.Equal(a, App.Ui(() => f.MainImageArgs.Filepath));
            Assert.Equal(b, App.Ui(() => f.CompareImageArgs.Filepath));
            CopyData(f, c + "|" + a + "|");
            Assert.Equal(c, App.Ui(() => f.MainImageArgs.Filepath));
            Assert.Equal(a, App.Ui(() => f.CompareImageArgs.Filepath));
        }

        [Fact]
        public void HelpShowsAboutLicenceAndQuestionnaire()
        {
            // The help file ships beside the program (Mono cannot hand it to a browser).
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(Exe), "License-English.htm")));
            App.Fresh();
            // LDT is set before About opens, so the dialog's text can be checked against it.
            frmAbout.LDT = "20240102030405";
            // Each step gives the menu item, the dialog type it opens and text that dialog must
            // show.
            foreach (var step in new[] { Tuple.Create("aboutMenuItem", typeof(frmAbout), "Licence date: 20240102030405"), Tuple.Create("licenceInfoMenuItem", typeof(frmAdeia), "Activated: No"), Tuple.Create("uninstallMenuItem", typeof(frmUninstallQuestionnaire), "What would make you uninstall") })
            {
                ToolStripItem item = App.Get<ToolStripItem>(step.Item1);
                App.Post(() => item.PerformClick());
                Form d = App.WaitDialog(x => x.GetType() == step.Item2);
                Assert.Contains(step.Item3, App.MessageText(d));
                // Closes the dialog with its first button that carries a DialogResult, then waits
                // for it to hide before the next step.
                App.Ui(() => App.Descendants(d).OfType<Button>().First(b => b.DialogResult != DialogResult.None).PerformClick());
                App.Until(() => !d.Visible);
            }
        }
    }
}
