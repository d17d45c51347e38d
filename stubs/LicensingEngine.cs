// Stand-in for the native licensing engine (TAPProductLicensing) that ProductLicensing calls.
// The real engine is outside code that can't be had here; this replacement keeps the licence
// record in unmanaged memory, as the engine does, and computes every answer from that record.
// ProductLicensing fills the record when it loads a licence file.

using System;
using System.Runtime.InteropServices;

namespace TAPProductLicensing
{
    /// <summary>
    /// The engine's record of one licence.
    /// </summary>
    internal unsafe struct ProductLicense
    {
        /// <summary>
        /// The first 20 characters of the licence certificate number; the byte at index 20 is
        /// non-zero once the number has been parsed as valid.
        /// </summary>
        public fixed sbyte m_sSerNo[21];
        public bool m_bWritable;
        public bool m_bLoaded;
        public bool m_bActivated;
        /// <summary>
        /// 'N' activated, 'D' trial, 'E' units, 'P' period; 0 when nothing is loaded.
        /// </summary>
        public sbyte m_cExpirationType;
        /// <summary>
        /// Expiry date in ticks; 0 when the licence has none.
        /// </summary>
        public long m_nExpiry;
        public int m_nUnitsRemaining;
        public int m_nTrialPeriod;
    }
}

internal static unsafe class Module1
{
    public static TAPProductLicensing.ProductLicense* LicenseNewInstance()
    {
        TAPProductLicensing.ProductLicense* license = (TAPProductLicensing.ProductLicense*)Marshal.AllocHGlobal(sizeof(TAPProductLicensing.ProductLicense));
        *license = new TAPProductLicensing.ProductLicense();
        return license;
    }

    // Wipes what the engine holds for the record; delete then frees its memory.
    public static void LicenseFreeInstance(TAPProductLicensing.ProductLicense* license)
    {
        *license = new TAPProductLicensing.ProductLicense();
    }

    public static void delete(TAPProductLicensing.ProductLicense* license)
    {
        Marshal.FreeHGlobal((IntPtr)license);
    }

    public static bool LicenseProductLicensingIsTrialLicense(TAPProductLicensing.ProductLicense* license)
    {
        return license->m_cExpirationType == 'D';
    }

    public static bool LicenseProductLicensingIsTimeLimited(TAPProductLicensing.ProductLicense* license)
    {
        return license->m_cExpirationType == 'D' || license->m_cExpirationType == 'P';
    }

    public static bool LicenseProductLicensingIsExpired(TAPProductLicensing.ProductLicense* license)
    {
        return (LicenseProductLicensingIsTimeLimited(license) && DateTime.Today > new DateTime(license->m_nExpiry).Date)
            || (license->m_cExpirationType == 'E' && license->m_nUnitsRemaining <= 0);
    }

    public static bool LicenseProductLicensingIsValid(TAPProductLicensing.ProductLicense* license)
    {
        return license->m_bLoaded && !LicenseProductLicensingIsExpired(license)
            && (LicenseProductLicensingIsTrialLicense(license) || license->m_bActivated);
    }

    public static bool LicenseIsActivated(TAPProductLicensing.ProductLicense* license)
    {
        return license->m_bActivated;
    }

    public static int LicenseGetDaysRemaining(TAPProductLicensing.ProductLicense* license)
    {
        if (license->m_nExpiry == 0)
        {
            return 0;
        }
        return Math.Max(0, (new DateTime(license->m_nExpiry).Date - DateTime.Today).Days);
    }

    public static int LicenseProductLicensingGetUnitsRemaining(TAPProductLicensing.ProductLicense* license)
    {
        return license->m_nUnitsRemaining;
    }

    public static void LicenseProductLicensingSetTrialPeriod(TAPProductLicensing.ProductLicense* license, int period)
    {
        license->m_nTrialPeriod = period;
    }

    public static int LicenseProductLicensingGetTrialPeriod(TAPProductLicensing.ProductLicense* license)
    {
        return license->m_nTrialPeriod;
    }
}
