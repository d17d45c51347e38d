// Stand-in for the activation server, which can't be had here. It needs no network and no
// address, and it refuses every request: an online activation or deactivation, and the server's
// proof in an activation response file. The reason it gives names the request's licence.

using System.Xml.Linq;

namespace ProductLicensingLibrary
{
    internal static class ActivationServer
    {
        /// <summary>
        /// Asks the server to confirm a request or a response file; false with the reason when
        /// it does not.
        /// </summary>
        public static bool Confirm(XElement message, out string reason)
        {
            reason = "Activation server refused " + message.Name.LocalName + " for license "
                + (string)message.Element("SerialNumber") + " (license ID " + (string)message.Element("LicenseID") + ")";
            return false;
        }
    }
}
