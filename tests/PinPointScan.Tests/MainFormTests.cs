/*
 * The tests drive the main form as a user would, using the Windows Forms helpers from AppDataTest.
 * A workflow saved beforehand with Workflow.createXML must appear in the destination list. The Add
 * New and Edit dialogs, filled in by handlers passed to OnEachOpenedForm, must then change that
 * list. The AppDataTest constructor empties the workflow folder before each test, so only the
 * names stored here are listed.
 */
using System.Linq;
using System.Windows.Forms;
using PinPointScan;
using Xunit;

namespace PinPointScan.Tests
{
    public class MainFormTests : AppDataTest
    {
        /// <summary>
        /// Writes the XML for an email-type workflow under the given name, which the main form then
        /// lists under that name.
        /// </summary>
        private static void StoreWorkflow(string name)
        {
            Workflow wkf = new Workflow();
            wkf.setName(name);
            wkf.setType(Workflow.TYPE_EMAIL);
            wkf.createXML();
        }

        [Fact]
        public void TheProgramStartsWithTheDestinationListAndItsButtons()
        {
            StoreWorkflow("Alpha");
            string[] texts = null;
            // Invoking the entry point runs the program as it would start normally, and its main
            // form opens inside that call. The handler closes the form after reading it so that
            // Invoke can return.
            OnEachOpenedForm(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, null), form =>
            {
                // Control captions come first and list entries after them, and the "&" in the
                // expected captions is the mnemonic marker.
                texts = new[] { "lbDestinations", "BTN_AddNew", "BTN_Edit" }.Select(name => Find<Control>(form, name).Text)
                    .Concat(Find<ListBox>(form, "LB_Destinations").Items.Cast<string>()).ToArray();
                form.Close();
            });
            Assert.Equal(new[] { "Destinations", "&Add New", "&Edit", "Alpha" }, texts);
        }

        [Fact]
        public void AddNewAndEditOpenTheDialogAndTheListFollows()
        {
            StoreWorkflow("Alpha");
            string editedName = null;
            using (MainForm main = new MainForm())
            {
                main.Show();
                ListBox list = Find<ListBox>(main, "LB_Destinations");

                OnEachOpenedForm(Find<Button>(main, "BTN_AddNew").PerformClick, dlg =>
                {
                    Find<TextBox>(dlg, "TB_DestName").Text = "Beta";
                    Find<ComboBox>(dlg, "DD_Type").SelectedIndex = 1;
                    // Saving closes the dialog, and the new name is then expected after the
                    // existing one, giving Alpha and then Beta.
                    Find<Button>(dlg, "BTN_Save").PerformClick();
                });
                Assert.Equal(new[] { "Alpha", "Beta" }, list.Items.Cast<string>());

                list.SelectedItem = "Beta";
                // Edit works on the selected entry, which is why Beta is selected first. The name
                // box is read before it is overwritten, to check that the dialog opens prefilled
                // with that entry's name.
                OnEachOpenedForm(Find<Button>(main, "BTN_Edit").PerformClick, dlg =>
                {
                    editedName = Find<TextBox>(dlg, "TB_DestName").Text;
                    Find<TextBox>(dlg, "TB_DestName").Text = "Gamma";
                    Find<Button>(dlg, "BTN_Save").PerformClick();
                });
                Assert.Equal("Beta", editedName);
                // The renamed workflow replaces Beta in the same position instead of being added
                // as a third entry.
                Assert.Equal(new[] { "Alpha", "Gamma" }, list.Items.Cast<string>());
            }
        }
    }
}
