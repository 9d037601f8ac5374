/*
 * Chooses the program's display language at start-up and makes sure the matching satellite
 * resource assembly is on disk. SetLanguage reads the last-run title and the list of downloaded
 * languages from the registry. It shows this dialog when no language is saved in the settings,
 * then calls DownloadLanguage, which runs downlang.exe when the file is missing or was fetched for
 * another title. SetLanguages must fill the three parallel static lists before the dialog loads,
 * because frmLanguage_Load and btnOK_Click read them by a shared index. A failed download falls
 * back to en-GB, and the thread's UI culture is set last.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Threading;
using System.Resources;
using System.Globalization;
using System.Configuration;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
	/// <summary>
	/// A fixed-size dialog with a flag combo box and an OK button; its answer is handed back
	/// through the static SelectedLanguageCode rather than through an instance member.
	/// </summary>
	public class frmLanguage : CustomForm
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblInstructions;
        private ImageComboBox cmbLanguages;
        private Button btnOK;

		public frmLanguage()
		{
			InitializeComponent();
		}

        /// <summary>
        /// LangCodes, LangDesc and LangImg are parallel lists: entry i of each describes the same
        /// language, so an entry added to one must be added to the other two at the same position.
        /// They are static and stay empty until SetLanguages runs.
        /// </summary>
        public static List<string> LangCodes = new List<string>();
        public static List<string> LangDesc = new List<string>();
        public static List<Image> LangImg = new List<Image>();
        /// <summary>
        /// Written by btnOK_Click and read by SetLanguage after ShowDialog returns; it stays empty
        /// if the dialog closes without OK.
        /// </summary>
        public static string SelectedLanguageCode = "";
        /// <summary>
        /// Base address for downloads, taken from the LangURL app setting when present;
        /// DownloadLanguage appends a trailing slash to this shared value on first use.
        /// </summary>
        public static string LangURL = ConfigurationManager.AppSettings["LangURL"] ?? "http://downloads.example/Languages/";
        /// <summary>
        /// Passed to downlang.exe as its third argument; the last part is the executable's name
        /// without extension.
        /// </summary>
        public static string RegKeyName = @"HKEY_LOCAL_MACHINE\Software\Brightleaf Apps\" + Path.GetFileNameWithoutExtension(Application.ExecutablePath);

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Combo items were added in LangCodes order, so the selected index maps straight to a
            // code, and index 0 is preselected on load.
            SelectedLanguageCode = LangCodes[cmbLanguages.SelectedIndex];
            // Setting DialogResult closes the modal dialog and returns control to ShowDialog in
            // SetLanguage.
            DialogResult = System.Windows.Forms.DialogResult.OK;            
        }

        /// <summary>
        /// Returns true when the resource assembly for langcode is present and current or was
        /// fetched. Returns false when downlang.exe exits non-zero or anything throws. lastversion
        /// and languagesdownloaded come from the registry through SetLanguage, and resetlangdown is
        /// passed on to downlang.exe as text.
        /// </summary>
        public static bool DownloadLanguage(string langcode, string lastversion, string languagesdownloaded, bool resetlangdown)
        {
            try
            {
                // Quotes and backslashes are stripped because the code is later wrapped in double
                // quotes on a command line and joined into a path.
                langcode = langcode.Replace("\"", "").Replace("\\", "");

                // Target is startup folder\code\exe name.resources.dll, the folder layout .NET
                // uses to find a satellite assembly for a UI culture, e.g.
                // ...\de-DE\PhotoSideBySide.resources.dll.
                string strLangFilePath = System.IO.Path.Combine(Application.StartupPath,
                    langcode + @"\" + System.IO.Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".resources.dll");

                if (!LangURL.EndsWith("/")) LangURL += "/";
                string strURL = LangURL + langcode + "/" + Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".resources.dll";

                // Counts as current only when the stored version equals this title and the
                // downloaded list contains the code followed by a semicolon; for example,
                // "de-DE;fr-FR;" matches de-DE.
                bool bDownloadedWithNewestVersion = false;
                if (lastversion == Notifier.AppTitle
                    && languagesdownloaded.IndexOf(langcode + ";") >= 0)
                    bDownloadedWithNewestVersion = true;

                // A new title fetches the file again even when an older copy already exists.
                if ((!System.IO.File.Exists(strLangFilePath))
                    || (!bDownloadedWithNewestVersion))
                {
                    // Arguments, each quoted: download URL, target file, registry key, language
                    // code, current title, and the reset flag as True or False.
                    Process pDown = new Process();
                    pDown.StartInfo.FileName = Application.StartupPath + "\\downlang.exe";
                    pDown.StartInfo.Arguments = "\"" + strURL + "\" \"" + strLangFilePath + "\" "
                        + "\"" + RegKeyName + "\" \"" + langcode + "\" "
                        + "\"" + Notifier.AppTitle + "\" \"" + resetlangdown + "\"";
                    pDown.Start();
                    
                    Thread.Sleep(300);
                    
                    // Busy-waits on the process while pumping the message queue, so the
                    // application's windows keep responding during the download.
                    while (!pDown.HasExited)
                    {
                        Application.DoEvents();
                    }

                    // The exit code is the only failure signal; after a zero exit the file is not
                    // checked again.
                    if (pDown.ExitCode != 0)
                    {
                        Notifier.DebugEx("Could not download the language from: ");
                        return false;
                    }
                }

                return true;
            }
            catch
            {
                // Any exception, such as downlang.exe not being found by Process.Start, is
                // reported as a failed download.
                return false;
            }
        }

        /// <summary>
        /// Fills the three parallel lists. It must run before a frmLanguage loads, or
        /// frmLanguage_Load fails when it selects index 0 of an empty combo box.
        /// </summary>
        public static void SetLanguages()
        {
            LangCodes.Add("en-GB");
            LangCodes.Add("de-DE");
            LangCodes.Add("fr-FR");
            LangCodes.Add("es-ES");
            LangCodes.Add("pt-PT");
            LangCodes.Add("it-IT");
            LangCodes.Add("zh-CN");
            LangCodes.Add("zh-TW");
            LangCodes.Add("nl-NL");
            LangCodes.Add("fi-FI");
            LangCodes.Add("da-DK");
            LangCodes.Add("ja-JP");
            LangCodes.Add("no-NO");
            LangCodes.Add("ru-RU");
            LangCodes.Add("sv-SE");
            LangCodes.Add("el-GR");
            LangCodes.Add("ar-SA");
            LangCodes.Add("cs-CZ");
            LangCodes.Add("he-IL");
            LangCodes.Add("hu-HU");
            LangCodes.Add("is-IS");
            LangCodes.Add("ko-KR");
            LangCodes.Add("pl-PL");
            LangCodes.Add("ro-RO");
            LangCodes.Add("hr-HR");
            LangCodes.Add("sl-SI");
            LangCodes.Add("th-TH");
            LangCodes.Add("tr-TR");
            LangCodes.Add("id-ID");
            LangCodes.Add("uk-UA");
            LangCodes.Add("be-BY");
            // The two Serbian entries are the only codes with a script subtag.
            LangCodes.Add("sr-Cyrl-SP");
            LangCodes.Add("et-EE");
            LangCodes.Add("lv-LV");
            LangCodes.Add("lt-LT");
            LangCodes.Add("en-IR");
            LangCodes.Add("vi-VN");
            LangCodes.Add("ka-GE");
            LangCodes.Add("hi-IN");
            LangCodes.Add("sr-Latn-SP");
            LangCodes.Add("ga-IE");
            LangCodes.Add("bg-BG");
            LangCodes.Add("sq-AL");
            LangCodes.Add("af-ZA");
            LangCodes.Add("sw-KE");
            LangCodes.Add("fil-PH");
            LangCodes.Add("ur-PK");


            // Display names in LangCodes order; the text at index i must describe LangCodes[i].
            LangDesc.Add("English (Great Britain)");
            LangDesc.Add("German (Germany)");
            LangDesc.Add("French (France)");
            LangDesc.Add("Spanish (Spain)");
            LangDesc.Add("Portuguese (Portugal)");
            LangDesc.Add("Italian (Italy)");
            LangDesc.Add("Chinese (China - Simplified)");
            LangDesc.Add("Chinese (Taiwan - Traditional)");
            LangDesc.Add("Dutch (Netherlands)");
            LangDesc.Add("Finnish (Finland)");
            LangDesc.Add("Danish (Denmark)");
            LangDesc.Add("Japanese (Japan)");
            LangDesc.Add("Norwegian (Norway)");
            LangDesc.Add("Russian (Russia)");
            LangDesc.Add("Swedish (Sweden)");
            LangDesc.Add("Greek (Greece)");
            LangDesc.Add("Arabic (Saudi Arabia)");
            LangDesc.Add("Czech (Czech Republic)");
            LangDesc.Add("Hebrew (Israel)");
            LangDesc.Add("Hungarian (Hungary)");
            LangDesc.Add("Icelandic (Iceland)");
            LangDesc.Add("Korean (South Korea)");
            LangDesc.Add("Polish (Poland)");
            LangDesc.Add("Romanian (Romania)");
            LangDesc.Add("Croatian (Croatia)");
            LangDesc.Add("Slovenian (Slovenia)");
            LangDesc.Add("Thai (Thailand)");
            LangDesc.Add("Turkish (Turkey)");
            LangDesc.Add("Indonesian (Indonesia)");
            LangDesc.Add("Ukrainian (Ukraine)");
            LangDesc.Add("Belarusian (Belarus)");
            LangDesc.Add("Serbian-Cyrillic (Serbia and Montenegro)");
            LangDesc.Add("Estonian (Estonia)");
            LangDesc.Add("Latvian (Latvia)");
            LangDesc.Add("Lithuanian (Lithuania)");
            LangDesc.Add("English (Iran)");
            LangDesc.Add("Vietnamese (Vietnam)");
            LangDesc.Add("Georgian (Georgia)");
            LangDesc.Add("Hindi (India)");
            LangDesc.Add("Serbian-Latin (Serbia and Montenegro)");
            LangDesc.Add("Gaelic (Ireland)");
            LangDesc.Add("Bulgarian (Bulgaria)");
            LangDesc.Add("Albanian (Albania)");
            LangDesc.Add("Afrikaans (South Africa)");
            LangDesc.Add("Swahili (Kenya)");
            LangDesc.Add("Filipino (Philippines)");
            LangDesc.Add("Urdu (Pakistan)");

            // Flag images in the same order; an image's position in the ImageList becomes the
            // image index of its combo item.
            LangImg.Add(FlagImages.flag_great_britain);
            LangImg.Add(FlagImages.flag_germany);
            LangImg.Add(FlagImages.flag_france);
            LangImg.Add(FlagImages.flag_spain);
            LangImg.Add(FlagImages.flag_portugal);
            LangImg.Add(FlagImages.flag_italy);
            LangImg.Add(FlagImages.flag_china);
            LangImg.Add(FlagImages.flag_taiwan);
            LangImg.Add(FlagImages.flag_netherlands);
            LangImg.Add(FlagImages.flag_finland);
            LangImg.Add(FlagImages.flag_denmark);
            LangImg.Add(FlagImages.flag_japan);
            LangImg.Add(FlagImages.flag_norway);
            LangImg.Add(FlagImages.flag_russia);
            LangImg.Add(FlagImages.flag_sweden);
            LangImg.Add(FlagImages.flag_greece);
            LangImg.Add(FlagImages.flag_saudi_arabia);
            LangImg.Add(FlagImages.flag_czech_republic);
            LangImg.Add(FlagImages.flag_israel);
            LangImg.Add(FlagImages.flag_hungary);
            LangImg.Add(FlagImages.flag_iceland);
            LangImg.Add(FlagImages.flag_south_korea);
            LangImg.Add(FlagImages.flag_poland);
            LangImg.Add(FlagImages.flag_romania);
            LangImg.Add(FlagImages.flag_croatia);
            LangImg.Add(FlagImages.flag_slovenia);
            LangImg.Add(FlagImages.flag_thailand);
            LangImg.Add(FlagImages.flag_turkey);
            LangImg.Add(FlagImages.flag_indonesia);
            LangImg.Add(FlagImages.flag_ukraine);
            LangImg.Add(FlagImages.flag_belarus);
            LangImg.Add(FlagImages.flag_serbia_montenegro);
            LangImg.Add(FlagImages.flag_estonia);
            LangImg.Add(FlagImages.flag_latvia);
            LangImg.Add(FlagImages.flag_lithuania);
            LangImg.Add(FlagImages.flag_iran);
            LangImg.Add(FlagImages.flag_vietnam);
            LangImg.Add(FlagImages.flag_georgia);
            LangImg.Add(FlagImages.flag_india);
            // Same flag as the Cyrillic Serbian entry, so both Serbian variants show one image.
            LangImg.Add(FlagImages.flag_serbia_montenegro);
            LangImg.Add(FlagImages.flag_ireland);
            LangImg.Add(FlagImages.flag_bulgaria);
            LangImg.Add(FlagImages.flag_albania);
            LangImg.Add(FlagImages.flag_south_africa);
            LangImg.Add(FlagImages.flag_kenya);
            LangImg.Add(FlagImages.flag_philippines);
            LangImg.Add(FlagImages.flag_pakistan);
        }

        /// <summary>
        /// Builds a fresh ImageList and adds each image and description with the same i, so
        /// ImageComboItem(text, i) points at image i. Preselecting index 0 makes en-GB the default
        /// answer.
        /// </summary>
        private void frmLanguage_Load(object sender, EventArgs e)
        {
            cmbLanguages.ImageList = new System.Windows.Forms.ImageList();
            for (int i = 0; i < LangImg.Count; i++)
            {
                cmbLanguages.ImageList.Images.Add(LangImg[i]);
                cmbLanguages.Items.Add(new ImageComboItem(LangDesc[i], i));
            }

            cmbLanguages.SelectedIndex = 0;
        }

        /// <summary>
        /// Decides the UI language for this run and returns false only when a non-English download
        /// failed. The registry is read first so DownloadLanguage can tell whether the cached file
        /// is current. The dialog runs before the download so a newly chosen code is used at once,
        /// and the culture is set last.
        /// </summary>
        public static bool SetLanguage()
        {
            // An empty string means no language has been chosen yet, which brings up the dialog
            // below.
            string curLangCode = PhotoSideBySide.Properties.Settings.Default.Language;

            string strLastVersion = "";
            string langsdown = "";
            bool bResetLangDown = false;

            RegistryKey key = null;
            RegistryKey keyApp = null;
            // Any registry failure is swallowed and leaves strLastVersion and langsdown empty,
            // which the code below treats as a new version.
            try
            {
                key = Registry.LocalMachine;
                keyApp = Registry.LocalMachine;
                // Opened read-only; CreateSubKey is reached only when the key does not exist.
                key = key.OpenSubKey(@"Software\Brightleaf Apps", false);
                if (key == null)
                {
                    key = Registry.LocalMachine.CreateSubKey(@"Software\Brightleaf Apps");
                }
                // RegKeyName is the full name that downlang writes to; under this key it is the
                // program's name.
                keyApp = key.OpenSubKey(Path.GetFileNameWithoutExtension(Application.ExecutablePath), false);
                if (keyApp == null)
                {
                    keyApp = key.CreateSubKey(Path.GetFileNameWithoutExtension(Application.ExecutablePath));
                }
                // The parent key is no longer needed; key now refers to the application key for
                // the reads below.
                key.Close();
                key = keyApp;

                // Missing values default to empty strings.
                strLastVersion = key.GetValue("LastVersion", "").ToString();
                langsdown = key.GetValue("LanguagesDow", "").ToString();
            }
            catch { }
            finally
            {
                if (key != null) key.Close();
                if (keyApp != null) keyApp.Close();
            }

            // When the stored title differs from this build and the setting is not en-GB, the
            // downloaded list is cleared and the reset flag is sent to downlang.exe.
            // strLastVersion is then set to this title, but with langsdown empty, DownloadLanguage
            // still treats the file as not current and fetches it.
            if (strLastVersion != Notifier.AppTitle)
            {
                if (PhotoSideBySide.Properties.Settings.Default.Language != "en-GB")
                {
                    langsdown = "";
                    bResetLangDown = true;
                    strLastVersion = Notifier.AppTitle;
                }
            }

            // First run: the dialog is shown and its result is saved at once. If it closes without
            // OK, an empty code is saved, so the dialog appears again at the next start.
            if (PhotoSideBySide.Properties.Settings.Default.Language == string.Empty)
            {
                frmLanguage fl = new frmLanguage();
                fl.ShowDialog();
                PhotoSideBySide.Properties.Settings.Default.Language = SelectedLanguageCode;
                curLangCode = SelectedLanguageCode;
                PhotoSideBySide.Properties.Settings.Default.Save();
            }

            // Set before the download, so it keeps the chosen code even when the fallback below
            // switches to en-GB.
            Notifier.LanguageCode = curLangCode;
            bool bRes = true;
            if (curLangCode != "en-GB")
            {
                // On failure the setting changes to en-GB in memory only; it is not saved here.
                if (!DownloadLanguage(curLangCode, strLastVersion, langsdown, bResetLangDown))
                {
                    curLangCode = "en-GB";
                    PhotoSideBySide.Properties.Settings.Default.Language = "en-GB";
                    bRes = false;
                }
            }

            // en-GB maps to the invariant culture, so the neutral resources in the main assembly
            // are used and no satellite assembly is loaded.
            if (curLangCode == "en-GB")
                Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
            else
            {
                try
                {
                    // The CultureInfo constructor throws for a name the system does not know. The
                    // error is logged, the previous UI culture stays, and the method still returns
                    // bRes.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(curLangCode);
                }
                catch (Exception exx)
                {
                    Notifier.DebugEx(exx);                    
                }
            }

            return bRes;
        }

        /// <summary>
        /// Releases the designer components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
            if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblInstructions = new System.Windows.Forms.Label();
            this.cmbLanguages = new ImageComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.BackColor = System.Drawing.Color.Transparent;
            this.lblInstructions.Location = new System.Drawing.Point(139, 19);
            this.lblInstructions.Name = "label1";
            this.lblInstructions.Size = new System.Drawing.Size(203, 13);
            this.lblInstructions.TabIndex = 0;
            this.lblInstructions.Text = "Choose a language (you can change it later)";
            // 
            // cmbLanguages
            // 
            this.cmbLanguages.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLanguages.FormattingEnabled = true;
            this.cmbLanguages.ImageList = null;
            this.cmbLanguages.Location = new System.Drawing.Point(132, 46);
            this.cmbLanguages.Name = "_cboboLanguages";
            this.cmbLanguages.Size = new System.Drawing.Size(225, 21);
            this.cmbLanguages.TabIndex = 1;
           
            this.btnOK.Image = ImageResources.check;
            this.btnOK.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(175, 91);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(135, 29);
            this.btnOK.TabIndex = 41;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmLanguage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(503, 141);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cmbLanguages);
            this.Controls.Add(this.lblInstructions);            
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLanguage";
            this.ShowInTaskbar = true;
            this.Text = "Choose a language (you can change it later)";
            this.Load += new EventHandler(frmLanguage_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
