//Product licensing class

using System;
using ProductLicensingLibrary;
using Microsoft.Win32;

namespace ProductLicensingLibrary
{
    public unsafe partial class ProductLicensing : IDisposable
    {
        // Unmanaged code license data structure
        private unsafe TAPProductLicensing.ProductLicense* m_License;

        public string m_companyName;
        public string m_userName;
        public string m_telephone;
        public string m_emailAddress;
        public string m_postalAddress;
        public string m_city;
        public string m_state;
        public string m_postcode;
        public string m_region;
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
        public string m_ErrMessage;
        public string m_LogFileName;
        public string m_LogFilePath;
        public string m_AliasFileName;
        public string m_AliasFilePath;
        private string m_productName;
        private string m_productPrefix;
        private string m_licenseFilePath;
        private string m_licenseFilePwd;
        private string m_licenseRegion;
        private string m_copyProtection;
        private string m_product;
        private string m_version;
        private bool m_validSerialNumber;
        private bool m_activationRequested;
        private bool m_activated;
        private bool m_verified;

        /// <summary>
        /// Frees the native record and clears the pointer, so a second call finds null and does
        /// nothing instead of freeing twice.
        /// </summary>
        unsafe void ReleaseUnmanagedResources()
        {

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
            // Forwards to the overload with true as its argument.
            return LoadLicenseFile(true);
        }
        //=====================================================
        
        //determine if license is valid
        public unsafe bool IsValid()
        {
            // This and the other queries pass m_License straight to native code without a null
            // check, so call them only while it is set, before disposal.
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
            // Validity rests only on the byte at index 20 of the native serial field being
            // non-zero. This dereferences m_License directly, so a null record faults here.
            return m_License->m_sSerNo[20] != 0;
        }

        //=====================================================

        //determine if license can be written to a new file.
        public unsafe bool IsLicenseWritable()
        {
            // Also dereferences m_License directly, so it must not be called after disposal.
            return m_License->m_bWritable;
        }

        //=====================================================

        //set trial period when building a trial license
        public unsafe void SetTrialPeriod(int period)
        {
            // No range check is made here; zero or negative values are passed through as given.
            Module1.LicenseProductLicensingSetTrialPeriod(m_License, period);
        }
        //=====================================================

        //get trial period for a trial license
        public unsafe int GetTrialPeriod()
        {
            return Module1.LicenseProductLicensingGetTrialPeriod(m_License);
        }
        //=====================================================
    }
}
