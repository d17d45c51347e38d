/*
 * Tests for the licence activation main form. Each test prepares language folders, registry values
 * or registered products through the TestHost helpers, then starts a fresh form with Start. It
 * reads controls back by their names with Get and Text, and drives private handlers by name with
 * Click and Call. Settings are kept under SOFTWARE\e-BRIDGE\Licensing\Settings in the local
 * machine registry, and several tests read that key after the form or its settings dialog has
 * written to it.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace eBridgeActivation.Tests
{
    /// <summary>
    /// TestHost supplies Start, Get, Text, Click, Call, StoreLanguage, Register and the Languages
    /// folder path used below.
    /// </summary>
    public class frmMainTests : TestHost
    {
        [Fact]
        public void StartWithoutProductsSaysNoneInstalled()
        {
            // No product is registered here, so the list stays empty and the message label reports
            // that.
            frmMain form = Start();

            Assert.Equal("e-BRIDGE License Activation", form.Text);
            Assert.Equal("Site Details", Text(form, "tpSiteDetails"));
            Assert.Empty(Get<ListView>(form, "lvProducts").Items);
            Assert.Equal("No licensed products installed", Text(form, "lblMsg"));
            Assert.Equal("Open Log File", Get<ToolStripButton>(form, "tsbLogfile").ToolTipText);
        }

        [Fact]
        public void StoredLanguageRelabelsAtNextStart()
        {
            // Each entry in strings.dtd has the form <KEY "text">. Only four keys are given, so
            // the other controls show which labels fall back to the designer text.
            StoreLanguage("de", "German", "<IDS_EBL_LIC_PRODUCT \"Produkt\">\n<IDS_EBL_LIC_HELP \"Hilfe\">\n<IDS_EBL_LIC_EMAIL \"E-Mail:\">\n<IDS_EBL_LIC_EMAIL_CONFIRM \"E-Mail bestaetigen:\">\n");

            frmMain form = Start();

            Assert.Equal("Produkt", Get<ColumnHeader>(form, "chProduct").Text);
            Assert.Equal("Hilfe", Get<ToolStripButton>(form, "tsbHelp").ToolTipText);
            Assert.Equal("E-Mail:", Text(form, "lblSdEmail"));
            Assert.Equal("E-Mail bestaetigen:", Text(form, "lblSdConfirmEmail"));
            // Keys missing from that strings.dtd keep the designer's text.
            Assert.Equal("Site Details", Text(form, "tpSiteDetails"));
            // The chosen language is written back to the registry as "[code, name]", for example
            // "[de, German]".
            Assert.Equal("[de, German]", new regUtil().readRegVal(Registry.LocalMachine, @"SOFTWARE\e-BRIDGE\Licensing\Settings", "Language"));

            // On first use, a regional culture takes the folder named by its language alone.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\e-BRIDGE\Licensing\Settings");
            // The current culture is saved and restored in finally so that a failing Start cannot
            // leave de-DE set for later tests.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // The Settings key was deleted just above, so there is no stored language. With
                // culture de-DE the form is expected to pick the "de" folder and store it.
                form = Start();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal("Produkt", Get<ColumnHeader>(form, "chProduct").Text);
            Assert.Equal("[de, German]", new regUtil().readRegVal(Registry.LocalMachine, @"SOFTWARE\e-BRIDGE\Licensing\Settings", "Language"));
        }

        [Fact]
        public void MissingLanguageFolderKeepsDesignerTexts()
        {
            // English is removed and an empty "fr" folder is added. The stored "de" folder is then
            // deleted, so the stored choice points at a folder that no longer exists.
            Directory.Delete(Languages + "en", true);
            Directory.CreateDirectory(Languages + "fr");
            StoreLanguage("de", "German", "<IDS_EBL_LIC_PRODUCT \"Produkt\">\n");
            Directory.Delete(Languages + "de", true);

            frmMain form = Start();

            // The test expects the form to move to the remaining "fr" folder. That folder has no
            // strings file, so every text keeps its designer value.
            Assert.Equal("Product", Get<ColumnHeader>(form, "chProduct").Text);
            Assert.Equal("Configure Proxy Settings", Get<ToolStripButton>(form, "tsbConfiguration").ToolTipText);
            Assert.Equal("[fr, French]", new regUtil().readRegVal(Registry.LocalMachine, @"SOFTWARE\e-BRIDGE\Licensing\Settings", "Language"));
        }

        [Fact]
        public void SettingsOkStoresLanguageAndCancelRestoresIt()
        {
            StoreLanguage("de", "German", "<IDS_EBL_LIC_OK \"&Uebernehmen\">\n<IDS_EBL_LIC_CONFIGURE_SETTINGS \"Einstellungen\">\n");
            // English is stored first, so the German value read after OK can only have come from
            // the dialog.
            new regUtil().createRegKey(Registry.LocalMachine, @"SOFTWARE\e-BRIDGE\Licensing", "Settings", "Language", "[en, English]");
            frmMain form = Start();
            ConfigurationSettings settings = Get<ConfigurationSettings>(form, "configSettings");

            Click(form, "tsbConfiguration_Click");
            ComboBox languages = Get<ComboBox>(settings, "cmbLanguage");
            Assert.True(settings.Visible);
            Assert.Equal("Configure Settings", settings.Text);
            // The items are sorted before comparing because the test does not depend on the order
            // in which the folders are listed.
            Assert.Equal(new[] { "English", "German" }, Enumerable.Range(0, languages.Items.Count).Select(i => languages.GetItemText(languages.Items[i])).OrderBy(s => s));

            // German's index is found by its text and kept, because the Index value and the cancel
            // check below both use it.
            int german = Enumerable.Range(0, languages.Items.Count).First(i => languages.GetItemText(languages.Items[i]) == "German");
            languages.SelectedIndex = german;
            Click(settings, "okButton_Click");
            regUtil registry = new regUtil();
            Assert.Equal("[de, German]", registry.readRegVal(Registry.LocalMachine, @"SOFTWARE\e-BRIDGE\Licensing\Settings", "Language"));
            // Index holds the selected combo index as a decimal string.
            Assert.Equal(german.ToString(), registry.readRegVal(Registry.LocalMachine, @"SOFTWARE\e-BRIDGE\Licensing\Settings", "Index"));
            // After OK the dialog's own labels already use the new language.
            Assert.Equal("&Uebernehmen", Text(settings, "okButton"));
            Assert.Equal("Einstellungen", settings.Text);
            Assert.False(settings.Visible);

            Click(form, "tsbConfiguration_Click");
            // With two items, 1 - german selects the other entry (0 becomes 1, 1 becomes 0).
            languages.SelectedIndex = 1 - german;
            settings.txtProxyName.Text = "proxy";
            settings.txtProxyUser.Text = "user";
            settings.txtProxyPwd.Text = "pwd";
            Click(settings, "cancelButton_Click");
            // Cancel puts back the last selection committed with OK and clears the three proxy
            // fields.
            Assert.Equal(german, languages.SelectedIndex);
            Assert.Equal("", settings.txtProxyName.Text + settings.txtProxyUser.Text + settings.txtProxyPwd.Text);
        }

        [Fact]
        public void CertificateLetterSetsLicenseSpecificData()
        {
            // This registers a product whose certificate numbers start with "ABC".
            Register("Demo", "ABC", "pw", 30);
            frmMain form = Start();
            TextBox serial = Get<TextBox>(form, "txtRkSerialNumber");
            TextBox data = Get<TextBox>(form, "txtSdAdditionalData");

            var expected = new[]
            {
                new { Letter = "N", Note = "Node locked license", Enabled = false },
                new { Letter = "U", Note = "Unit locked license", Enabled = false },
                new { Letter = "T", Note = "Time locked license", Enabled = false },
                new { Letter = "D", Note = "Please specify domain name to be licensed", Enabled = true },
                new { Letter = "S", Note = "Please specify subnet to be licensed", Enabled = true },
                new { Letter = "R", Note = "Warning: Stop application before license reset", Enabled = false },
                new { Letter = "X", Note = "Invalid copy protection type", Enabled = false },
            };
            foreach (var letter in expected)
            {
                // The licence type letter sits at index 7, right after "ABC1234". For example, in
                // "ABC1234D01-PWD12-42" it is 'D'.
                serial.Text = "ABC1234" + letter.Letter + "01-PWD12-42";
                Assert.Equal(letter.Note, Text(form, "lblAdditionalData"));
                Assert.Equal(letter.Enabled, data.Enabled);
                if (letter.Letter == "D")
                {
                    // For domain licences the box is filled in advance with this machine's domain
                    // name.
                    Assert.Equal(IPGlobalProperties.GetIPGlobalProperties().DomainName, data.Text);
                }
                if (letter.Letter == "S")
                {
                    string gateway = NetworkInterface.GetAllNetworkInterfaces().SelectMany(n => n.GetIPProperties().GatewayAddresses).Select(g => g.Address.ToString()).FirstOrDefault() ?? "";
                    Assert.Equal(gateway.Substring(0, gateway.LastIndexOf('.') + 1) + "*", data.Text);
                }
            }

            // Another prefix, or too short a number, is not a certificate number of this product.
            serial.Text = "XYZ1234D01-PWD12-42";
            Assert.Equal("", Text(form, "lblAdditionalData"));
            Assert.False(data.Enabled);
            // Even with the D letter, this shorter number keeps the box disabled.
            serial.Text = "ABC1234D0-PW-42";
            Assert.False(data.Enabled);
        }

        [Fact]
        public void PhoneTakesDigitsBackspaceAndLeadingPlus()
        {
            frmMain form = Start();
            TextBox phone = Get<TextBox>(form, "txtSdPhone");

            // Like WinForms, this sends KeyDown before KeyPress. It returns Handled, which marks a
            // refused key.
            bool Refused(Keys key, char typed)
            {
                Call(form, "txtSdPhone_KeyDown", phone, new KeyEventArgs(key));
                KeyPressEventArgs press = new KeyPressEventArgs(typed);
                Call(form, "txtSdPhone_KeyPress", phone, press);
                return press.Handled;
            }

            Assert.False(Refused(Keys.Add, '+'));
            Assert.False(Refused(Keys.D7, '7'));
            Assert.False(Refused(Keys.NumPad3, '3'));
            Assert.False(Refused(Keys.Back, '\b'));
            Assert.True(Refused(Keys.A, 'a'));
            Assert.True(Refused(Keys.OemMinus, '-'));
            // A plus sign is accepted only as the first character, so once the box holds "1" it is
            // refused.
            phone.Text = "1";
            Assert.True(Refused(Keys.Add, '+'));
        }
    }
}
