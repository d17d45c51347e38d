// Stand-in for a licensed product, the host program that this activation client serves. Such a
// product registers itself when it is installed and loads its licence through
// ProductLicensingLibrary when it starts; this program does both for the one product named on its
// command line, then prints what the status calls answer. It builds trial licences only.
//
// Usage: LicensedProduct <name> <prefix> <licence path> <password> <trial days> [<alias path>]

using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using ProductLicensingLibrary;

namespace LicensedProduct
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 5)
            {
                Console.Error.WriteLine("Usage: LicensedProduct <name> <prefix> <licence path> <password> <trial days> [<alias path>]");
                return 2;
            }

            // The registered entry: name^prefix^licence path^password[^alias path]
            byte[] entry = Encoding.UTF8.GetBytes(string.Join("^", args.Take(4).Concat(args.Skip(5))));
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\e-BRIDGE\Licensing\Licenses"))
            {
                key.SetValue(args[0], ProtectedData.Protect(entry, null, DataProtectionScope.LocalMachine), RegistryValueKind.Binary);
            }

            using (ProductLicensing pl = new ProductLicensing(args[0], args[1], args[2], args[3]))
            {
                if (args.Length > 5)
                {
                    pl.SetAliasFilePath(Path.GetDirectoryName(args[5]));
                    pl.SetAliasFileName(Path.GetFileName(args[5]));
                }
                pl.SetTrialPeriod(Convert.ToInt32(args[4]));
                Console.WriteLine("LoadLicenseFile: " + pl.LoadLicenseFile());
                Console.WriteLine("IsValid: " + pl.IsValid());
                Console.WriteLine("IsTrial: " + pl.IsTrial());
                Console.WriteLine("IsTimeLimited: " + pl.IsTimeLimited());
                Console.WriteLine("IsExpired: " + pl.IsExpired());
                Console.WriteLine("IsActivated: " + pl.IsActivated());
                Console.WriteLine("GetDaysRemaining: " + pl.GetDaysRemaining());
                Console.WriteLine("GetUnitsRemaining: " + pl.GetUnitsRemaining());
                Console.WriteLine("GetTrialPeriod: " + pl.GetTrialPeriod());
                Console.WriteLine("IsLicenseWritable: " + pl.IsLicenseWritable());
                Console.WriteLine("IsValidSerialNumber: " + pl.IsValidSerialNumber());
            }
            return 0;
        }
    }
}
