/*
 * Drives DestinationDlg through its controls, looked up by name, as a user would. Each test shows
 * the dialog modelessly, sets fields, and clicks Save or closes it while Answer supplies the reply
 * to any prompt. The test then checks what Answer returned, whether the dialog was disposed, and
 * which workflow files exist. The assertions assume the workflow folder is empty when each test
 * starts.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PinPointScan;
using Xunit;

namespace PinPointScan.Tests
{
    public class DestinationDlgTests : AppDataTest
    {
        /// <summary>
        /// Clicks the dialog's own save button, so the test goes through the same handler as a
        /// user.
        /// </summary>
        private static void Save(DestinationDlg dlg)
        {
            Find<Button>(dlg, "BTN_Save").PerformClick();
        }

        /// <summary>
        /// typeIndex is DD_Type's position: 0 Folder, 1 Email, 2 Application.
        /// </summary>
        [Theory]
        [InlineData(0, Workflow.TYPE_FOLDER)]
        [InlineData(1, Workflow.TYPE_EMAIL)]
        [InlineData(2, Workflow.TYPE_APP)]
        public void AddsADestinationOfEachType(int typeIndex, string type)
        {
            string folder = TempFolder();
            using (DestinationDlg dlg = new DestinationDlg())
            {
                // Show rather than ShowDialog, so the test keeps running while the form is open.
                dlg.Show();
                // These are the defaults of a new dialog: the first type, the Desktop folder and
                // DD_FileType at index 1.
                Assert.Equal(0, Find<ComboBox>(dlg, "DD_Type").SelectedIndex);
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), Find<TextBox>(dlg, "TB_FolderPath").Text);
                Assert.Equal(1, Find<ComboBox>(dlg, "DD_FileType").SelectedIndex);

                Find<TextBox>(dlg, "TB_DestName").Text = "Scan " + type;
                Find<ComboBox>(dlg, "DD_Type").SelectedIndex = typeIndex;
                // Both path fields are filled for every type, and the stored workflow must keep
                // only the one that belongs to that type.
                Find<TextBox>(dlg, "TB_FolderPath").Text = folder;
                Find<TextBox>(dlg, "TB_AppType").Text = "/usr/bin/viewer";
                Find<RadioButton>(dlg, "RB_BrowseFolder").Checked = true;
                Find<ComboBox>(dlg, "DD_FileName").SelectedIndex = 1;
                // A valid save gives 0 from Answer and disposes the dialog.
                Assert.Equal(0, Answer(DialogResult.OK, () => Save(dlg)));
                Assert.True(dlg.IsDisposed);
            }

            Workflow wkf = Workflow.loadWorkflow("Scan " + type);
            Assert.Equal(type, wkf.getType());
            // For Email (1), neither path was written, so both getters return the empty string for
            // the missing field.
            Assert.Equal(typeIndex == 0 ? folder : "", wkf.getDestPath());
            Assert.Equal(typeIndex == 2 ? "/usr/bin/viewer" : "", wkf.getAppPath());
            // RB_BrowseFolder gives BrowseFolders and DD_FileName index 1 gives PromptFileName,
            // while the untouched DD_FileType index 1 leaves Color false.
            Assert.True(wkf.getBrowseFolders());
            Assert.True(wkf.getPromptFileName());
            Assert.False(wkf.getColor());
        }

        /// <summary>
        /// The rows are an empty name, a name containing '|', a Folder type with no folder path,
        /// and an Application type with no folder path.
        /// </summary>
        [Theory]
        [InlineData("", 0, "folder")]
        [InlineData("Scan|Mono", 0, "folder")]
        [InlineData("Scan", 0, "")]
        [InlineData("Scan", 2, "")]
        public void RefusesToSaveWhatFailsItsChecks(string name, int typeIndex, string folderPath)
        {
            using (DestinationDlg dlg = new DestinationDlg())
            {
                dlg.Show();
                Find<TextBox>(dlg, "TB_DestName").Text = name;
                Find<ComboBox>(dlg, "DD_Type").SelectedIndex = typeIndex;
                // A non-empty folderPath only means "use a real temp folder"; the text "folder"
                // itself is never typed.
                Find<TextBox>(dlg, "TB_FolderPath").Text = folderPath == "" ? "" : TempFolder();
                // A refused save gives 1 from Answer and leaves the dialog open.
                Assert.Equal(1, Answer(DialogResult.OK, () => Save(dlg)));
                Assert.False(dlg.IsDisposed);
            }
            Assert.Empty(WorkflowNames());
        }

        [Fact]
        public void CreatesAMissingFolderOnlyAfterOK()
        {
            // Scans does not exist yet under the fresh temp folder.
            string folder = Path.Combine(TempFolder(), "Scans");
            using (DestinationDlg dlg = new DestinationDlg())
            {
                dlg.Show();
                Find<TextBox>(dlg, "TB_DestName").Text = "Scan";
                Find<TextBox>(dlg, "TB_FolderPath").Text = folder;
                // Answering Cancel gives 2 from Answer, and neither the folder nor a workflow is
                // created.
                Assert.Equal(2, Answer(DialogResult.Cancel, () => Save(dlg)));
                Assert.False(Directory.Exists(folder));
                Assert.Empty(WorkflowNames());

                // Answering OK on the same open dialog gives 1, creates the folder and saves it as
                // DestPath.
                Assert.Equal(1, Answer(DialogResult.OK, () => Save(dlg)));
                Assert.True(Directory.Exists(folder));
                Assert.Equal(folder, Workflow.loadWorkflow("Scan").getDestPath());
            }
        }

        [Fact]
        public void EditingLoadsTheStoredWorkflowAndRenamingLeavesNoneUnderTheOldName()
        {
            // The workflow is written through Workflow directly, so loading is tested apart from
            // the dialog's save.
            Workflow stored = new Workflow();
            stored.setName("Old");
            stored.setType(Workflow.TYPE_APP);
            stored.setAppPath("/opt/viewer");
            stored.setBrowseFolders(true);
            stored.setPromptFileName(true);
            stored.setColor(true);
            stored.createXML();

            using (DestinationDlg dlg = new DestinationDlg("Old"))
            {
                dlg.Show();
                Assert.Equal("Old", Find<TextBox>(dlg, "TB_DestName").Text);
                // Application maps to index 2, Color true to DD_FileType index 0, and
                // PromptFileName to DD_FileName index 1.
                Assert.Equal(2, Find<ComboBox>(dlg, "DD_Type").SelectedIndex);
                Assert.Equal("/opt/viewer", Find<TextBox>(dlg, "TB_AppType").Text);
                Assert.True(Find<RadioButton>(dlg, "RB_BrowseFolder").Checked);
                Assert.Equal(1, Find<ComboBox>(dlg, "DD_FileName").SelectedIndex);
                Assert.Equal(0, Find<ComboBox>(dlg, "DD_FileType").SelectedIndex);

                Find<TextBox>(dlg, "TB_DestName").Text = "New";
                Assert.Equal(0, Answer(DialogResult.OK, () => Save(dlg)));
            }
            // Saving under the new name leaves no file named Old.
            Assert.Equal(new[] { "New" }, WorkflowNames());
            Assert.Equal("/opt/viewer", Workflow.loadWorkflow("New").getAppPath());
            // Color, which the rename did not touch, carries over to New.
            Assert.True(Workflow.loadWorkflow("New").getColor());
        }

        [Fact]
        public void ClosingAsksToSaveOnlyAfterAChange()
        {
            // This dialog is not in a using block, because Close on a modelessly shown form
            // disposes it.
            DestinationDlg unchanged = new DestinationDlg();
            unchanged.Show();
            // With nothing changed, closing asks nothing and Answer gives 0.
            Assert.Equal(0, Answer(DialogResult.Cancel, unchanged.Close));
            Assert.True(unchanged.IsDisposed);

            using (DestinationDlg dlg = new DestinationDlg())
            {
                dlg.Show();
                Find<TextBox>(dlg, "TB_DestName").Text = "Scan";
                Find<TextBox>(dlg, "TB_FolderPath").Text = TempFolder();
                // After a change, Cancel keeps the dialog open, and Yes then saves it and closes.
                Assert.Equal(1, Answer(DialogResult.Cancel, dlg.Close));
                Assert.False(dlg.IsDisposed);
                Assert.Equal(1, Answer(DialogResult.Yes, dlg.Close));
                Assert.True(dlg.IsDisposed);
            }
            Assert.Equal(new[] { "Scan" }, WorkflowNames());

            using (DestinationDlg dlg = new DestinationDlg("Scan"))
            {
                dlg.Show();
                Find<TextBox>(dlg, "TB_DestName").Text = "Other";
                // Answering No closes without saving, so the rename to Other is dropped.
                Assert.Equal(1, Answer(DialogResult.No, dlg.Close));
                Assert.True(dlg.IsDisposed);
            }
            Assert.Equal(new[] { "Scan" }, WorkflowNames());
        }
    }
}
