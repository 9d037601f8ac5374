namespace IxveZo.PhotoSideBySide
{
    partial class frmSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettings));
            this.btnClose = new IxveZo.PhotoSideBySide.CustomButton();
            this.btnApply = new IxveZo.PhotoSideBySide.CustomButton();
            this.FolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabFolders = new System.Windows.Forms.TabPage();
            this.grpSelectFolders = new System.Windows.Forms.GroupBox();
            this.btnFolderBrowse = new System.Windows.Forms.Button();
            this.txtClientImagesFolder = new System.Windows.Forms.TextBox();
            this.lblClientImagesFolder = new System.Windows.Forms.Label();
            this.tabPersonalInfo = new System.Windows.Forms.TabPage();
            this.grpPersonalInfo = new System.Windows.Forms.GroupBox();
            this.txtPersonalDetails = new System.Windows.Forms.TextBox();
            this.tabAdvanced = new System.Windows.Forms.TabPage();
            this.lblZoomSliderMax = new System.Windows.Forms.Label();
            this.lblZoomSliderMin = new System.Windows.Forms.Label();
            this.numZoomSliderMax = new System.Windows.Forms.NumericUpDown();
            this.numZoomSliderMin = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabRecentFiles = new System.Windows.Forms.TabPage();
            this.numMaxRecentImages = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.tabFolders.SuspendLayout();
            this.grpSelectFolders.SuspendLayout();
            this.tabPersonalInfo.SuspendLayout();
            this.grpPersonalInfo.SuspendLayout();
            this.tabAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numZoomSliderMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numZoomSliderMin)).BeginInit();
            this.tabRecentFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxRecentImages)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Image = Licensing.ImageResources.exit;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnApply
            // 
            this.btnApply.Image = Licensing.ImageResources.check;
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabFolders);
            this.tabControl.Controls.Add(this.tabPersonalInfo);
            this.tabControl.Controls.Add(this.tabAdvanced);
            this.tabControl.Controls.Add(this.tabRecentFiles);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabFolders
            // 
            this.tabFolders.Controls.Add(this.grpSelectFolders);
            resources.ApplyResources(this.tabFolders, "tabFolders");
            this.tabFolders.Name = "tabFolders";
            this.tabFolders.UseVisualStyleBackColor = true;
            // 
            // grpSelectFolders
            // 
            this.grpSelectFolders.BackColor = System.Drawing.Color.Transparent;
            this.grpSelectFolders.Controls.Add(this.btnFolderBrowse);
            this.grpSelectFolders.Controls.Add(this.txtClientImagesFolder);
            this.grpSelectFolders.Controls.Add(this.lblClientImagesFolder);
            resources.ApplyResources(this.grpSelectFolders, "grpSelectFolders");
            this.grpSelectFolders.Name = "grpSelectFolders";
            this.grpSelectFolders.TabStop = false;
            // 
            // btnFolderBrowse
            // 
            resources.ApplyResources(this.btnFolderBrowse, "btnFolderBrowse");
            this.btnFolderBrowse.Name = "btnFolderBrowse";
            this.btnFolderBrowse.UseVisualStyleBackColor = true;
            this.btnFolderBrowse.Click += new System.EventHandler(this.btnFolderBrowse_Click);
            // 
            // txtClientImagesFolder
            // 
            resources.ApplyResources(this.txtClientImagesFolder, "txtClientImagesFolder");
            this.txtClientImagesFolder.Name = "txtClientImagesFolder";
            // 
            // lblClientImagesFolder
            // 
            this.lblClientImagesFolder.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblClientImagesFolder, "lblClientImagesFolder");
            this.lblClientImagesFolder.Name = "lblClientImagesFolder";
            // 
            // tabPersonalInfo
            // 
            this.tabPersonalInfo.Controls.Add(this.grpPersonalInfo);
            resources.ApplyResources(this.tabPersonalInfo, "tabPersonalInfo");
            this.tabPersonalInfo.Name = "tabPersonalInfo";
            this.tabPersonalInfo.UseVisualStyleBackColor = true;
            // 
            // grpPersonalInfo
            // 
            this.grpPersonalInfo.BackColor = System.Drawing.Color.Transparent;
            this.grpPersonalInfo.Controls.Add(this.txtPersonalDetails);
            resources.ApplyResources(this.grpPersonalInfo, "grpPersonalInfo");
            this.grpPersonalInfo.Name = "grpPersonalInfo";
            this.grpPersonalInfo.TabStop = false;
            // 
            // txtPersonalDetails
            // 
            resources.ApplyResources(this.txtPersonalDetails, "txtPersonalDetails");
            this.txtPersonalDetails.Name = "txtPersonalDetails";
            // 
            // tabAdvanced
            // 
            this.tabAdvanced.Controls.Add(this.lblZoomSliderMax);
            this.tabAdvanced.Controls.Add(this.lblZoomSliderMin);
            this.tabAdvanced.Controls.Add(this.numZoomSliderMax);
            this.tabAdvanced.Controls.Add(this.numZoomSliderMin);
            this.tabAdvanced.Controls.Add(this.label2);
            this.tabAdvanced.Controls.Add(this.label1);
            resources.ApplyResources(this.tabAdvanced, "tabAdvanced");
            this.tabAdvanced.Name = "tabAdvanced";
            this.tabAdvanced.UseVisualStyleBackColor = true;
            // 
            // lblZoomSliderMax
            // 
            resources.ApplyResources(this.lblZoomSliderMax, "lblZoomSliderMax");
            this.lblZoomSliderMax.Name = "lblZoomSliderMax";
            // 
            // lblZoomSliderMin
            // 
            resources.ApplyResources(this.lblZoomSliderMin, "lblZoomSliderMin");
            this.lblZoomSliderMin.Name = "lblZoomSliderMin";
            // 
            // numZoomSliderMax
            // 
            resources.ApplyResources(this.numZoomSliderMax, "numZoomSliderMax");
            this.numZoomSliderMax.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numZoomSliderMax.Name = "numZoomSliderMax";
            // 
            // numZoomSliderMin
            // 
            resources.ApplyResources(this.numZoomSliderMin, "numZoomSliderMin");
            this.numZoomSliderMin.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numZoomSliderMin.Name = "numZoomSliderMin";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabRecentFiles
            // 
            this.tabRecentFiles.Controls.Add(this.numMaxRecentImages);
            this.tabRecentFiles.Controls.Add(this.label5);
            resources.ApplyResources(this.tabRecentFiles, "tabRecentFiles");
            this.tabRecentFiles.Name = "tabRecentFiles";
            this.tabRecentFiles.UseVisualStyleBackColor = true;
            // 
            // numMaxRecentImages
            // 
            resources.ApplyResources(this.numMaxRecentImages, "numMaxRecentImages");
            this.numMaxRecentImages.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numMaxRecentImages.Name = "numMaxRecentImages";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // frmSettings
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnApply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.Load += new System.EventHandler(this.frmSettings_Load);
            this.tabControl.ResumeLayout(false);
            this.tabFolders.ResumeLayout(false);
            this.grpSelectFolders.ResumeLayout(false);
            this.grpSelectFolders.PerformLayout();
            this.tabPersonalInfo.ResumeLayout(false);
            this.grpPersonalInfo.ResumeLayout(false);
            this.grpPersonalInfo.PerformLayout();
            this.tabAdvanced.ResumeLayout(false);
            this.tabAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numZoomSliderMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numZoomSliderMin)).EndInit();
            this.tabRecentFiles.ResumeLayout(false);
            this.tabRecentFiles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxRecentImages)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public CustomButton btnClose;
        private CustomButton btnApply;
        private System.Windows.Forms.FolderBrowserDialog FolderBrowser;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabFolders;
        private System.Windows.Forms.GroupBox grpSelectFolders;
        private System.Windows.Forms.Button btnFolderBrowse;
        public System.Windows.Forms.TextBox txtClientImagesFolder;
        private System.Windows.Forms.Label lblClientImagesFolder;
        private System.Windows.Forms.TabPage tabPersonalInfo;
        private System.Windows.Forms.GroupBox grpPersonalInfo;
        public System.Windows.Forms.TextBox txtPersonalDetails;
        private System.Windows.Forms.TabPage tabAdvanced;
        private System.Windows.Forms.Label lblZoomSliderMax;
        private System.Windows.Forms.Label lblZoomSliderMin;
        private System.Windows.Forms.NumericUpDown numZoomSliderMax;
        private System.Windows.Forms.NumericUpDown numZoomSliderMin;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabRecentFiles;
        private System.Windows.Forms.NumericUpDown numMaxRecentImages;
        private System.Windows.Forms.Label label5;
    }
}
