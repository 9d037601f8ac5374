/*
 * Tests e-mailing the open photos and showing a photo in the file manager, by driving the running
 * window through the App helpers. Environment variables set before App.Fresh point the mail at a
 * folder and the file manager at a log file, and each test then checks those outputs. Clicks that
 * may open a modal box are posted to the UI thread, and ExpectMessage waits for the box, checks
 * its text and closes it so that the test can go on.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Xunit;

namespace Tests
{
    /// <summary>
    /// M22 (e-mail through the MapiMailMessage stand-in, PSBS_MAIL_DIR) and M24 (the Explorer
    /// stand-in on PATH, PSBS_EXPLORER_LOG).
    /// </summary>
    public class EmailTests
    {
        /// <summary>
        /// Posted rather than run and waited for, because the click may open a modal message box
        /// that would block a synchronous UI call until it closes.
        /// </summary>
        static void Click(Form f, string button)
        {
            App.Post(() => App.Field<Button>(f, button).PerformClick());
        }

        static void ExpectMessage(Form f, string text)
        {
            // Any form other than f counts as the message box.
            Form box = App.WaitDialog(x => x != f);
            Assert.Contains(text, App.MessageText(box));
            App.Ui(() => box.Close());
        }

        [Fact]
        public void SendEmailWithThePhotos()
        {
            string a = App.Photo("mail-a.jpg"), b = App.Photo("mail-b.jpg");
            string dir = Path.Combine(App.Dir, "mail");
            // Removes output from an earlier run, so that the Exists check shows nothing was sent
            // yet and Single finds exactly one message.
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Environment.SetEnvironmentVariable("PSBS_MAIL_DIR", dir);
            App.Fresh(a, b);
            App.Post(() => App.Click("sendEmailMenuItem"));
            frmSendEmail d = App.WaitDialog<frmSendEmail>();
            ListBox list = App.Field<ListBox>(d, "lstAttachments");
            // The dialog starts with both open photos attached, in order.
            Assert.Equal(new[] { a, b }, App.Ui(() => list.Items.Cast<string>().ToArray()));
            // Deleting the first photo and adding it back moves it to the end, which is why the
            // order becomes b, a.
            App.Ui(() => list.SetSelected(0, true));
            Click(d, "btnDelete");
            Click(d, "btnAdd");
            Form open = App.WaitDialog(x => x.Text == "Open");
            // The file name is typed into the open dialog's private combo box, looked up on
            // FileDialog.
            App.Ui(() => App.Field<ComboBox>(App.Field<OpenFileDialog>(d, "dlgOpenFile"), "fileNameComboBox", typeof(FileDialog)).Text = a);
            App.Ui(() => ((Button)open.AcceptButton).PerformClick());
            // The Open button is handled asynchronously, so the test waits for the list to grow.
            App.Until(() => list.Items.Count >= 2);
            Assert.Equal(new[] { b, a }, App.Ui(() => list.Items.Cast<string>().ToArray()));

            Click(d, "btnSend");
            // Each incomplete send gives a message and writes no mail, as the Exists check below
            // confirms.
            ExpectMessage(d, "/S29044");
            App.Ui(() => d.txtEmail.Text = "someone@example.org");
            Click(d, "btnSend");
            ExpectMessage(d, "/S29095");
            Assert.False(Directory.Exists(dir));

            App.Ui(() => { d.txtSubject.Text = "Two photos"; App.Field<RichTextBox>(d, "txtBody").Text = "See them"; });
            Click(d, "btnSend");
            // The dialog hides once the message has been sent.
            App.Until(() => !d.Visible);
            string eml = File.ReadAllText(Directory.GetFiles(dir).Single());
            Assert.Contains("To: someone@example.org\r\nSubject: Two photos\r\n", eml);
            Assert.Contains("\r\n\r\nSee them\r\n", eml);
            // Each attachment carries its file name and base64 body with line breaks, matching
            // Convert's own encoding of the file.
            foreach (string photo in new[] { a, b })
                Assert.Contains("filename=\"" + Path.GetFileName(photo) + "\"\r\nContent-Transfer-Encoding: base64\r\n\r\n"
                    + Convert.ToBase64String(File.ReadAllBytes(photo), Base64FormattingOptions.InsertLineBreaks), eml);
        }

        [Fact]
        public void ShowInFileManagerGivesThePath()
        {
            // The space in the name checks that the path is passed as one argument.
            string photo = App.Photo("explorer a.jpg");
            string log = Path.Combine(App.Dir, "explorer.log");
            // Deleting the old log makes the wait below see only what this run writes.
            File.Delete(log);
            Environment.SetEnvironmentVariable("PSBS_EXPLORER_LOG", log);
            App.Fresh(photo);
            App.Click("mainExplorerMenuItem");
            App.Until(() => File.Exists(log));
            // The log holds exactly the photo's path and a newline.
            Assert.Equal(photo + "\n", File.ReadAllText(log));
        }
    }
}
