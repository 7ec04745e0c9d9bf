/*
 * Checks FileUtil, PasswordEncryptor and PaperPortUtil against real files and the registry, using
 * the log and workflow folders of MainForm.
 */
using System.IO;
using System.Xml;
using Microsoft.Win32;
using PinPointScan;
using Xunit;

namespace PinPointScan.Tests
{
    public class HelperTests : AppDataTest
    {
        [Fact]
        public void MoveFileToReplacesTheDestinationAndFailsOnAMissingSource()
        {
            string folder = TempFolder();
            string src = Path.Combine(folder, "scan.pdf"), dest = Path.Combine(folder, "moved.pdf");
            File.WriteAllText(src, "new");
            File.WriteAllText(dest, "old");
            // MoveFileTo overwrites an existing destination, and once the source is gone it
            // returns false instead of throwing.
            Assert.True(FileUtil.MoveFileTo(src, dest));
            Assert.False(File.Exists(src));
            Assert.Equal("new", File.ReadAllText(dest));
            Assert.False(FileUtil.MoveFileTo(src, dest));
        }

        [Fact]
        public void WriteLogWritesThePathIntoTheLogFolder()
        {
            // The log file holds exactly the given path text.
            FileUtil.WriteLog("last.log", "/scans/a.pdf");
            Assert.Equal("/scans/a.pdf", File.ReadAllText(Path.Combine(MainForm.LOG_FOLDER, "last.log")));
        }

        [Fact]
        public void PasswordEncryptorRoundTripsThroughHex()
        {
            string hex = PasswordEncryptor.EncryptToHexString("1234");
            // The output is one or more pairs of lowercase hex digits.
            Assert.Matches("^([0-9a-f]{2})+$", hex);
            Assert.NotEqual("1234", hex);
            Assert.Equal("1234", PasswordEncryptor.DecryptFromHexString(hex));
            // null decrypts to null and the empty string to the empty string.
            Assert.Null(PasswordEncryptor.DecryptFromHexString(null));
            Assert.Equal("", PasswordEncryptor.DecryptFromHexString(""));
        }

        [Fact]
        public void PaperPortIsMissingWithoutItsRegistryKey()
        {
            // Without the key, the path is empty and no workflow file is written.
            Assert.Equal("", PaperPortUtil.GetPPTpath());
            Assert.False(PaperPortUtil.IsPaperPortInstall());
            Assert.False(PaperPortUtil.CreatePPTWkf("PaperPort"));
            Assert.Empty(WorkflowNames());
        }

        [Fact]
        public void PaperPortFromTheRegistryGivesAnApplicationWorkflow()
        {
            // The key is written under HKEY_LOCAL_MACHINE, which needs the right to write there.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\ScanSoft\PaperPort"))
            {
                key.SetValue("InstallPath", "/opt/paperport");
            }
            try
            {
                // The program path is InstallPath combined with PaprPort.exe.
                Assert.Equal(Path.Combine("/opt/paperport", "PaprPort.exe"), PaperPortUtil.GetPPTpath());
                Assert.True(PaperPortUtil.CreatePPTWkf("PaperPort"));
                Workflow wkf = Workflow.loadWorkflow("PaperPort");
                Assert.Equal(Workflow.TYPE_APP, wkf.getType());
                Assert.Equal(PaperPortUtil.GetPPTpath(), wkf.getAppPath());
                // Workflow has no getter for Paperport, so the flag is read from the XML, where it
                // is written as "true".
                XmlDocument doc = new XmlDocument();
                doc.Load(Path.Combine(MainForm.WKF_FOLDER, "PaperPort.xml"));
                Assert.Equal("true", doc.SelectSingleNode("/Workflow/Paperport").InnerText);
            }
            finally
            {
                // Runs even when an assertion fails, and removes the whole ScanSoft key, not just
                // PaperPort.
                Registry.LocalMachine.DeleteSubKeyTree(@"Software\ScanSoft");
            }
        }
    }
}
