namespace PinPointScan
{
    partial class DestinationDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbDestName = new System.Windows.Forms.Label();
            this.TB_DestName = new System.Windows.Forms.TextBox();
            this.lbType = new System.Windows.Forms.Label();
            this.DD_Type = new System.Windows.Forms.ComboBox();
            this.GB_Folder = new System.Windows.Forms.GroupBox();
            this.RB_BrowseFolder = new System.Windows.Forms.RadioButton();
            this.RB_OneTouch = new System.Windows.Forms.RadioButton();
            this.BTN_Browse = new System.Windows.Forms.Button();
            this.TB_FolderPath = new System.Windows.Forms.TextBox();
            this.lbSelectFolder = new System.Windows.Forms.Label();
            this.GB_App = new System.Windows.Forms.GroupBox();
            this.TB_AppType = new System.Windows.Forms.TextBox();
            this.BTN_BrowseApp = new System.Windows.Forms.Button();
            this.lbSelectApp = new System.Windows.Forms.Label();
            this.GB_Email = new System.Windows.Forms.GroupBox();
            this.GB_ScanSet = new System.Windows.Forms.GroupBox();
            this.DD_FileType = new System.Windows.Forms.ComboBox();
            this.lbFileType = new System.Windows.Forms.Label();
            this.DD_FileName = new System.Windows.Forms.ComboBox();
            this.lbFileName = new System.Windows.Forms.Label();
            this.BTN_Save = new System.Windows.Forms.Button();
            this.DestHelpProvider = new System.Windows.Forms.HelpProvider();
            this.BTN_Cancel = new System.Windows.Forms.Button();
            this.GB_Folder.SuspendLayout();
            this.GB_App.SuspendLayout();
            this.GB_ScanSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbDestName
            // 
            this.lbDestName.AutoSize = true;
            this.DestHelpProvider.SetHelpString(this.lbDestName, "This name will appear on Destination tab and MFP panel.");
            this.lbDestName.Location = new System.Drawing.Point(13, 13);
            this.lbDestName.Name = "lbDestName";
            this.DestHelpProvider.SetShowHelp(this.lbDestName, true);
            this.lbDestName.Size = new System.Drawing.Size(91, 13);
            this.lbDestName.TabIndex = 0;
            this.lbDestName.Text = "Destination Name";
            // 
            // TB_DestName
            // 
            this.DestHelpProvider.SetHelpString(this.TB_DestName, "This name will appear on Destination tab and MFP panel.");
            this.TB_DestName.Location = new System.Drawing.Point(123, 10);
            this.TB_DestName.Name = "TB_DestName";
            this.DestHelpProvider.SetShowHelp(this.TB_DestName, true);
            this.TB_DestName.Size = new System.Drawing.Size(249, 20);
            this.TB_DestName.TabIndex = 1;
            this.TB_DestName.TextChanged += new System.EventHandler(this.SomethingChanged);
            // 
            // lbType
            // 
            this.lbType.AutoSize = true;
            this.DestHelpProvider.SetHelpString(this.lbType, "Folder, Email, or Application. ");
            this.lbType.Location = new System.Drawing.Point(13, 49);
            this.lbType.Name = "lbType";
            this.DestHelpProvider.SetShowHelp(this.lbType, true);
            this.lbType.Size = new System.Drawing.Size(31, 13);
            this.lbType.TabIndex = 2;
            this.lbType.Text = "Type";
            // 
            // DD_Type
            // 
            this.DD_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DD_Type.FormattingEnabled = true;
            this.DestHelpProvider.SetHelpString(this.DD_Type, "Folder, Email, or Application. ");
            this.DD_Type.Location = new System.Drawing.Point(123, 46);
            this.DD_Type.Name = "DD_Type";
            this.DestHelpProvider.SetShowHelp(this.DD_Type, true);
            this.DD_Type.Size = new System.Drawing.Size(249, 21);
            this.DD_Type.TabIndex = 2;
            this.DD_Type.SelectedIndexChanged += new System.EventHandler(this.DD_Type_SelectedIndexChanged);
            // 
            // GB_Folder
            // 
            this.GB_Folder.Controls.Add(this.RB_BrowseFolder);
            this.GB_Folder.Controls.Add(this.RB_OneTouch);
            this.GB_Folder.Controls.Add(this.BTN_Browse);
            this.GB_Folder.Controls.Add(this.TB_FolderPath);
            this.GB_Folder.Controls.Add(this.lbSelectFolder);
            this.DestHelpProvider.SetHelpString(this.GB_Folder, "Save the scan document to local disk");
            this.GB_Folder.Location = new System.Drawing.Point(12, 92);
            this.GB_Folder.Name = "GB_Folder";
            this.DestHelpProvider.SetShowHelp(this.GB_Folder, true);
            this.GB_Folder.Size = new System.Drawing.Size(360, 139);
            this.GB_Folder.TabIndex = 4;
            this.GB_Folder.TabStop = false;
            this.GB_Folder.Text = "Folder Configuration";
            // 
            // RB_BrowseFolder
            // 
            this.RB_BrowseFolder.AutoSize = true;
            this.DestHelpProvider.SetHelpString(this.RB_BrowseFolder, "Browse folders at MFP.");
            this.RB_BrowseFolder.Location = new System.Drawing.Point(10, 116);
            this.RB_BrowseFolder.Name = "RB_BrowseFolder";
            this.DestHelpProvider.SetShowHelp(this.RB_BrowseFolder, true);
            this.RB_BrowseFolder.Size = new System.Drawing.Size(114, 17);
            this.RB_BrowseFolder.TabIndex = 4;
            this.RB_BrowseFolder.Text = "Browse sub-folders";
            this.RB_BrowseFolder.UseVisualStyleBackColor = true;
            this.RB_BrowseFolder.CheckedChanged += new System.EventHandler(this.SomethingChanged);
            // 
            // RB_OneTouch
            // 
            this.RB_OneTouch.AutoSize = true;
            this.RB_OneTouch.Checked = true;
            this.DestHelpProvider.SetHelpString(this.RB_OneTouch, "Scan directly to selected folder.");
            this.RB_OneTouch.Location = new System.Drawing.Point(10, 93);
            this.RB_OneTouch.Name = "RB_OneTouch";
            this.DestHelpProvider.SetShowHelp(this.RB_OneTouch, true);
            this.RB_OneTouch.Size = new System.Drawing.Size(101, 17);
            this.RB_OneTouch.TabIndex = 3;
            this.RB_OneTouch.TabStop = true;
            this.RB_OneTouch.Text = "One-touch scan";
            this.RB_OneTouch.UseVisualStyleBackColor = true;
            this.RB_OneTouch.CheckedChanged += new System.EventHandler(this.SomethingChanged);
            // 
            // BTN_Browse
            // 
            this.DestHelpProvider.SetHelpString(this.BTN_Browse, "Select directory where scan document will be saved.");
            this.BTN_Browse.Location = new System.Drawing.Point(279, 43);
            this.BTN_Browse.Name = "BTN_Browse";
            this.DestHelpProvider.SetShowHelp(this.BTN_Browse, true);
            this.BTN_Browse.Size = new System.Drawing.Size(75, 23);
            this.BTN_Browse.TabIndex = 2;
            this.BTN_Browse.Text = "Browse...";
            this.BTN_Browse.UseVisualStyleBackColor = true;
            this.BTN_Browse.Click += new System.EventHandler(this.BTN_Browse_Click);
            // 
            // TB_FolderPath
            // 
            this.DestHelpProvider.SetHelpString(this.TB_FolderPath, "Directory where scan document will be saved.");
            this.TB_FolderPath.Location = new System.Drawing.Point(10, 45);
            this.TB_FolderPath.Name = "TB_FolderPath";
            this.DestHelpProvider.SetShowHelp(this.TB_FolderPath, true);
            this.TB_FolderPath.Size = new System.Drawing.Size(263, 20);
            this.TB_FolderPath.TabIndex = 1;
            this.TB_FolderPath.TextChanged += new System.EventHandler(this.SomethingChanged);
            // 
            // lbSelectFolder
            // 
            this.lbSelectFolder.AutoSize = true;
            this.lbSelectFolder.Location = new System.Drawing.Point(7, 29);
            this.lbSelectFolder.Name = "lbSelectFolder";
            this.lbSelectFolder.Size = new System.Drawing.Size(69, 13);
            this.lbSelectFolder.TabIndex = 0;
            this.lbSelectFolder.Text = "Select Folder";
            // 
            // GB_App
            // 
            this.GB_App.Controls.Add(this.TB_AppType);
            this.GB_App.Controls.Add(this.BTN_BrowseApp);
            this.GB_App.Controls.Add(this.lbSelectApp);
            this.DestHelpProvider.SetHelpString(this.GB_App, "Open the scanned image with selected application");
            this.GB_App.Location = new System.Drawing.Point(12, 92);
            this.GB_App.Name = "GB_App";
            this.DestHelpProvider.SetShowHelp(this.GB_App, true);
            this.GB_App.Size = new System.Drawing.Size(360, 139);
            this.GB_App.TabIndex = 6;
            this.GB_App.TabStop = false;
            this.GB_App.Text = "Application Configuration";
            this.GB_App.Visible = false;
            // 
            // TB_AppType
            // 
            this.DestHelpProvider.SetHelpString(this.TB_AppType, "Select Adobe Reader, Adobe Acrobat Pro, or Nuance PaperPort.");
            this.TB_AppType.Location = new System.Drawing.Point(6, 45);
            this.TB_AppType.Name = "TB_AppType";
            this.TB_AppType.ReadOnly = true;
            this.DestHelpProvider.SetShowHelp(this.TB_AppType, true);
            this.TB_AppType.Size = new System.Drawing.Size(267, 20);
            this.TB_AppType.TabIndex = 4;
            this.TB_AppType.TextChanged += new System.EventHandler(this.SomethingChanged);
            // 
            // BTN_BrowseApp
            // 
            this.DestHelpProvider.SetHelpString(this.BTN_BrowseApp, "Select Adobe Reader, Adobe Acrobat Pro, or Nuance PaperPort.");
            this.BTN_BrowseApp.Location = new System.Drawing.Point(279, 43);
            this.BTN_BrowseApp.Name = "BTN_BrowseApp";
            this.DestHelpProvider.SetShowHelp(this.BTN_BrowseApp, true);
            this.BTN_BrowseApp.Size = new System.Drawing.Size(75, 23);
            this.BTN_BrowseApp.TabIndex = 2;
            this.BTN_BrowseApp.Text = "Browse";
            this.BTN_BrowseApp.UseVisualStyleBackColor = true;
            this.BTN_BrowseApp.Click += new System.EventHandler(this.BTN_BrowseApp_Click);
            // 
            // lbSelectApp
            // 
            this.lbSelectApp.AutoSize = true;
            this.DestHelpProvider.SetHelpString(this.lbSelectApp, "Select Adobe Reader, Adobe Acrobat Pro, or Nuance PaperPort.");
            this.lbSelectApp.Location = new System.Drawing.Point(7, 29);
            this.lbSelectApp.Name = "lbSelectApp";
            this.DestHelpProvider.SetShowHelp(this.lbSelectApp, true);
            this.lbSelectApp.Size = new System.Drawing.Size(92, 13);
            this.lbSelectApp.TabIndex = 1;
            this.lbSelectApp.Text = "Select Application";
            // 
            // GB_Email
            // 
            this.DestHelpProvider.SetHelpString(this.GB_Email, "No additional setup is required for email. ");
            this.GB_Email.Location = new System.Drawing.Point(12, 92);
            this.GB_Email.Name = "GB_Email";
            this.DestHelpProvider.SetShowHelp(this.GB_Email, true);
            this.GB_Email.Size = new System.Drawing.Size(360, 139);
            this.GB_Email.TabIndex = 5;
            this.GB_Email.TabStop = false;
            this.GB_Email.Text = "Email Configuration";
            this.GB_Email.Visible = false;
            // 
            // GB_ScanSet
            // 
            this.GB_ScanSet.Controls.Add(this.DD_FileType);
            this.GB_ScanSet.Controls.Add(this.lbFileType);
            this.GB_ScanSet.Controls.Add(this.DD_FileName);
            this.GB_ScanSet.Controls.Add(this.lbFileName);
            this.GB_ScanSet.Location = new System.Drawing.Point(12, 250);
            this.GB_ScanSet.Name = "GB_ScanSet";
            this.GB_ScanSet.Size = new System.Drawing.Size(360, 82);
            this.GB_ScanSet.TabIndex = 0;
            this.GB_ScanSet.TabStop = false;
            this.GB_ScanSet.Text = "Scan Settings";
            // 
            // DD_FileType
            // 
            this.DD_FileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DD_FileType.FormattingEnabled = true;
            this.DestHelpProvider.SetHelpString(this.DD_FileType, "PDF Color or PDF Monochrome.");
            this.DD_FileType.Location = new System.Drawing.Point(80, 44);
            this.DD_FileType.Name = "DD_FileType";
            this.DestHelpProvider.SetShowHelp(this.DD_FileType, true);
            this.DD_FileType.Size = new System.Drawing.Size(274, 21);
            this.DD_FileType.TabIndex = 4;
            this.DD_FileType.SelectedIndexChanged += new System.EventHandler(this.DD_FileType_SelectedIndexChanged);
            // 
            // lbFileType
            // 
            this.lbFileType.AutoSize = true;
            this.DestHelpProvider.SetHelpString(this.lbFileType, "PDF Color or PDF Monochrome.");
            this.lbFileType.Location = new System.Drawing.Point(10, 47);
            this.lbFileType.Name = "lbFileType";
            this.DestHelpProvider.SetShowHelp(this.lbFileType, true);
            this.lbFileType.Size = new System.Drawing.Size(50, 13);
            this.lbFileType.TabIndex = 2;
            this.lbFileType.Text = "File Type";
            // 
            // DD_FileName
            // 
            this.DD_FileName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DD_FileName.FormattingEnabled = true;
            this.DestHelpProvider.SetHelpString(this.DD_FileName, "Automatic Timestamp, or Enter at panel");
            this.DD_FileName.Location = new System.Drawing.Point(80, 17);
            this.DD_FileName.Name = "DD_FileName";
            this.DestHelpProvider.SetShowHelp(this.DD_FileName, true);
            this.DD_FileName.Size = new System.Drawing.Size(274, 21);
            this.DD_FileName.TabIndex = 3;
            this.DD_FileName.SelectedIndexChanged += new System.EventHandler(this.DD_FileName_SelectedIndexChanged);
            // 
            // lbFileName
            // 
            this.lbFileName.AutoSize = true;
            this.DestHelpProvider.SetHelpString(this.lbFileName, "Automatic Timestamp, or Enter at panel");
            this.lbFileName.Location = new System.Drawing.Point(10, 20);
            this.lbFileName.Name = "lbFileName";
            this.DestHelpProvider.SetShowHelp(this.lbFileName, true);
            this.lbFileName.Size = new System.Drawing.Size(54, 13);
            this.lbFileName.TabIndex = 0;
            this.lbFileName.Text = "File Name";
            // 
            // BTN_Save
            // 
            this.BTN_Save.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DestHelpProvider.SetHelpString(this.BTN_Save, "Saving changes and close. ");
            this.BTN_Save.Location = new System.Drawing.Point(198, 337);
            this.BTN_Save.Name = "BTN_Save";
            this.DestHelpProvider.SetShowHelp(this.BTN_Save, true);
            this.BTN_Save.Size = new System.Drawing.Size(81, 40);
            this.BTN_Save.TabIndex = 6;
            this.BTN_Save.Text = "Save";
            this.BTN_Save.UseVisualStyleBackColor = true;
            this.BTN_Save.Click += new System.EventHandler(this.BTN_Save_Click);
            // 
            // BTN_Cancel
            // 
            this.BTN_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BTN_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DestHelpProvider.SetHelpString(this.BTN_Cancel, "Cancel without saving changes.");
            this.BTN_Cancel.Location = new System.Drawing.Point(285, 338);
            this.BTN_Cancel.Name = "BTN_Cancel";
            this.DestHelpProvider.SetShowHelp(this.BTN_Cancel, true);
            this.BTN_Cancel.Size = new System.Drawing.Size(81, 40);
            this.BTN_Cancel.TabIndex = 7;
            this.BTN_Cancel.Text = "Cancel";
            this.BTN_Cancel.UseVisualStyleBackColor = true;
            // 
            // DestinationDlg
            // 
            this.AcceptButton = this.BTN_Save;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BTN_Cancel;
            this.ClientSize = new System.Drawing.Size(384, 390);
            this.Controls.Add(this.BTN_Cancel);
            this.Controls.Add(this.BTN_Save);
            this.Controls.Add(this.GB_ScanSet);
            this.Controls.Add(this.DD_Type);
            this.Controls.Add(this.lbType);
            this.Controls.Add(this.TB_DestName);
            this.Controls.Add(this.lbDestName);
            this.Controls.Add(this.GB_Folder);
            this.Controls.Add(this.GB_Email);
            this.Controls.Add(this.GB_App);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DestinationDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Scan Destination";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DestinationDlg_FormClosing);
            this.Load += new System.EventHandler(this.DestinationDlg_Load);
            this.GB_Folder.ResumeLayout(false);
            this.GB_Folder.PerformLayout();
            this.GB_App.ResumeLayout(false);
            this.GB_App.PerformLayout();
            this.GB_ScanSet.ResumeLayout(false);
            this.GB_ScanSet.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbDestName;
        private System.Windows.Forms.TextBox TB_DestName;
        private System.Windows.Forms.Label lbType;
        private System.Windows.Forms.ComboBox DD_Type;
        private System.Windows.Forms.GroupBox GB_Folder;
        private System.Windows.Forms.GroupBox GB_ScanSet;
        private System.Windows.Forms.RadioButton RB_BrowseFolder;
        private System.Windows.Forms.RadioButton RB_OneTouch;
        private System.Windows.Forms.Button BTN_Browse;
        private System.Windows.Forms.TextBox TB_FolderPath;
        private System.Windows.Forms.Label lbSelectFolder;
        private System.Windows.Forms.ComboBox DD_FileName;
        private System.Windows.Forms.Label lbFileName;
        private System.Windows.Forms.GroupBox GB_Email;
        private System.Windows.Forms.GroupBox GB_App;
        private System.Windows.Forms.Button BTN_BrowseApp;
        private System.Windows.Forms.Label lbSelectApp;
        private System.Windows.Forms.Button BTN_Save;
        private System.Windows.Forms.ComboBox DD_FileType;
        private System.Windows.Forms.Label lbFileType;
        private System.Windows.Forms.TextBox TB_AppType;
        private System.Windows.Forms.HelpProvider DestHelpProvider;
        private System.Windows.Forms.Button BTN_Cancel;
    }
}
