//Product licensing class

using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using ProductLicensingLibrary;
using Microsoft.Win32;

namespace ProductLicensingLibrary
{
    public unsafe partial class ProductLicensing : IDisposable
    {
        // Unmanaged code license data structure
        private unsafe TAPProductLicensing.ProductLicense* m_License;

        /// <summary>
        /// These public fields mirror the elements of the license file. LoadLicenseFile fills them
        /// from the file, and CreateRequest and SaveLicenseFile write them back out, so a change
        /// made here between those calls ends up in the next saved file.
        /// </summary>
        public string m_companyName;
        public string m_userName;
        public string m_telephone;
        public string m_emailAddress;
        public string m_postalAddress;
        public string m_city;
        public string m_state;
        public string m_postcode;
        public string m_region;
        /// <summary>
        /// These counts are read with int casts in LoadLicenseFile, so a license file that lacks
        /// the Computers or MFPs element fails to load.
        /// </summary>
        public int m_qtyClientComputers;
        public int m_qtyMFPs;
        public int m_daysRemaining;
        public int m_unitsRemaining;
        public string m_expiryDate;
        public string m_expirationType;
        public string m_additionalData;
        public string m_activationDate;
        public int m_productID;
        public int m_licenseID;
        public string m_licensePWD;
        public string m_serialNumber;
        public string m_installationID;
        public string m_AccountRegion;
        public sbyte* m_EncryptionKey;
        public sbyte* m_ClientKey;
        public sbyte* m_ServerKey;
        public sbyte* m_Server;
        /// <summary>
        /// LogError sets this to the latest failure message, and SetActivated quotes it when the
        /// license is not loaded.
        /// </summary>
        public string m_ErrMessage;
        /// <summary>
        /// LogError combines this path and file name, so the log is written to the application base
        /// directory unless the caller changes them.
        /// </summary>
        public string m_LogFileName;
        public string m_LogFilePath;
        /// <summary>
        /// The alias path and file name are joined without a separator. SetAliasFilePath therefore
        /// always leaves the path ending in a slash, and an empty file name means there is no alias
        /// copy.
        /// </summary>
        public string m_AliasFileName;
        public string m_AliasFilePath;
        private string m_productName;
        private string m_productPrefix;
        private string m_licenseFilePath;
        private string m_licenseFilePwd;
        private string m_licenseRegion;
        /// <summary>
        /// This holds "None" unless ProcessSerialNumber accepts a serial number whose copy
        /// protection letter matches a known name.
        /// </summary>
        private string m_copyProtection;
        private string m_product;
        private string m_version;
        private bool m_validSerialNumber;
        private bool m_activationRequested;
        private bool m_activated;
        private bool m_verified;

        //=====================================================
        //Create the native license record for a product's license file
        public unsafe ProductLicensing(string productName, string prefix, string licenseFilePath, string licenseFilePwd)
        {
            // Every other method that dereferences m_License expects the record to be non-null, so
            // it should only be called between construction and Dispose.
            m_productName = productName;
            m_productPrefix = prefix;
            m_licenseFilePath = licenseFilePath;
            m_licenseFilePwd = licenseFilePwd;
            m_copyProtection = "None";
            m_AliasFilePath = "";
            m_AliasFileName = "";
            // By default the log goes to the application base directory.
            m_LogFilePath = AppDomain.CurrentDomain.BaseDirectory;
            m_LogFileName = "LicenseLog.txt";
            m_License = Module1.LicenseNewInstance();
        }

        unsafe void ReleaseUnmanagedResources()
        {

            // Setting the pointer to null after freeing it means a second Dispose finds null and
            // does nothing.
            if (m_License != null)
            {
                Module1.LicenseFreeInstance(m_License);
                Module1.delete(m_License);
                m_License = null;
            }
        }
        //=====================================================
        //Load license file
        public string LoadLicenseFile()
        {
            // The parameterless overload uses create = true, so a missing license file is restored
            // from its alias copy or built as a new trial license.
            return LoadLicenseFile(true);
        }
        //=====================================================
        
        //determine if license is valid
        public unsafe bool IsValid()
        {
            // This query, and the ones that follow, hand the native record to a Module1 call. The
            // record's fields are copied in by LoadLicenseFile, so the answers only reflect the
            // file after a successful load.
            return Module1.LicenseProductLicensingIsValid(m_License);
        }
        //=====================================================

        //determine if license is a trial license
        public unsafe bool IsTrial()
        {
            return Module1.LicenseProductLicensingIsTrialLicense(m_License);
        }
        //=====================================================

        //determine whether license has an expiration date
        public unsafe bool IsTimeLimited()
        {
            return Module1.LicenseProductLicensingIsTimeLimited(m_License);
        }
        //=====================================================

        //determine if license is expired and no longer valid
        public unsafe bool IsExpired()
        {
            return Module1.LicenseProductLicensingIsExpired(m_License);
        }
        //=====================================================

        //determine if product is activated
        public unsafe bool IsActivated()
        {
            return Module1.LicenseIsActivated(m_License);
        }

        //=====================================================

        //retrieve count of days remaining when time limited
        public unsafe int GetDaysRemaining()
        {
            return Module1.LicenseGetDaysRemaining(m_License);
        }
        //Retrieve count of units remaining for metered license.
        public unsafe int GetUnitsRemaining()
        {
            return Module1.LicenseProductLicensingGetUnitsRemaining(m_License);
        }
        //=====================================================

        //determine if product serial number is valid
        public unsafe bool IsValidSerialNumber()
        {
            // Byte 20 of the serial buffer is the validity flag that ProcessSerialNumber writes
            // after the 20 serial characters.
            return m_License->m_sSerNo[20] != 0;
        }

        //=====================================================

        //determine if license can be written to a new file.
        public unsafe bool IsLicenseWritable()
        {
            // LoadLicenseFile clears this flag before it tries a load and sets it from the file's
            // read-only attribute only once parsing succeeds.
            return m_License->m_bWritable;
        }

        //=====================================================

        //set trial period when building a trial license
        public unsafe void SetTrialPeriod(int period)
        {
            // When this is set before the first load with create, the new trial license expires
            // that many days after today; for example, a period of 30 gives an expiry date 30 days
            // away.
            Module1.LicenseProductLicensingSetTrialPeriod(m_License, period);
        }
        //=====================================================

        //get trial period for a trial license
        public unsafe int GetTrialPeriod()
        {
            return Module1.LicenseProductLicensingGetTrialPeriod(m_License);
        }
        //=====================================================

        //Load license file. With create, a missing file is restored from the alias file or
        //built as a new trial license; without it, a missing file is only reported.
        public unsafe string LoadLicenseFile(bool create)
        {
            try
            {
                // Both flags are cleared first so that any failed load leaves them false.
                // SetActivated refuses to work while m_bLoaded is false.
                m_License->m_bLoaded = false;
                m_License->m_bWritable = false;
                if (!File.Exists(m_licenseFilePath))
                {
                    if (create == false)
                    {
                        return LogError("License file " + m_licenseFilePath + " not found");
                    }
                    // The alias copy replaces the missing file, and control then falls through to
                    // the normal decrypt-and-parse path below.
                    if (m_AliasFileName != "" && File.Exists(m_AliasFilePath + m_AliasFileName))
                    {
                        File.Copy(m_AliasFilePath + m_AliasFileName, m_licenseFilePath);
                    }
                    else
                    {
                        // A new trial license gets expiration type "D" and an expiry date in the
                        // yyyy-MM-dd format that the ParseExact call below expects.
                        // SaveLicenseFile reloads the file with create false, so this branch
                        // cannot be reached again from there.
                        m_expirationType = "D";
                        m_expiryDate = DateTime.Today.AddDays(GetTrialPeriod()).ToString("yyyy-MM-dd");
                        return SaveLicenseFile();
                    }
                }
                // OpenLicense throws on a wrong password or an edited file. The catch below turns
                // that into a logged error message.
                XElement license = XElement.Parse(OpenLicense(File.ReadAllBytes(m_licenseFilePath), m_licenseFilePwd));
                m_serialNumber = (string)license.Element("SerialNumber");
                m_companyName = (string)license.Element("Company");
                m_userName = (string)license.Element("Contact");
                m_postalAddress = (string)license.Element("Street");
                m_city = (string)license.Element("City");
                m_state = (string)license.Element("State");
                m_postcode = (string)license.Element("Postcode");
                m_region = (string)license.Element("Region");
                m_telephone = (string)license.Element("Telephone");
                m_emailAddress = (string)license.Element("Email");
                // The int and bool casts throw when their element is missing, while the string
                // casts yield null instead.
                m_qtyClientComputers = (int)license.Element("Computers");
                m_qtyMFPs = (int)license.Element("MFPs");
                m_additionalData = (string)license.Element("LicenseSpecificData");
                m_expirationType = (string)license.Element("ExpirationType");
                m_expiryDate = (string)license.Element("ExpiryDate");
                m_unitsRemaining = (int)license.Element("UnitsRemaining");
                // An alias named in the file is adopted only when the caller has not already set
                // an alias file name.
                string aliasFile = (string)license.Element("AliasFile");
                if (m_AliasFileName == "" && aliasFile != "")
                {
                    SetAliasFilePath(Path.GetDirectoryName(aliasFile));
                    SetAliasFileName(Path.GetFileName(aliasFile));
                }
                ProcessSerialNumber(m_serialNumber);
                // Only the first character of the expiration type is stored. An empty
                // ExpirationType throws here, and the load is then reported as failed.
                m_License->m_cExpirationType = (sbyte)m_expirationType[0];
                // The expiry is stored as the ticks of midnight on that date. An empty expiry
                // date, which is what an empty or null saved value reads back as, is stored as 0.
                m_License->m_nExpiry = m_expiryDate == "" ? 0 : DateTime.ParseExact(m_expiryDate, "yyyy-MM-dd", CultureInfo.InvariantCulture).Ticks;
                m_License->m_nUnitsRemaining = m_unitsRemaining;
                m_License->m_nTrialPeriod = (int)license.Element("TrialPeriod");
                m_License->m_bActivated = (bool)license.Element("Activated");
                m_License->m_bWritable = !new FileInfo(m_licenseFilePath).IsReadOnly;
                m_License->m_bLoaded = true;
                // Days remaining are read back from the native record, so this must come after the
                // record fields above have been filled.
                m_daysRemaining = GetDaysRemaining();
                return "OK";
            }
            catch (Exception ex)
            {
                return LogError("Unable to load license file " + m_licenseFilePath + ": " + ex.Message);
            }
        }
        //=====================================================

        //Write the license file and its alias, then load it back into the native record
        private unsafe string SaveLicenseFile()
        {
            try
            {
                // The file reuses the request fields and adds the license terms and state, which
                // LoadLicenseFile reads back element by element.
                XElement license = CreateRequest("License");
                license.Add(new XElement("ExpirationType", m_expirationType),
                    new XElement("ExpiryDate", m_expiryDate),
                    new XElement("UnitsRemaining", m_unitsRemaining),
                    new XElement("TrialPeriod", GetTrialPeriod()),
                    new XElement("Activated", IsActivated()),
                    new XElement("AliasFile", m_AliasFilePath + m_AliasFileName));
                byte[] data = SealLicense(license.ToString(), m_licenseFilePwd);
                // The main file and the alias copy receive the same sealed bytes, so either one
                // can restore the other through LoadLicenseFile.
                File.WriteAllBytes(m_licenseFilePath, data);
                if (m_AliasFileName != "")
                {
                    File.WriteAllBytes(m_AliasFilePath + m_AliasFileName, data);
                }
            }
            catch (Exception ex)
            {
                return LogError("Unable to write license file " + m_licenseFilePath + ": " + ex.Message);
            }
            // Reloading with create false confirms that the written file decrypts and parses, and
            // it refreshes the members and the native record from what was actually saved.
            return LoadLicenseFile(false);
        }
        //=====================================================

        //The license file is encrypted with a key derived from its password and sealed with a
        //MAC, so it does not open with a wrong password or once it has been edited.
        private static byte[] SealLicense(string text, string password)
        {
            // Aes.Create generates a random 16-byte IV for each save, so the same text seals to
            // different bytes every time.
            using (Aes aes = Aes.Create())
            {
                // The IV also serves as the PBKDF2 salt, so each save derives fresh keys.
                byte[][] keys = LicenseKeys(password, aes.IV);
                byte[] plain = Encoding.UTF8.GetBytes(text);
                // The sealed layout is the 16-byte IV, then the ciphertext (CBC mode with PKCS7
                // padding by default), then a 32-byte HMAC-SHA256 computed over the IV and
                // ciphertext together.
                byte[] body = aes.IV.Concat(aes.CreateEncryptor(keys[0], aes.IV).TransformFinalBlock(plain, 0, plain.Length)).ToArray();
                return body.Concat(new HMACSHA256(keys[1]).ComputeHash(body)).ToArray();
            }
        }

        private static string OpenLicense(byte[] data, string password)
        {
            // The last 32 bytes are the MAC; the remaining body starts with the 16-byte IV.
            byte[] body = data.Take(data.Length - 32).ToArray();
            byte[] iv = body.Take(16).ToArray();
            byte[][] keys = LicenseKeys(password, iv);
            // The MAC is checked before anything is decrypted, so altered data never reaches the
            // decryptor. A wrong password yields a different MAC key and fails here as well.
            if (!new HMACSHA256(keys[1]).ComputeHash(body).SequenceEqual(data.Skip(body.Length)))
            {
                throw new CryptographicException("wrong password or altered license file");
            }
            using (Aes aes = Aes.Create())
            {
                // Decryption starts at offset 16, which skips the IV.
                return Encoding.UTF8.GetString(aes.CreateDecryptor(keys[0], iv).TransformFinalBlock(body, 16, body.Length - 16));
            }
        }

        private static byte[][] LicenseKeys(string password, byte[] salt)
        {
            // PBKDF2 with 10000 iterations yields 64 bytes. The first 32 bytes are the AES-256 key
            // and the last 32 are the HMAC key.
            byte[] keys = new Rfc2898DeriveBytes(password, salt, 10000).GetBytes(64);
            return new byte[][] { keys.Take(32).ToArray(), keys.Skip(32).ToArray() };
        }
        //=====================================================

        //Record a failure in m_ErrMessage and LicenseLog.txt and return it
        private string LogError(string message)
        {
            // The message is returned as well as stored, so callers can return it directly. Any
            // result other than "OK" means failure.
            m_ErrMessage = message;
            // Each log line holds a timestamp, the product name and the message.
            File.AppendAllText(Path.Combine(m_LogFilePath, m_LogFileName), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + m_productName + ": " + message + Environment.NewLine);
            return message;
        }
        //=====================================================

        public string GetSerialNumber()
        {
            return m_serialNumber;
        }

        public string GetExpiry()
        {
            return m_expiryDate;
        }

        public string GetLicenseSpecificData()
        {
            return m_additionalData;
        }

        public string GetCopyProtection()
        {
            return m_copyProtection;
        }
        //=====================================================

        //Identify this installation for activation: this machine and this license
        public string GetInstallationID()
        {
            // The hashed input is the machine name, product name and license file path joined with
            // "^". Changing any one of them changes the ID, and ProcessActivationResponse then
            // rejects earlier responses.
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "^" + m_productName + "^" + m_licenseFilePath));
                // The ID is the first 8 hash bytes as dash-separated hex, for example
                // "1A-2B-3C-4D-5E-6F-70-81", which is 23 characters.
                return BitConverter.ToString(hash, 0, 8);
            }
        }
        //=====================================================

        //Parse a license certificate number, PPP<product id><copy protection><2 characters>-<password>-<license id>,
        //and copy it into the native record
        public unsafe void ProcessSerialNumber(string serialNumber)
        {
            // A null serial number is treated as empty, which fails validation but still clears
            // the native serial buffer below.
            string serial = serialNumber ?? "";
            string[] parts = serial.Split('-');
            int productID = 0;
            int licenseID = 0;
            // As an example, take prefix "ABC" and serial "ABC1234NXY-PASS1-987", which is 20
            // characters long. Part 0 is 10 characters, the last dash is at index 16, and
            // Substring(3, 4) gives product ID 1234. The license ID is 987 and the password is
            // "PASS1".
            m_validSerialNumber = serial.Length >= 18 && parts.Length >= 3 && parts[0].Length >= 8
                && serial.LastIndexOf("-") > 10 && serial.StartsWith(m_productPrefix)
                && int.TryParse(parts[0].Substring(3, parts[0].Length - 6), out productID)
                && int.TryParse(parts[2], out licenseID);
            m_copyProtection = "None";
            if (m_validSerialNumber)
            {
                m_productID = productID;
                m_licenseID = licenseID;
                m_licensePWD = parts[1];
                // The copy protection letter is the first letter of its name.
                char letter = parts[0][parts[0].Length - 3];
                // The match is case-sensitive: N, U, T, D, S and R map to Node, Unit, Time,
                // Domain, Subnet and Reset, and any other letter gives "None".
                m_copyProtection = new[] { "Node", "Unit", "Time", "Domain", "Subnet", "Reset" }.FirstOrDefault(name => name[0] == letter) ?? "None";
            }
            // Exactly 20 characters are copied. A shorter serial is padded with zeros and a longer
            // one is cut off at 20.
            for (int i = 0; i < 20; i++)
            {
                m_License->m_sSerNo[i] = (sbyte)(i < serial.Length ? serial[i] : 0);
            }
            // The validity flag that IsValidSerialNumber reads goes in the byte after the 20
            // characters.
            m_License->m_sSerNo[20] = (sbyte)(m_validSerialNumber ? 1 : 0);
        }
        //=====================================================

        //Where the alias copy of the license file is kept
        public void SetAliasFilePath(string path)
        {
            // A backslash is appended unless the path already ends in a backslash or slash, so
            // "C:\Lic" becomes "C:\Lic\".
            m_AliasFilePath = path.EndsWith(@"\") || path.EndsWith("/") ? path : path + @"\";
        }

        public void SetAliasFileName(string fileName)
        {
            m_AliasFileName = fileName;
        }
        //=====================================================

        //Read a product's entry name^prefix^license path^password[^alias path]; "" when it is
        //missing or does not decrypt
        public string ReadProductInfoFromRegistryandDecrypt(string product)
        {
            try
            {
                // The key is opened under the machine-wide hive, and the value is expected to be
                // binary data protected with DPAPI in LocalMachine scope.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\e-BRIDGE\Licensing\Licenses"))
                {
                    // A missing key, a missing value or a value that is not binary all return "".
                    byte[] data = key == null ? null : key.GetValue(product) as byte[];
                    if (data == null)
                    {
                        return "";
                    }
                    return Encoding.UTF8.GetString(ProtectedData.Unprotect(data, null, DataProtectionScope.LocalMachine));
                }
            }
            catch (CryptographicException)
            {
                // Only a failed unprotect is turned into ""; any other exception propagates to the
                // caller.
                return "";
            }
        }
        //=====================================================

        //The activation or deactivation request, from the member variables
        private XElement CreateRequest(string name)
        {
            // Null members become empty elements, which read back as "" rather than null. For
            // example, a null expiry date is saved empty and later loads as expiry ticks of 0.
            return new XElement(name,
                new XElement("SerialNumber", m_serialNumber),
                new XElement("LicenseID", m_licenseID),
                new XElement("ProductID", m_productID),
                new XElement("Company", m_companyName),
                new XElement("Contact", m_userName),
                new XElement("Street", m_postalAddress),
                new XElement("City", m_city),
                new XElement("State", m_state),
                new XElement("Postcode", m_postcode),
                new XElement("Region", m_region),
                new XElement("Telephone", m_telephone),
                new XElement("Email", m_emailAddress),
                new XElement("Computers", m_qtyClientComputers),
                new XElement("MFPs", m_qtyMFPs),
                new XElement("LicenseSpecificData", m_additionalData),
                new XElement("InstallationID", m_installationID));
        }

        private string WriteRequest(string name, string fileName)
        {
            try
            {
                // Save overwrites any existing file with that name.
                CreateRequest(name).Save(fileName);
                return "OK";
            }
            catch (Exception ex)
            {
                return LogError("Unable to write " + fileName + ": " + ex.Message);
            }
        }

        public string CreateActivationRequest(string fileName)
        {
            return WriteRequest("ActivationRequest", fileName);
        }

        public string CreateDeactivationRequest(string fileName)
        {
            string rtn = WriteRequest("DeactivationRequest", fileName);
            // The license is marked deactivated and re-saved only after the request file is
            // written. If writing fails, the activation state is unchanged.
            return rtn == "OK" ? SetActivated(null, false) : rtn;
        }
        //=====================================================

        //Send the request to the activation server and apply its answer. The server's
        //stand-in needs no address.
        public bool ActivateOnline(string server)
        {
            // On confirmation the request itself becomes the terms. It has no ExpirationType,
            // ExpiryDate or UnitsRemaining elements, so SetActivated falls back to "N", "" and 0.
            return SendToServer(CreateRequest("ActivationRequest"), true);
        }

        public bool DeactivateOnline(string server)
        {
            return SendToServer(CreateRequest("DeactivationRequest"), false);
        }

        private bool SendToServer(XElement request, bool activate)
        {
            string reason;
            // A refusal is logged with the reason Confirm gives, and nothing local changes.
            if (ActivationServer.Confirm(request, out reason) == false)
            {
                LogError(reason);
                return false;
            }
            return SetActivated(request, activate) == "OK";
        }
        //=====================================================

        //Read an activation response file; the server's proof in it decides
        public string ProcessActivationResponse(string fileName)
        {
            try
            {
                // The checks run in this order: same product and license, same installation, then
                // confirmation by ActivationServer. The first failure is logged and returned.
                XElement response = XElement.Load(fileName);
                int productID = (int)response.Element("ProductID");
                bool sameLicense = productID == m_productID && (int)response.Element("LicenseID") == m_licenseID;
                m_productID = productID;
                if (sameLicense == false)
                {
                    return LogError("Activation response is for license " + (string)response.Element("SerialNumber") + ", not " + m_serialNumber);
                }
                string installationID = GetInstallationID();
                // The response must carry this machine's current installation ID, so a response
                // made for another machine or license path is refused.
                if ((string)response.Element("InstallationID") != installationID)
                {
                    return LogError("Activation response is for installation " + (string)response.Element("InstallationID") + ", not " + installationID);
                }
                string reason;
                if (ActivationServer.Confirm(response, out reason) == false)
                {
                    return LogError(reason);
                }
                // The response's ExpirationType, ExpiryDate and UnitsRemaining become the new
                // license terms.
                return SetActivated(response, true);
            }
            catch (Exception ex)
            {
                return LogError("Unable to read activation response " + fileName + ": " + ex.Message);
            }
        }
        //=====================================================

        //Mark the license activated, with the terms the server confirmed, or deactivated, and
        //rewrite the license file and its alias
        private unsafe string SetActivated(XElement terms, bool activate)
        {
            // Activation state can only change after a successful load, because SaveLicenseFile
            // writes the loaded members back out.
            if (m_License->m_bLoaded == false)
            {
                return LogError("License not loaded: " + m_ErrMessage);
            }
            m_License->m_bActivated = activate;
            if (activate)
            {
                // Missing terms default to "N", "" and 0. On reload, "N" becomes the stored type
                // character and the empty date becomes expiry ticks of 0.
                m_expirationType = (string)terms.Element("ExpirationType") ?? "N";
                m_expiryDate = (string)terms.Element("ExpiryDate") ?? "";
                m_unitsRemaining = (int?)terms.Element("UnitsRemaining") ?? 0;
            }
            // SaveLicenseFile rewrites the file and its alias, then reloads them, so the native
            // record ends up holding the new activated flag as read from the file.
            return SaveLicenseFile();
        }
        //=====================================================
    }
}
