/*
 * Holds one licensed product's identity, licence keys, site contact details and status as public
 * string fields, with no logic of its own. Even counts and days, such as daysRemaining or
 * noOfMfps, are stored as text, so any arithmetic on them needs parsing first.
 */
namespace eBridgeActivation
{
    /// <summary>
    /// The details of one licensed product, as frmMain lists and edits them.
    /// </summary>
    public class LicDetails
    {
        public string prodName;
        public string prodPrefix;
        public string prodId;
        public string prodSerialNumber;
        public string licId;
        public string licPwd;
        public string soloPwd;
        public string copyType;
        public string pathToFile;
        public string pathToAlias;
        public string company;
        public string contact;
        public string street;
        public string city;
        public string state;
        public string postcode;
        public string region;
        public string phone;
        public string email;
        public string installationId;
        public string additionalData;
        public string expirationType;
        public string expiryDate;
        public string daysRemaining;
        public string unitsRemaining;
        public string noOfMfps;
        public string noOfComputers;
    }
}
