/*
 * Collects a recipient, subject, body and attachment list, then passes them to a MAPI mail message
 * dialog. The constructor seeds the list and body, and the add and delete buttons edit the list.
 * Send checks the fields and builds the message. The form reports OK through DialogResult once
 * that dialog returns, or Cancel from the close button.
 */
using Licensing;

namespace IxveZo.PhotoSideBySide
{
    using System;
    using System.IO;
    using System.Web;
    using System.Windows.Forms;

    public partial class frmSendEmail : CustomForm
    {
        /// <summary>
        /// A null attachments list leaves the list box empty; the body is assigned either way.
        /// </summary>
        public frmSendEmail(StringArrayList attachments, string body)
        {
            InitializeComponent();
            if (attachments != null)
            {
                for (int i = 0; i < attachments.Count; i++)
                {
                    this.lstAttachments.Items.Add(attachments[i]);
                }
            }
            this.txtBody.Text = body;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Removes selected items from last to first so earlier indices stay valid; with items
            // 1 and 3 selected, removing 3 first leaves 1 in place.
            for (int i = this.lstAttachments.SelectedIndices.Count - 1; i >= 0; i--)
            {
                this.lstAttachments.Items.RemoveAt(this.lstAttachments.SelectedIndices[i]);
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            int i;
            // A blank or whitespace-only address or subject shows a message and keeps the form
            // open without building a message.
            if (this.txtEmail.Text.Trim() == "")
            {
                Notifier.ShowMessage(StringPool.ReadString(29044));
            }
            else if (this.txtSubject.Text.Trim() == "")
            {
                Notifier.ShowMessage(StringPool.ReadString(29095));
            }
            else
            {
                try
                {
                    Application.UseWaitCursor = true;
                    MapiMailMessage message = new MapiMailMessage(this.txtSubject.Text, this.txtBody.Text);
                    message.Recipients.Add(this.txtEmail.Text);
                    for (i = 0; i < this.lstAttachments.Items.Count; i++)
                    {
                        string path = this.lstAttachments.Items[i].ToString();
                        // Relative entries are prefixed with AppSettings.LastFolder and a pooled
                        // string; rooted paths pass through unchanged.
                        if (!Path.IsPathRooted(path))
                        {
                            path = AppSettings.LastFolder + StringPool.ReadString(22231) + path;
                        }
                        message.Files.Add(path);
                    }
                    message.ShowDialog();
                    // Reached only if building and showing the message did not throw; on an
                    // exception the error is shown and the form stays open.
                    this.DialogResult = DialogResult.OK;
                }
                catch (Exception exception)
                {
                    Notifier.ShowError(StringPool.ReadString(29146), exception);
                }
                finally
                {
                    // Clears the wait cursor in finally so it resets even when sending fails.
                    Application.UseWaitCursor = false;
                }
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.dlgOpenFile.Multiselect = true;
            if (this.dlgOpenFile.ShowDialog() == DialogResult.OK)
            {
                for (int i = 0; i < this.dlgOpenFile.FileNames.Length; i++)
                {
                    // Skips files already listed, so choosing the same file twice leaves one
                    // entry.
                    if (this.lstAttachments.Items.IndexOf(this.dlgOpenFile.FileNames[i]) < 0)
                    {
                        this.lstAttachments.Items.Add(this.dlgOpenFile.FileNames[i]);
                    }
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
