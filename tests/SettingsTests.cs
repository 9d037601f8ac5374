using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Licensing;
using Xunit;
using Settings = IxveZo.PhotoSideBySide.Properties.Settings;

namespace Tests
{
    /// <summary>
    /// M23 settings, M17 recent photos, the start-up zoom hint and the crop hint. The settings are
    /// stored for real, so each test puts back the settings file and the user settings it found.
    /// </summary>
    public class SettingsTests : IDisposable
    {
        readonly string xml;
        readonly int min = Settings.Default.ZoomSliderMin, max = Settings.Default.ZoomSliderMax, maxRecent = Settings.Default.MaxRecentImages;
        readonly string recent = Settings.Default.RecentImages;

        public SettingsTests()
        {
            Assert.NotNull(App.Form);
            xml = File.ReadAllText(AppSettings.SettingsDocument.FilePath);
        }

        public void Dispose()
        {
            App.CloseDialogs();
            File.WriteAllText(AppSettings.SettingsDocument.FilePath, xml);
            Restart();
            Settings.Default.ZoomSliderMin = min;
            Settings.Default.ZoomSliderMax = max;
            Settings.Default.MaxRecentImages = maxRecent;
            Settings.Default.RecentImages = recent;
            Settings.Default.Save();
        }

        /// <summary>
        /// What a new process reads: the settings file again, with AppSettings' caches empty.
        /// </summary>
        static void Restart()
        {
            AppSettings.LoadSettings();
            AppSettings.LastFolderCache = null;
            foreach (var (name, value) in new (string, object)[] { ("noteCache", null), ("zoomState", -1), ("syncState", -1) })
                typeof(AppSettings).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }

        static T Find<T>(Form f, string name) where T : Control
        {
            return App.Ui(() => App.Descendants(f).OfType<T>().First(c => c.Name == name));
        }

        /// <summary>
        /// Answers the hint, ticking its box or not; the hint may open while the window starts.
        /// </summary>
        static void AnswerHint(bool tick)
        {
            for (int i = 0; ; i++)
            {
                try
                {
                    Form hint = App.WaitDialog<frmMessageCheckbox>();
                    App.Ui(() => { App.Descendants(hint).OfType<CheckBox>().First().Checked = tick; App.Descendants(hint).OfType<Button>().First().PerformClick(); });
                    App.Idle();
                    return;
                }
                catch (Exception e) when (i < 50 && !(e is TimeoutException))
                {
                    Thread.Sleep(100);
                }
            }
        }

        static bool HintOpen()
        {
            App.Idle();
            return App.Ui(() => Application.OpenForms.OfType<frmMessageCheckbox>().Any(f => f.Visible));
        }

        [Fact]
        public void SettingsRefuseBadValuesAndKeepGoodOnesAcrossARestart()
        {
            App.Fresh(App.Photo("set-a.jpg"), App.Photo("set-b.jpg"));
            App.Post(() => App.Click("settingsMenuItem"));
            frmSettings dlg = App.WaitDialog<frmSettings>();
            NumericUpDown nMin = Find<NumericUpDown>(dlg, "numZoomSliderMin"), nMax = Find<NumericUpDown>(dlg, "numZoomSliderMax");
            Button apply = Find<Button>(dlg, "btnApply");
            foreach (var (folder, lo, message) in new[] { ("", 10, "/S29366"), (App.Dir + "/missing", 10, "/S29366"), (App.Dir, 500, "/S29457") })
            {
                App.Ui(() => { dlg.txtClientImagesFolder.Text = folder; nMin.Value = lo; nMax.Value = 400; });
                App.Post(() => apply.PerformClick());
                Form box = App.WaitDialog(f => !(f is frmSettings));
                Assert.Contains(message, App.MessageText(box));
                App.Ui(() => box.Close());
            }
            Assert.Equal(DialogResult.None, App.Ui(() => dlg.DialogResult));

            App.Ui(() => { dlg.txtClientImagesFolder.Text = App.Dir; dlg.txtPersonalDetails.Text = "note 7"; nMin.Value = 10; apply.PerformClick(); });
            Assert.Equal(DialogResult.OK, App.Ui(() => dlg.DialogResult));
            foreach (string tb in new[] { "tbMain", "tbCompare" })
                Assert.Equal((10, 400), App.Ui(() => (App.Get<TrackBar>(tb).Minimum, App.Get<TrackBar>(tb).Maximum)));

            // Closing the window saves the user settings; a new start reads both stores again.
            App.Fresh();
            Settings.Default.Reload();
            Restart();
            Assert.Equal((10, 400), (Settings.Default.ZoomSliderMin, Settings.Default.ZoomSliderMax));
            Assert.Equal((10, 400), App.Ui(() => (App.Get<TrackBar>("tbMain").Minimum, App.Get<TrackBar>("tbMain").Maximum)));
            Assert.Equal("note 7", AppSettings.Note);
            // The folder comes back with the hidden separator's placeholder appended.
            Assert.Equal(App.Dir + "/S22231", AppSettings.LastFolder);
        }

        /// <summary>
        /// Shows the recent list and returns the paths of the thumbnails it shows. The pointer goes
        /// to the menu, off the photo (its MouseEnter hides the list). No window manager runs under
        /// Xvfb, so the list's activation is raised.
        /// </summary>
        static string[] ShowRecentList()
        {
            App.Ui(() => Cursor.Position = App.Form.PointToScreen(new System.Drawing.Point(5, 5)));
            App.Idle();
            App.Click("mainHistoryMenuItem");
            Form list = App.WaitDialog<frmOpenedImages>();
            App.Ui(() => App.Raise(list, "OnActivated", EventArgs.Empty));
            App.Idle();
            return App.Ui(() => App.Descendants(list).OfType<PictureBox>().Where(p => p.Image != null).Select(p => (string)p.Tag).ToArray());
        }

        [Fact]
        public void RecentListShowsThumbnailsOpensClearsAndKeepsTheMaximum()
        {
            string a = App.Photo("recent-a.jpg"), b = App.Photo("recent-b.jpg"), c = App.Photo("recent-c.jpg");
            Settings.Default.MaxRecentImages = 2;
            Settings.Default.RecentImages = c + "||";
            // A restart: the start reads the photos stored before it.
            frmImage.OpenedImageFilepaths.Clear();
            ApplicationSetup.Initialize();
            App.Fresh();
            Assert.Contains(c, ShowRecentList());

            App.Fresh(a, b);
            Assert.Equal(b + "||" + a + "||", Settings.Default.RecentImages);
            string[] listed = ShowRecentList();
            Assert.Contains(a, listed);
            Assert.Contains(b, listed);
            // Closed and shown again, the list is a new window with the same thumbnails.
            Form shown = App.WaitDialog<frmOpenedImages>();
            App.Ui(() => shown.Close());
            Assert.Equal(listed, ShowRecentList());

            Form list = App.WaitDialog<frmOpenedImages>();
            Assert.True(App.Ui(() => list.Visible));
            App.Ui(() => App.Raise(App.Descendants(list).OfType<PictureBox>().First(p => (string)p.Tag == a), "OnDoubleClick", EventArgs.Empty));
            Assert.False(App.Ui(() => list.Visible));
            Assert.Equal(a, App.Get<ImageArgs>("CompareImageArgs").Filepath);
            Assert.Equal(a + "||" + b + "||", Settings.Default.RecentImages);

            App.Click("mainHistoryMenuItem");
            App.Ui(() => Find<Button>(list, "btnClearList").PerformClick());
            Assert.Empty(App.Ui(() => App.Descendants(list).OfType<PictureBox>().ToArray()));
            Assert.Equal("", Settings.Default.RecentImages);
            Assert.Empty(frmImage.OpenedImageFilepaths);

            // A photo opened after the clear is listed again.
            App.Fresh(a);
            Assert.Contains(a, ShowRecentList());
        }

        [Fact]
        public void ZoomHintShowsAtStartUntilItsBoxIsTicked()
        {
            AppSettings.ZoomEnabled = true;
            foreach (bool tick in new[] { false, true })
            {
                Task start = Task.Run(() => App.Fresh(keepDialogs: true));
                AnswerHint(tick);
                Assert.True(start.Wait(10000));
            }
            Restart();
            Assert.False(AppSettings.ZoomEnabled);
            Assert.True(Task.Run(() => App.Fresh()).Wait(10000));
        }

        [Fact]
        public void CropHintShowsUntilItsBoxIsTicked()
        {
            App.Fresh(App.Photo("crop-hint.jpg"));
            AppSettings.SyncEnabled = true;
            foreach (bool tick in new[] { false, true })
            {
                App.Post(() => App.Click("cropMenuItem"));
                AnswerHint(tick);
            }
            Restart();
            App.Post(() => App.Click("cropMenuItem"));
            Assert.False(HintOpen());
            Assert.Equal(CROP_MODE.CropLeftTopWaiting, App.Get<ImageArgs>("MainImageArgs").CropMode);
        }
    }
}
