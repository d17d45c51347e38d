/*
 * Checks ProductLicensing directly and through frmMain's product list. Products are registered
 * with the licensed-product program, then the tests check listing, row selection, licence reuse
 * and restore from the alias, trial status, load failures, serial parsing and registry decryption.
 * Each test starts from the clean state TestHost prepares.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using ProductLicensingLibrary;
using Xunit;

namespace eBridgeActivation.Tests
{
    public class ProductLicensingTests : TestHost
    {
        private static ProductLicensing Load(string name, string prefix, string path, string password)
        {
            ProductLicensing pl = new ProductLicensing(name, prefix, path, password);
            pl.LoadLicenseFile(false);
            return pl;
        }

        [Fact]
        public void RegisteredProductsAreListedWithTheirState()
        {
            Register("Current", "ABC", "pw", 30);
            // Minus one trial day makes a trial that has already expired, listed as Expired.
            Register("Lapsed", "DEF", "pw", -1);
            Register("Locked", "GHI", "pw", 30);
            // Registering Locked again with another password leaves its row at License not loaded.
            Register("Locked", "GHI", "other password", 30);
            // Four bytes that do not decrypt to an entry produce no row, so three rows are
            // expected.
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\e-BRIDGE\Licensing\Licenses").SetValue("Garbled", new byte[] { 1, 2, 3, 4 }, RegistryValueKind.Binary);

            frmMain form = Start();

            int rows = Get<ListView>(form, "lvProducts").Items.Count;
            // Sorted because the listing order is not what is checked.
            Assert.Equal(new[] { "Current|Trial|30 days remaining", "Lapsed|Trial|Expired", "Locked|License not loaded|" },
                Enumerable.Range(0, rows).Select(row => ListedRow(form, row)).OrderBy(row => row));
        }

        [Fact]
        public void SelectingARowLoadsThatProduct()
        {
            string first = Register("First", "ABC", "pw", 30);
            string second = Register("Second", "DEF", "pw", 10);
            frmMain form = Start();
            ListView list = Get<ListView>(form, "lvProducts");
            Assert.True(list.Items[0].Selected);

            foreach (ListViewItem item in list.Items)
            {
                // DoEvents lets the selection handler run before the form's fields are read.
                item.Selected = true;
                Application.DoEvents();
                string path = item.Text == "First" ? first : second;
                string prefix = item.Text == "First" ? "ABC" : "DEF";
                using (ProductLicensing pl = Load(item.Text, prefix, path, "pw"))
                {
                    // The shown installation ID must equal what a freshly loaded licence for that
                    // row reports.
                    Assert.Equal(pl.GetInstallationID(), Text(form, "txtInstallationId"));
                }
                Assert.Equal(prefix, Get<LicDetails>(form, "currentDetails").prodPrefix);
            }
        }

        [Fact]
        public void ProductReusesItsLicenseAndRestoresItFromTheAlias()
        {
            string alias = Dir + "demo.alias";
            string path = Register("Demo", "ABC", "pw", 30, alias);
            // Expiry of the original 30-day licence, the reference for both later checks.
            string expiry = Load("Demo", "ABC", path, "pw").GetExpiry();

            // Re-registering with 5 days keeps the existing licence: its expiry and 30-day trial
            // period are unchanged.
            Register("Demo", "ABC", "pw", 5, alias);
            using (ProductLicensing pl = Load("Demo", "ABC", path, "pw"))
            {
                Assert.Equal(expiry, pl.GetExpiry());
                Assert.Equal(30, pl.GetTrialPeriod());
            }

            // With the licence file gone, registering again restores it from the alias, still with
            // 30 days left rather than 5.
            File.Delete(path);
            Register("Demo", "ABC", "pw", 5, alias);
            using (ProductLicensing pl = Load("Demo", "ABC", path, "pw"))
            {
                Assert.Equal(30, pl.GetDaysRemaining());
                Assert.Equal(expiry, pl.GetExpiry());
            }
        }

        [Fact]
        public void ReadOnlyLicenseIsNotWritable()
        {
            string path = Register("Demo", "ABC", "pw", 30);
            Assert.True(Load("Demo", "ABC", path, "pw").IsLicenseWritable());

            new FileInfo(path.Replace('\\', '/')).IsReadOnly = true;

            Assert.False(Load("Demo", "ABC", path, "pw").IsLicenseWritable());
        }

        [Fact]
        public void TrialStatusFollowsItsPeriod()
        {
            // Day 0 expires today and is still valid, because a licence expires only once today
            // passes its expiry date; -1 is expired, and days remaining never go below 0.
            var cases = new[]
            {
                new { Days = 30, Valid = true, Expired = false, Remaining = 30 },
                new { Days = 0, Valid = true, Expired = false, Remaining = 0 },
                new { Days = -1, Valid = false, Expired = true, Remaining = 0 },
            };
            foreach (var trial in cases)
            {
                string path = Register("Trial" + trial.Days, "ABC", "pw", trial.Days);
                using (ProductLicensing pl = Load("Trial" + trial.Days, "ABC", path, "pw"))
                {
                    Assert.True(pl.IsTrial());
                    Assert.True(pl.IsTimeLimited());
                    Assert.False(pl.IsActivated());
                    Assert.Equal(trial.Valid, pl.IsValid());
                    Assert.Equal(trial.Expired, pl.IsExpired());
                    Assert.Equal(trial.Remaining, pl.GetDaysRemaining());
                    Assert.Equal(DateTime.Today.AddDays(trial.Days).ToString("yyyy-MM-dd"), pl.GetExpiry());
                }
            }
        }

        [Fact]
        public void LicenseDoesNotLoadWithAWrongPasswordOrOnceEdited()
        {
            string path = Register("Demo", "ABC", "pw", 30);
            // A wrong password loads nothing: the error message is not OK, the licence is neither
            // valid nor trial, and the failure is logged under the product name.
            using (ProductLicensing pl = Load("Demo", "ABC", path, "wrong"))
            {
                Assert.NotEqual("OK", pl.m_ErrMessage);
                Assert.False(pl.IsValid());
                Assert.False(pl.IsTrial());
                Assert.Contains("Demo: Unable to load license file " + path, File.ReadAllText(LogFile));
            }

            byte[] data = File.ReadAllBytes(path.Replace('\\', '/'));
            // Flipping one bit inside the file makes it fail to load.
            data[20] ^= 1;
            File.WriteAllBytes(path.Replace('\\', '/'), data);
            Assert.StartsWith("Unable to load license file", new ProductLicensing("Demo", "ABC", path, "pw").LoadLicenseFile(false));

            File.Delete(path.Replace('\\', '/'));
            // A missing file gives its own message, and loading does not create it.
            Assert.Equal("License file " + path + " not found", new ProductLicensing("Demo", "ABC", path, "pw").LoadLicenseFile(false));
            Assert.False(File.Exists(path.Replace('\\', '/')));
        }

        [Fact]
        public void SerialNumberIsParsedWithItsCopyProtection()
        {
            using (ProductLicensing pl = new ProductLicensing("Demo", "ABC", Dir + "demo.lic", "pw"))
            {
                foreach (var letter in new[] { "N:Node", "U:Unit", "T:Time", "D:Domain", "S:Subnet", "R:Reset", "Q:None" })
                {
                    // Only the letter after the product ID changes; Q maps to None, yet the serial
                    // stays valid.
                    pl.ProcessSerialNumber("ABC1234" + letter[0] + "01-PWD12-42");
                    Assert.Equal(letter.Substring(2), pl.GetCopyProtection());
                    Assert.True(pl.IsValidSerialNumber());
                }
                // Fields from the last valid parse: product ID 1234, licence password PWD12,
                // licence ID 42.
                Assert.Equal(1234, pl.m_productID);
                Assert.Equal("PWD12", pl.m_licensePWD);
                Assert.Equal(42, pl.m_licenseID);

                // Each malformed value, including null, empty, a missing or non-numeric licence ID
                // and a wrong prefix, is rejected and leaves copy protection at None.
                foreach (string malformed in new[] { null, "", "ABC1234N01-PWD12", "ABC1234N01-PWD12-X", "XYZ1234N01-PWD12-42", "ABC12N-PWD12345-42" })
                {
                    pl.ProcessSerialNumber(malformed);
                    Assert.False(pl.IsValidSerialNumber());
                    Assert.Equal("None", pl.GetCopyProtection());
                }
            }
        }

        [Fact]
        public void RegistryEntryDecryptsToItsFieldsOrIsEmptyWhenMissing()
        {
            Register("Demo", "ABC", "pw", 30, Dir + "demo.alias");
            // The instance's own product details play no part here; the lookup uses the name
            // passed in.
            ProductLicensing pl = new ProductLicensing("", "", "", "");

            // The decrypted entry is name^prefix^licence path^password^alias path, as the licensed
            // product writes it; a name with no entry gives an empty string.
            Assert.Equal("Demo^ABC^" + Dir + "Demo.lic^pw^" + Dir + "demo.alias", pl.ReadProductInfoFromRegistryandDecrypt("Demo"));
            Assert.Equal("", pl.ReadProductInfoFromRegistryandDecrypt("Missing"));
        }
    }
}
