/*
 * Prints from the main window to a PDF printer and inspects the output with pdfinfo, pdftotext and
 * pdfimages. Each print answers the Print dialog and then polls the PDF folder for a file written
 * after the test's start time. Preview checks read the preview control's private page list, and
 * previewing and printing are run in sequence to show that neither spoils the other.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Licensing;
using Xunit;

namespace Tests
{
    /// <summary>
    /// M11: printing through the dialogs to the CUPS-PDF printer (.ci/run starts it; PDFs land in ~/PDF).
    /// </summary>
    public class PrintTests
    {
        /// <summary>
        /// Returns standard output, or null on a non-zero exit code, so a PDF that pdfinfo cannot
        /// read yet counts as not ready.
        /// </summary>
        static string Run(string tool, string args)
        {
            Process p = Process.Start(new ProcessStartInfo(tool, args) { UseShellExecute = false, RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return p.ExitCode == 0 ? output : null;
        }

        static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

        /// <summary>
        /// Answers the open print dialog with Print, then waits for the PDF written after start and
        /// gives its path and pdfinfo's output.
        /// </summary>
        static string PrintedPdf(DateTime start, out string info)
        {
            Form dialog = App.WaitDialog(f => f.Text == "Print" && f.AcceptButton != null);
            App.Ui(() => ((Button)dialog.AcceptButton).PerformClick());
            string pdf = null;
            info = null;
            // Polls up to 300 times, 200 ms apart, for about a minute. When time runs out, pdf may
            // be returned while info is still null.
            for (int i = 0; i < 300 && info == null; i++, Thread.Sleep(200))
            {
                // Only files written after start count, so PDFs left from earlier runs are
                // ignored.
                pdf = Directory.Exists(Folder) ? Directory.GetFiles(Folder, "*.pdf").FirstOrDefault(x => File.GetLastWriteTime(x) > start) : null;
                info = pdf == null ? null : Run("pdfinfo", "\"" + pdf + "\"");
            }
            return pdf;
        }

        [Fact]
        public void PrintBothGivesTwoPagesWithNoteAndPhoto()
        {
            App.Fresh(App.Photo("print-a.jpg"), App.Photo("print-b.jpg"));
            // One second early, so a file stamped within the same second still counts as newer.
            DateTime start = DateTime.Now.AddSeconds(-1);
            // Clock ticks make the note unique, so text from an earlier print cannot match.
            string note = "note" + DateTime.Now.Ticks;
            AppSettings.Note = note;
            App.Post(() => App.Click("mainPrintBothMenuItem"));
            string info, pdf = PrintedPdf(start, out info);
            Assert.Contains("Pages:           2", info);
            // pdftotext separates pages with form feeds, and each of the first two pages must
            // carry the note.
            string[] pages = Run("pdftotext", "\"" + pdf + "\" -").Split('\f');
            Assert.All(pages.Take(2), page => Assert.Contains(note, page));
            // Counts the pdfimages list lines that describe an image: one photo per page.
            Assert.Equal(2, Run("pdfimages", "-list \"" + pdf + "\"").Split('\n').Count(l => l.Contains(" image ")));
            File.Delete(pdf);
        }

        static void PreviewShowsOnePage()
        {
            App.Post(() => App.Click("printPreviewMenuItem"));
            PrintPreviewControl control = App.WaitDialog<PrintPreviewDialog>().PrintPreviewControl;
            FieldInfo pages = typeof(PrintPreviewControl).GetField("page_infos", BindingFlags.NonPublic | BindingFlags.Instance);
            // page_infos stays null until the preview has pages, so this waits up to 100 x 100 ms.
            for (int i = 0; i < 100 && pages.GetValue(control) == null; i++)
                Thread.Sleep(100);
            Assert.Single((Array)pages.GetValue(control));
            App.CloseDialogs();
        }

        [Fact]
        public void PreviewAndPrintWorkInAnyOrder()
        {
            App.Fresh(App.Photo("print-c.jpg"));
            // A preview before and after a real print must each show exactly one page.
            PreviewShowsOnePage();
            DateTime start = DateTime.Now.AddSeconds(-1);
            App.Post(() => App.Click("printMenuItem"));
            string info, pdf = PrintedPdf(start, out info);
            Assert.Contains("Pages:           1", info);
            File.Delete(pdf);
            PreviewShowsOnePage();
        }
    }
}
