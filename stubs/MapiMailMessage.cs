// Stand-in for MapiMailMessage, the wrapper over Windows' Simple MAPI (MAPISendMail) that hands a
// message to the user's mail client, which opens it ready to send. There is no MAPI here: ShowDialog
// writes the message (recipients, subject, body, attachments as base64 MIME parts) as an unsent
// .eml file into the folder named by the environment variable PSBS_MAIL_DIR (default: psbs-mail
// under the temp folder). A missing attachment throws, as the mail client refuses it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace IxveZo.PhotoSideBySide
{
    public class MapiMailMessage
    {
        public List<string> Recipients = new List<string>();
        public List<string> Files = new List<string>();
        private string subject, body;

        public MapiMailMessage(string subject, string body)
        {
            this.subject = subject;
            this.body = body;
        }

        public void ShowDialog()
        {
            string boundary = "psbs-" + Guid.NewGuid().ToString("N");
            StringBuilder eml = new StringBuilder();
            eml.Append("X-Unsent: 1\r\nTo: " + string.Join(", ", Recipients) + "\r\nSubject: " + subject + "\r\n");
            eml.Append("MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"" + boundary + "\"\r\n\r\n");
            eml.Append("--" + boundary + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: 8bit\r\n\r\n" + body + "\r\n");
            foreach (string file in Files)
            {
                string name = Path.GetFileName(file);
                eml.Append("--" + boundary + "\r\nContent-Type: application/octet-stream; name=\"" + name + "\"\r\n");
                eml.Append("Content-Disposition: attachment; filename=\"" + name + "\"\r\nContent-Transfer-Encoding: base64\r\n\r\n");
                eml.Append(Convert.ToBase64String(File.ReadAllBytes(file), Base64FormattingOptions.InsertLineBreaks) + "\r\n");
            }
            eml.Append("--" + boundary + "--\r\n");
            string folder = Environment.GetEnvironmentVariable("PSBS_MAIL_DIR");
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(Path.GetTempPath(), "psbs-mail");
            }
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd-HHmmss-") + boundary + ".eml");
            File.WriteAllText(path, eml.ToString(), new UTF8Encoding(false));
        }
    }
}
