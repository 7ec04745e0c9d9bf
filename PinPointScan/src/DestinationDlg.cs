/*
 * Lets the user add a new scan destination or edit an existing one, then checks the form and
 * writes it out as a Workflow. The constructor localises the labels and fills the three
 * drop-downs, and their item order fixes the index meanings used later: type 0 is folder, 1 email
 * and 2 application; file name 0 is timestamp and 1 entered at panel; file type 0 is colour PDF
 * and 1 mono PDF. Load either fills in defaults or copies a loaded Workflow into the controls, and
 * control events then raise the m_changed flag. The Save button and the closing prompt both go
 * through SaveDestination, which rejects bad input with a message and returns false so the dialog
 * stays open.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.IO;

namespace PinPointScan
{
    public partial class DestinationDlg : Form
    {
        // name of the edited destination, null when adding a new one
        private string m_name;
        /// <summary>
        /// Set by the control change handlers and cleared at the end of Load and after a successful
        /// save; while it is true, closing the dialog asks whether to save.
        /// </summary>
        private bool m_changed;
        /// <summary>
        /// Looks up UI and message text by key from the LanguageStrings resources of the assembly
        /// that holds MainForm.
        /// </summary>
        private ResourceManager LocRM;

        enum DestinationType { Folder, Email, Application };

        /// <summary>
        /// name is the destination to edit, or null to add one; Load branches on it, and
        /// SaveDestination deletes the workflow of that name before writing the new one.
        /// </summary>
        public DestinationDlg(string name)
        {
            m_name = name;
            m_changed = false;
            InitializeComponent();

            LocRM = new System.Resources.ResourceManager
                ("PinPointScan.Properties.LanguageStrings", typeof(MainForm).Assembly);
            // Must run after InitializeComponent, because it sets text on the designer-created
            // controls and adds the drop-down items that Load then selects by index.
            LocalizeStrings();
        }

        public DestinationDlg() : this(null) {}

        private void LocalizeStrings()
        {
            this.Text = LocRM.GetString("strScanDest");
            lbDestName.Text = LocRM.GetString("strDestName");
            lbType.Text = LocRM.GetString("strType");
            GB_Folder.Text = LocRM.GetString("strFolderConfig");
            GB_Email.Text = LocRM.GetString("strEmailConfig");
            GB_App.Text = LocRM.GetString("strAppConfig");
            GB_ScanSet.Text = LocRM.GetString("strScanSet");
            lbSelectFolder.Text = LocRM.GetString("strSelectFolder");
            BTN_Browse.Text = LocRM.GetString("strBrowse");
            RB_OneTouch.Text = LocRM.GetString("strOneTouch");
            RB_BrowseFolder.Text = LocRM.GetString("strSubFolders");
            lbSelectApp.Text = LocRM.GetString("strSelectApp");
            BTN_BrowseApp.Text = LocRM.GetString("strBrowse");
            lbFileName.Text = LocRM.GetString("strFileName");
            lbFileType.Text = LocRM.GetString("strFileType");
            // The order of these Items.Add calls defines the index meanings that Load,
            // SaveDestination and DD_Type_SelectedIndexChanged rely on; reordering them swaps the
            // stored settings.
            DD_Type.Items.Add(LocRM.GetString("strFolder"));
            DD_Type.Items.Add(LocRM.GetString("strMail"));
            DD_Type.Items.Add(LocRM.GetString("strApplication"));
            DD_FileName.Items.Add(LocRM.GetString("strAutoTime"));
            DD_FileName.Items.Add(LocRM.GetString("strEnterPanel"));
            DD_FileType.Items.Add(LocRM.GetString("strPDFColor"));
            DD_FileType.Items.Add(LocRM.GetString("strPDFMono"));
            BTN_Save.Text = LocRM.GetString("strSave");
            BTN_Cancel.Text = LocRM.GetString("strCancel");
        }

        private void DestinationDlg_Load(object sender, EventArgs e)
        {
            if (m_name == null) // add new destination
            {
                // Selecting index 0 raises DD_Type_SelectedIndexChanged, which shows the folder
                // group and hides the other two.
                DD_Type.SelectedIndex = (int) DestinationType.Folder;
                TB_FolderPath.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                RB_BrowseFolder.Checked = false;
                DD_FileName.SelectedIndex = 0;
                DD_FileType.SelectedIndex = 1; // By default PDF mono is selected            

            }
            else // edit old workkflow
            {
                TB_DestName.Text = m_name;
                // Only the fields for the stored type are copied; for an email destination the
                // folder and application boxes stay empty.
                Workflow wkf = Workflow.loadWorkflow(m_name);
                if (wkf.getType().Equals(Workflow.TYPE_FOLDER))
                {
                    DD_Type.SelectedIndex = (int) DestinationType.Folder;
                    TB_FolderPath.Text = wkf.getDestPath();
                }
                else if (wkf.getType().Equals(Workflow.TYPE_EMAIL))
                {
                    DD_Type.SelectedIndex = (int) DestinationType.Email;
                }
                else if (wkf.getType().Equals(Workflow.TYPE_APP))
                {
                    DD_Type.SelectedIndex = (int) DestinationType.Application;
                    TB_AppType.Text = wkf.getAppPath();
                }

                RB_BrowseFolder.Checked = wkf.getBrowseFolders();
                // Reverse of the mapping in SaveDestination: a prompted file name selects index 1,
                // and colour selects index 0, so a mono workflow shows file type index 1.
                DD_FileName.SelectedIndex = wkf.getPromptFileName() ? 1 : 0;
                DD_FileType.SelectedIndex = wkf.getColor() ? 0 : 1;
            }
            // Setting Text, Checked and SelectedIndex above fires SomethingChanged and the other
            // change handlers, so the flag is cleared here; otherwise just opening and closing the
            // dialog would ask to save.
            m_changed = false;
            //Get first field focus when it opens
            this.ActiveControl = this.TB_DestName;
        }

        private void DD_Type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The three group boxes share one location, so exactly one is visible for indexes 0 to
            // 2, and none for index -1.
            GB_Folder.Visible = (DD_Type.SelectedIndex == (int) DestinationType.Folder);
            GB_Email.Visible = (DD_Type.SelectedIndex == (int) DestinationType.Email);
            GB_App.Visible = (DD_Type.SelectedIndex == (int) DestinationType.Application);
        }

        /// <summary>
        /// Shared handler for the name and path text boxes and both radio buttons; any edit counts
        /// as a change, even one that restores the old value.
        /// </summary>
        private void SomethingChanged(object sender, EventArgs e)
        {
            m_changed = true;
        }

        private void DD_FileName_SelectedIndexChanged
            (object sender, EventArgs e)
        {
            m_changed = true;
        }

        private void DD_FileType_SelectedIndexChanged
            (object sender, EventArgs e)
        {
            m_changed = true;
        }

        private void BTN_Save_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing; a successful save has already cleared m_changed, so no
            // second save prompt appears.
            if (SaveDestination())
            {
                Close();
            }
        }

        /// <summary>
        /// Checks run in order: first the name, then the fields for the chosen type. The first
        /// failure shows a message and returns false before anything is written, and only when all
        /// checks pass is the old workflow deleted and the new one written.
        /// </summary>
        private bool SaveDestination()
        {            
            Workflow wkf;

            if (TB_DestName.Text.Length == 0)
            {
                MessageBox.Show(LocRM.GetString("errInvalidName"), LocRM.GetString("errEmptyName"), MessageBoxButtons.OK);
                return false;
            }

            // Names containing any of these characters are refused; for example "Scan/Mono" is
            // found at index 4 and rejected.
            char[] invalidName = { '\\', '/', ':', '%', '*', '?', '\"', '<', '>', '|' };
            int index;
            index = TB_DestName.Text.IndexOfAny(invalidName);
            if (index != -1)
            {
                MessageBox.Show(LocRM.GetString("errInvalidWkfName") + "\\/:%*?\"<>|", LocRM.GetString("errInvalidChr"), MessageBoxButtons.OK);
                return false;
            }

            // A fresh Workflow is built from the controls rather than changing the loaded one, so
            // every stored setting comes from the form.
            wkf = new Workflow();
            wkf.setName(TB_DestName.Text);
            wkf.setBrowseFolders(RB_BrowseFolder.Checked);
            wkf.setPromptFileName(DD_FileName.SelectedIndex == 1);
            wkf.setColor(DD_FileType.SelectedIndex == 0);

            if (DD_Type.SelectedIndex == (int) DestinationType.Folder)
            {
                if (TB_FolderPath.Text.Length == 0)
                {
                    MessageBox.Show(LocRM.GetString("errEmptyFolderPath"), LocRM.GetString("errEmptyFolder"), MessageBoxButtons.OK);
                    return false;
                }

                // A missing folder is created only after the user confirms; a refusal or a failed
                // creation keeps the dialog open.
                if (!Directory.Exists(TB_FolderPath.Text))
                {
                    if (MessageBox.Show(LocRM.GetString("cnfCreateFolder"), LocRM.GetString("errFolderNotExist"), MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        try
                        {
                            Directory.CreateDirectory(TB_FolderPath.Text);
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message, LocRM.GetString("errCreateFolderFail"), MessageBoxButtons.OK);
                            return false;
                        }
                    }
                    else
                    {
                        MessageBox.Show(LocRM.GetString("errInvalidFolderPath"), LocRM.GetString("errFolderNotExist"), MessageBoxButtons.OK);
                        return false;
                    }
                }

                wkf.setType(Workflow.TYPE_FOLDER);
                wkf.setDestPath(TB_FolderPath.Text);

                // The desktop flag is set only on an exact, case-sensitive string match with the
                // current user's desktop path, so the default path from Load sets it but a variant
                // such as one with a trailing backslash does not.
                if (Environment.GetFolderPath(Environment.SpecialFolder.Desktop).Equals(TB_FolderPath.Text))
                {
                    wkf.setDesktop(true);
                }
                else
                {
                    wkf.setDesktop(false);
                }
            }
            else if (DD_Type.SelectedIndex == (int) DestinationType.Email)
            {
                wkf.setType(Workflow.TYPE_EMAIL);
                // Email needs no extra fields, so only the flags are cleared.
                wkf.setDesktop(false);
                wkf.setPaperport(false);
            }
            else if (DD_Type.SelectedIndex == (int) DestinationType.Application)
            {
                // TB_AppType is read-only, so this path can only come from BTN_BrowseApp_Click or
                // from a loaded workflow.
                if (TB_AppType.Text.Length == 0)
                {
                    MessageBox.Show(LocRM.GetString("errInvalidApp"), LocRM.GetString("errEmptyApp"), MessageBoxButtons.OK);
                    return false;
                }

                wkf.setType(Workflow.TYPE_APP);
                wkf.setAppPath(TB_AppType.Text);
                wkf.setDesktop(false);

                // Marks the workflow as PaperPort only when the chosen file is exactly the path
                // built by PaperPortUtil.GetPPTpath; when PaperPort is absent that path is empty
                // and cannot match, because the text box is known to be non-empty here.
                if (PaperPortUtil.GetPPTpath().Equals(TB_AppType.Text))
                {
                    wkf.setPaperport(true);
                }
                else
                {
                    wkf.setPaperport(false);
                }
            }

            try
            {
                // save xml file
                wkf.createXML();
                if (m_name != null && !m_name.Equals(TB_DestName.Text, StringComparison.OrdinalIgnoreCase)) {
                    // When editing, the workflow under the old name is removed once the new one is
                    // written, so renaming a destination leaves no entry under the old name and a
                    // failed write loses nothing. Workflow file names ignore case, as on Windows.
                    Workflow.DeleteWorkflow(m_name);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LocRM.GetString("errSaveFail"), MessageBoxButtons.OK);
                return false;
            }
            // Cleared so that the FormClosing triggered by Close does not prompt again.
            m_changed = false;
            return true;
        }

        private void DestinationDlg_FormClosing
            (object sender, FormClosingEventArgs e)
        {
            if (m_changed)
            {
                // Cancel keeps the dialog open, No closes it and drops the edits, and Yes saves
                // first, keeping the dialog open if the save fails its checks or the write.
                DialogResult dr = MessageBox.Show(LocRM.GetString("cnfMsgSaveChanges"), LocRM.GetString("cnfSave"), MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                if (dr == DialogResult.Yes)
                {
                    if (!SaveDestination())
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        private void BTN_Browse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderDlg = new FolderBrowserDialog())
            {
                folderDlg.Description = LocRM.GetString("strSelectDestination");
                // Starts the browser at the current path; the text box is updated only on OK, which
                // in turn raises SomethingChanged.
                folderDlg.SelectedPath = TB_FolderPath.Text;
                folderDlg.ShowNewFolderButton = true;
                if (folderDlg.ShowDialog() == DialogResult.OK)
                {
                    TB_FolderPath.Text = folderDlg.SelectedPath;
                }
            }
        }

        private void BTN_BrowseApp_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog appDlg = new OpenFileDialog())
            {
                // The chosen file's full path goes into the read-only text box; no filter is set,
                // so any file can be picked.
                if (appDlg.ShowDialog() == DialogResult.OK)
                {
                    TB_AppType.Text = appDlg.FileName;
                }
            }
        }
    }
}
