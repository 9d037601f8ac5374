using Licensing;

namespace IxveZo.PhotoSideBySide
{
    using System;
    using System.Windows.Forms;

    partial class frmSendEmail
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CustomButton btnClose;
        private CustomButton btnSend;
        public System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.Label label2;
        private Label label3;
        private RichTextBox txtBody;
        private ListBox lstAttachments;
        private Label label4;
        private CustomButton btnDelete;
        private CustomButton btnAdd;
        private OpenFileDialog dlgOpenFile;
    
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSendEmail));
            this.btnClose = new CustomButton();
            this.btnSend = new CustomButton();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtBody = new System.Windows.Forms.RichTextBox();
            this.lstAttachments = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnDelete = new IxveZo.PhotoSideBySide.CustomButton();
            this.btnAdd = new IxveZo.PhotoSideBySide.CustomButton();
            this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, StringPool.ReadString(10107));
            this.btnClose.Name = StringPool.ReadString(10107);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSend
            // 
            resources.ApplyResources(this.btnSend, StringPool.ReadString(29205));
            this.btnSend.Name = StringPool.ReadString(29205);
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // txtEmail
            // 
            resources.ApplyResources(this.txtEmail, StringPool.ReadString(10818));
            this.txtEmail.Name = StringPool.ReadString(10818);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, StringPool.ReadString(10050));
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = StringPool.ReadString(10050);
            // 
            // txtSubject
            // 
            resources.ApplyResources(this.txtSubject, StringPool.ReadString(29230));
            this.txtSubject.Name = StringPool.ReadString(29230);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, StringPool.ReadString(10016));
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = StringPool.ReadString(10016);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, StringPool.ReadString(10141));
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = StringPool.ReadString(10141);
            // 
            // txtBody
            // 
            resources.ApplyResources(this.txtBody, StringPool.ReadString(29251));
            this.txtBody.Name = StringPool.ReadString(29251);
            this.txtBody.Text = "";
            // 
            // lstAttachments
            // 
            this.lstAttachments.FormattingEnabled = true;
            resources.ApplyResources(this.lstAttachments, StringPool.ReadString(29274));
            this.lstAttachments.Name = StringPool.ReadString(29274);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, StringPool.ReadString(10398));
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = StringPool.ReadString(10398);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = ImageResources.delete;
            resources.ApplyResources(this.btnDelete, StringPool.ReadString(29303));
            this.btnDelete.Name = StringPool.ReadString(29303);
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Image = ImageResources.add;
            resources.ApplyResources(this.btnAdd, StringPool.ReadString(29322));
            this.btnAdd.Name = StringPool.ReadString(29322);
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // dlgOpenFile
            // 
            this.dlgOpenFile.FileName = StringPool.ReadString(21214);
            // 
            // frmSendEmail
            // 
            resources.ApplyResources(this, StringPool.ReadString(956));
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lstAttachments);
            this.Controls.Add(this.txtBody);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtSubject);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.label1);
            this.Name = StringPool.ReadString(29341);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
