/*
 * Downloads the update installer when the form loads and runs it once the download finishes.
 * DownloadUpdateFile reads proxy settings from the registry, replaces the shared WebClient and
 * starts an asynchronous download to a cached temporary path. The progress handler fills the bar
 * and size label, and the completion handler checks the file, starts it and ends the process.
 * Cancel sets Cancelled and stops the download. OK stops any running download, waits for
 * FDunzip.exe to exit, and on exit code 0 downloads again to the same path.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.Threading;
using Licensing;

namespace IxveZo.PhotoSideBySide
{
    public partial class frmDownloadUpdate : CustomForm
    {    
        /// <summary>
        /// Empty until DownloadFile is first read; after that it stays fixed for the form's life,
        /// so every retry writes to the same path.
        /// </summary>
        private string m_DownloadFile = "";
        public WebClient client = null;
        /// <summary>
        /// Only Cancel sets this and nothing resets it, so after Cancel no later completion starts
        /// the installer.
        /// </summary>
        public bool Cancelled = false;

        public frmDownloadUpdate()
        {
            InitializeComponent();

            this.progressBar.Value = 0;
            this.progressBar.Maximum = 100;

        }

        public string DownloadFile
        {
            get
            {
                // The file name is the text after the URL's last '/', so ".../x/x_Setup.exe" gives
                // "x_Setup.exe". GetTempFileName creates an empty file whose unique name plus
                // ".dir" becomes a new directory, and the placeholder file is then deleted.
                if (m_DownloadFile == string.Empty)
                {
                    int iIndexofName = this.DownloadURL.LastIndexOf("/");
                    string name = this.DownloadURL.Substring(iIndexofName + 1);
                    string tmpFile = Path.GetTempFileName();
                    string tmpDir = tmpFile + ".dir";
                    Directory.CreateDirectory(tmpDir);
                    File.Delete(tmpFile);
                    m_DownloadFile = Path.Combine(tmpDir, name);
                }

                return m_DownloadFile;
            }
        }

        public string DownloadURL
        {
            get
            {
                // Recomputed from Notifier.g_WebUpdateURL on every read, not cached.
                return GetEXEDownloadURL();
            }
        }

        private void DownloadUpdateFile()
        {
            // Clears a file left by an earlier attempt so the retry starts from nothing.
            if (File.Exists(this.DownloadFile))
            {
                File.Delete(this.DownloadFile);
            }
        
            bool proxyautodetect = true;
            string proxyhost = "";
            int proxyport = -1;
            string username = "";
            string password = "";

            // Any failure here is swallowed, and values read before it are kept. Missing values
            // leave the defaults: autodetect on, no host, port -1 and no credentials.
            try
            {
                using (RegistryKey registry = Registry.LocalMachine.OpenSubKey("Software\\IxveZo\\PhotoSideBySide"))
                {
                    if (registry != null)
                    {
                        object objVal = registry.GetValue("ProxyHost");
                        if (objVal != null)
                            proxyhost = objVal.ToString();

                        objVal = registry.GetValue("ProxyAutoDetect");
                        if (objVal != null)
                            proxyautodetect = bool.Parse(objVal.ToString());

                        objVal = registry.GetValue("ProxyPort");
                        if (objVal != null)
                            proxyport = int.Parse(objVal.ToString());

                        objVal = registry.GetValue("ProxyUser");
                        if (objVal != null)
                            username = objVal.ToString();

                        objVal = registry.GetValue("ProxyPassword");
                        if (objVal != null)
                            password = objVal.ToString();

                    }
                }
            }
            catch
            {
            }

            // On a retry the old client is disposed before a new one replaces it.
            if (this.client != null)
                this.client.Dispose();
            this.client = new WebClient();


            if (proxyautodetect == true)
            {
                client.Proxy = WebRequest.GetSystemWebProxy();
            }
            else
            {
                client.Proxy = new WebProxy(proxyhost, proxyport); 
            }

            // Only when both user and password are empty are the default Windows credentials used
            // for the request and the proxy.
            if (username == string.Empty && password == string.Empty)
            {
                client.UseDefaultCredentials = true;
                client.Proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
            }
            else
            {
                client.Proxy.Credentials = new System.Net.NetworkCredential(username,password);
            }
               
                
            // Handlers go on each new client, so each download reports to this form once.
            this.client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
            this.client.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
            this.client.DownloadFileAsync(new Uri(this.DownloadURL), this.DownloadFile);


        }

        private void frmDownloadUpdate_Load(object sender, EventArgs e)
        {
            DownloadUpdateFile();

        }

        void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A download cancelled by Cancel or by the OK button's retry starts nothing; a failed one
            // is shown, and OK tries again.
            if (!this.Cancelled && !e.Cancelled && e.Error == null)
            {
                Notifier.ShowInformation("The file download has completed.\nThe update program will be started now.\n\nPhotoSideBySide will shut down in order to\ncomplete the update.\n\nPlease confirm the update in the dialogs\nthat may follow.");

                try
                {
                    // An empty file counts as missing too, so the installer is only started for a
                    // file with content.
                    if (!File.Exists(this.DownloadFile))
                    {
                        Notifier.ShowInformation("The downloaded file does not exist, or has been removed by another application. Please try again.");
                    }
                    else
                    {
                        FileInfo fi = new FileInfo(this.DownloadFile);
                        if (fi.Length == 0)
                        {
                            Notifier.ShowInformation("The downloaded file does not exist, or has been removed by another application. Please try again.");
                        }
                        else
                        {
                            Process.Start(this.DownloadFile);
                            // Ends the whole application right after starting the installer; the
                            // error path below also exits.
                            Environment.Exit(0);
                        }
                    }

                }
                catch (Exception ex)
                {
                    Notifier.ShowError("Error starting update program\n ", ex);
                    this.DialogResult = DialogResult.Cancel;
                    Environment.Exit(0);

                }
            }
            else if (e.Error != null && !e.Cancelled)
            {
                Notifier.ShowError("Error downloading the update\n ", e.Error);
            }

        }

        void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            this.progressBar.Value = e.ProgressPercentage;
            this.progressBar.SetText(e.ProgressPercentage + " %");
            // For example, 5,242,880 bytes gives 5120 KB, then 5 MB, shown as "5.00 MB".
            decimal sizeKB = ((Decimal)e.TotalBytesToReceive) / 1024M;
            decimal sizeMB = sizeKB / 1024M;
            this.lblSize.Text = sizeMB.ToString("0.00") + " MB";
        }


        /// <summary>
        /// A URL ending in ".exe" (any case) is used as it is. Otherwise one trailing '/' is
        /// dropped and the last segment names the installer: ".../PhotoSideBySide/" becomes
        /// ".../download/PhotoSideBySide/PhotoSideBySide_Setup.exe".
        /// </summary>
        public string GetEXEDownloadURL()
        {
            string retVal = Notifier.g_WebUpdateURL;

            if (!retVal.ToLower().EndsWith(".exe"))
            {
                if (retVal.EndsWith("/"))
                    retVal = retVal.Substring(0, retVal.Length - 1);

                // Searching from the last character is a full backward search; with no '/' the
                // index is -1 and the whole string is the name.
                int iIndexofName = retVal.LastIndexOf("/", retVal.Length - 1);
                string name = retVal.Substring(iIndexofName + 1);

                return "https://www.photo-vendor.example/download/" + name + "/" + name + "_Setup.exe";
            }

            return retVal;

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Set before CancelAsync so the completion handler, though raised, starts nothing.
            this.Cancelled = true;
            this.client.CancelAsync();
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Cancelling and pumping messages until the client is idle lets the old download's
            // completion run before a new one starts.
            if (client.IsBusy)
            {
                client.CancelAsync();
            }

            while (client.IsBusy)
                Application.DoEvents();        

            // Runs FDunzip.exe from the startup folder with this executable's path. It waits 300
            // ms, then keeps the UI responsive until the process exits.
            Process process = new Process();
            process.StartInfo.FileName = Application.StartupPath + "\\FDunzip.exe";
            process.StartInfo.Arguments = Application.ExecutablePath;            
            process.Start();
            System.Threading.Thread.Sleep(300);

            while(!process.HasExited)
            {
                Application.DoEvents();
            }

            // A nonzero exit code shows a message and returns without downloading again.
            if (process.ExitCode != 0)
            {
                Notifier.ShowInformation("Could not unblock PhotoSideBySide for updating. It seems PhotoSideBySide is already running.\n\nIf PhotoSideBySide is not running, please unblock all files in the Windows file manager manually and retry.");
                return;
            }


            // Downloads again to the cached path, deleting any partial file first.
            DownloadUpdateFile();



        }
    }
}
