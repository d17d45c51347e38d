/*
 * Drives frmMain's activation, deactivation, log and help handlers through reflection against one
 * registered 30-day trial product, "Demo", and checks the messages shown, the files written and
 * the programs started. The product is registered before the form starts, so the form lists it on
 * load. Serial parses as prefix ABC, product ID 1234, copy letter N, licence password PWD12 and
 * licence ID 42, and the activation server here refuses every request, so each full activation
 * ends in a logged refusal.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using ProductLicensingLibrary;
using Xunit;

namespace eBridgeActivation.Tests
{
    public class ActivationTests : TestHost
    {
        private const string Serial = "ABC1234N01-PWD12-42";
        private readonly string licensePath;
        private readonly frmMain form;

        public ActivationTests()
        {
            licensePath = Register("Demo", "ABC", "pw", 30);
            form = Start();
        }

        /// <summary>
        /// Fills every field activation checks, with matching email and confirmation, so a test can
        /// then break one field at a time.
        /// </summary>
        private void FillSiteDetails(string serial)
        {
            Get<TextBox>(form, "txtRkSerialNumber").Text = serial;
            Get<TextBox>(form, "txtSdCompany").Text = "Example Ltd";
            Get<TextBox>(form, "txtSdPhone").Text = "+441234";
            Get<TextBox>(form, "txtSdEmail").Text = "it@example.com";
            Get<TextBox>(form, "txtSdConfirmEmail").Text = "it@example.com";
            Get<NumericUpDown>(form, "numNoOfMfps").Value = 2;
            Get<NumericUpDown>(form, "numNoOfComputers").Value = 3;
        }

        /// <summary>A program on PATH, or named by variable, that records its arguments.</summary>
        private string RecordingProgram(string name, string variable)
        {
            // Writes a shell script in Dir/bin that saves its arguments to <name>.args and makes
            // it executable. It then either puts bin ahead of PATH or points the variable at the
            // script; the change stays in this process's environment.
            string bin = Dir.Replace('\\', '/') + "bin/";
            Directory.CreateDirectory(bin);
            File.WriteAllText(bin + name, "#!/bin/sh\necho \"$@\" > " + bin + name + ".args\n");
            Process.Start(new ProcessStartInfo("chmod", "+x " + bin + name) { UseShellExecute = false }).WaitForExit();
            Environment.SetEnvironmentVariable(variable, variable == "PATH" ? bin + ":" + Environment.GetEnvironmentVariable("PATH") : bin + name);
            return bin + name + ".args";
        }

        private static string WaitForFile(string path)
        {
            // Polls every 100 ms for up to about ten seconds, since the launched program runs
            // separately; if the file never appears ReadAllText throws and fails the test. Trim
            // drops echo's newline.
            for (int i = 0; i < 100 && !File.Exists(path); i++)
            {
                Thread.Sleep(100);
            }
            return File.ReadAllText(path).Trim();
        }

        [Fact]
        public void ActivateOnlineChecksTheFormThenLogsTheServerRefusal()
        {
            // With nothing typed, the form reports missing fields before it looks at the serial.
            Click(form, "tsbActivateOnline_Click");
            Assert.Equal("Complete all fields", Text(form, "lblMsg"));

            FillSiteDetails(Serial);
            // The confirmation differs from the email only by case and is still refused, so the
            // two must match exactly.
            Get<TextBox>(form, "txtSdConfirmEmail").Text = "IT@example.com";
            Click(form, "tsbActivateOnline_Click");
            Assert.Equal("Complete all fields", Text(form, "lblMsg"));

            // All fields are complete but the prefix is XYZ instead of ABC, so the serial check
            // runs after the field check.
            FillSiteDetails("XYZ1234N01-PWD12-42");
            Click(form, "tsbActivateOnline_Click");
            Assert.Equal("Invalid Serial Number", Text(form, "lblMsg"));

            // A valid request reaches the server and is refused; the reason is logged under the
            // product name and the listed trial stays unchanged.
            FillSiteDetails(Serial);
            Click(form, "tsbActivateOnline_Click");
            Assert.Equal("License not activated. See LicenseLog.txt for details", Text(form, "lblMsg"));
            Assert.Contains("Demo: Activation server refused ActivationRequest for license " + Serial + " (license ID 42)", File.ReadAllText(LogFile));
            Assert.Equal("Demo|Trial|30 days remaining", ListedRow(form, 0));
        }

        [Fact]
        public void ReadOnlyLicenseIsNotActivated()
        {
            // A read-only licence stops activation before any server call, so no log file appears
            // (TestHost deletes it before each test).
            new FileInfo(licensePath.Replace('\\', '/')).IsReadOnly = true;
            FillSiteDetails(Serial);

            Click(form, "tsbActivateOnline_Click");

            Assert.Equal("Unable to activate read only license", Text(form, "lblMsg"));
            Assert.False(File.Exists(LogFile));
        }

        [Fact]
        public void OpenLogHandsAnExistingLogToTheOpener()
        {
            // The program opens the log beside its executable, where the library writes it; a
            // test host's executable lies elsewhere, so the log is copied there.
            string programLog = Path.Combine(Application.StartupPath, "LicenseLog.txt");
            // Clears any copy beside the program so the first click finds no log.
            File.Delete(programLog);
            Click(form, "tsbLogfile_Click");
            Assert.Equal("No log file available", Text(form, "lblMsg"));

            // Replacing xdg-open on PATH records the path the form hands to the opener without
            // starting a viewer.
            string opened = RecordingProgram("xdg-open", "PATH");
            FillSiteDetails(Serial);
            Click(form, "tsbActivateOnline_Click");
            try
            {
                File.Copy(LogFile, programLog, true);
                Click(form, "tsbLogfile_Click");
                Assert.Equal(programLog, Path.GetFullPath(WaitForFile(opened)));
            }
            finally
            {
                File.Delete(programLog);
            }
        }

        [Fact]
        public void OfflineActivationRequestHoldsTheTypedDetails()
        {
            FillSiteDetails(Serial);
            string request = Dir.Replace('\\', '/') + "demo.request";
            // Armed before the click because the save dialog is modal and the click does not
            // return until the dialog is answered.
            AnswerFileDialog(request);

            Click(form, "tsbActivateOfflineExport_Click");

            // Each typed field lands in its own request element; ProductID 1234 and LicenseID 42
            // come from parsing Serial, and MFPs 2 and Computers 3 from FillSiteDetails.
            Assert.Equal(request + " written. Upload to activation site", Text(form, "lblMsg"));
            XElement written = XElement.Load(request);
            Assert.Equal("ActivationRequest", written.Name.LocalName);
            Assert.Equal(Serial, (string)written.Element("SerialNumber"));
            Assert.Equal("42", (string)written.Element("LicenseID"));
            Assert.Equal("1234", (string)written.Element("ProductID"));
            Assert.Equal("Example Ltd", (string)written.Element("Company"));
            Assert.Equal("+441234", (string)written.Element("Telephone"));
            Assert.Equal("it@example.com", (string)written.Element("Email"));
            Assert.Equal("3", (string)written.Element("Computers"));
            Assert.Equal("2", (string)written.Element("MFPs"));
            Assert.Equal(Text(form, "txtInstallationId"), (string)written.Element("InstallationID"));
        }

        [Fact]
        public void ActivationResponseIsCheckedThenRefused()
        {
            FillSiteDetails(Serial);
            string installation = Text(form, "txtInstallationId");

            // Writes a response whose serial is rebuilt from productID and licenseID, e.g. (999,
            // 42) gives ABC999N01-PWD12-42, under a fresh GUID name, then imports it through the
            // file dialog and returns the message shown.
            string Import(int productID, int licenseID, string installationID)
            {
                string response = Dir.Replace('\\', '/') + Guid.NewGuid().ToString("N") + ".activate";
                new XElement("ActivationResponse",
                    new XElement("SerialNumber", "ABC" + productID + "N01-PWD12-" + licenseID),
                    new XElement("ProductID", productID),
                    new XElement("LicenseID", licenseID),
                    new XElement("InstallationID", installationID),
                    new XElement("ExpirationType", "N"),
                    new XElement("Proof", "made for the check")).Save(response);
                AnswerFileDialog(response);
                Click(form, "tsbActivateOfflineImport_Click");
                return Text(form, "lblMsg");
            }

            // Only a response matching the serial and installation reaches the server, which
            // refuses its proof; a mismatched product ID, licence ID or installation ID is
            // rejected with a message naming both values.
            Assert.Equal("Activation server refused ActivationResponse for license " + Serial + " (license ID 42)", Import(1234, 42, installation));
            Assert.Equal("Activation response is for license ABC999N01-PWD12-42, not " + Serial, Import(999, 42, installation));
            Assert.Equal("Activation response is for license ABC1234N01-PWD12-7, not " + Serial, Import(1234, 7, installation));
            Assert.Equal("Activation response is for installation 00-11, not " + installation, Import(1234, 42, "00-11"));
            // Each of the four imports, refused or rejected, adds one log line, and none changes
            // the listed trial.
            Assert.Equal(4, File.ReadAllLines(LogFile).Length);
            Assert.Equal("Demo|Trial|30 days remaining", ListedRow(form, 0));
        }

        [Fact]
        public void TrialIsNotDeactivated()
        {
            Click(form, "tsbDeactivateOnline_Click");
            Assert.Equal("License has not been activated", Text(form, "lblMsg"));

            // Cleared so the second assertion cannot pass on the first message left in the label.
            Get<Label>(form, "lblMsg").Text = "";
            Click(form, "tsbDeactivateOfflineExport_Click");
            Assert.Equal("License has not been activated", Text(form, "lblMsg"));
        }

        [Fact]
        public void DeactivationRequestRewritesOnlyALoadedLicense()
        {
            string request = Dir + "deactivate.request";
            // Uses the library directly: the serial is both parsed and stored in m_serialNumber
            // before the request, which then carries it as SerialNumber.
            using (ProductLicensing pl = new ProductLicensing("Demo", "ABC", licensePath, "pw"))
            {
                pl.LoadLicenseFile();
                pl.ProcessSerialNumber(Serial);
                pl.m_serialNumber = Serial;
                Assert.Equal("OK", pl.CreateDeactivationRequest(request));
                // Deactivation leaves a trial unactivated yet still valid, since a trial counts as
                // valid without activation.
                Assert.False(pl.IsActivated());
                Assert.True(pl.IsValid());
                Assert.Equal(Serial, (string)XElement.Load(request.Replace('\\', '/')).Element("SerialNumber"));
            }

            byte[] license = File.ReadAllBytes(licensePath.Replace('\\', '/'));
            // With the wrong password nothing loads, so the request fails with the load error and
            // the licence file keeps its bytes.
            using (ProductLicensing pl = new ProductLicensing("Demo", "ABC", licensePath, "wrong"))
            {
                pl.LoadLicenseFile();
                Assert.StartsWith("License not loaded: Unable to load license file", pl.CreateDeactivationRequest(request));
            }
            Assert.Equal(license, File.ReadAllBytes(licensePath.Replace('\\', '/')));
        }

        [Fact]
        public void HelpOpensTheHelpFileInTheViewer()
        {
            // The viewer named by MONO_HELP_VIEWER is replaced, so the help file path the form
            // passes to it is recorded.
            string viewed = RecordingProgram("helpviewer", "MONO_HELP_VIEWER");

            Click(form, "tsbHelp_Click");

            // The help file ships beside the program; a test host starts from elsewhere.
            Assert.Equal(Path.Combine(Application.StartupPath, "License_Activation.chm"), Path.GetFullPath(WaitForFile(viewed)));
            Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "License_Activation.chm")));
        }
    }
}
