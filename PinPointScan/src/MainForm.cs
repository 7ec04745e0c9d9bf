/*
 * The main window: lists the saved scan destinations, one per workflow file, and opens
 * DestinationDlg to add a new one or edit the selected one. It also names the program's folders
 * under the user's application data, which are created when the program starts.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PinPointScan.Properties;

namespace PinPointScan
{
    public partial class MainForm : Form
    {
        // where FileUtil.WriteLog writes
        public static readonly string LOG_FOLDER = CreateAppFolder("Log");
        // one workflow file per destination
        public static readonly string WKF_FOLDER = CreateAppFolder("Workflow");

        public MainForm()
        {
            InitializeComponent();
            lbDestinations.Text = LanguageStrings.strDestinations;
            BTN_AddNew.Text = LanguageStrings.strAddNew;
            BTN_Edit.Text = LanguageStrings.strEdit;
            LoadDestinations();
        }

        private static string CreateAppFolder(string name)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PinPointScan", name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        private void LoadDestinations()
        {
            LB_Destinations.Items.Clear();
            foreach (string file in Directory.GetFiles(WKF_FOLDER, "*.xml"))
            {
                LB_Destinations.Items.Add(Path.GetFileNameWithoutExtension(file));
            }
        }

        private void ShowDestination(DestinationDlg dlg)
        {
            using (dlg)
            {
                dlg.ShowDialog(this);
            }
            LoadDestinations();
        }

        private void BTN_AddNew_Click(object sender, EventArgs e)
        {
            ShowDestination(new DestinationDlg());
        }

        private void BTN_Edit_Click(object sender, EventArgs e)
        {
            if (LB_Destinations.SelectedItem != null)
            {
                ShowDestination(new DestinationDlg((string)LB_Destinations.SelectedItem));
            }
        }
    }
}
