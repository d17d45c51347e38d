using Microsoft.Win32;

namespace eBridgeActivation
{
    /// <summary>
    /// Registry access for the settings and the registered products.
    /// </summary>
    public class regUtil
    {
        /// <summary>
        /// The stored text, or "" when the key or the value is missing.
        /// </summary>
        public string readRegVal(RegistryKey root, string path, string valueName)
        {
            using (RegistryKey key = root.OpenSubKey(path))
            {
                object value = key == null ? null : key.GetValue(valueName);
                return value == null ? "" : value.ToString();
            }
        }

        /// <summary>
        /// Creates parentPath\subKey and stores the value there.
        /// </summary>
        public void createRegKey(RegistryKey root, string parentPath, string subKey, string valueName, string value)
        {
            using (RegistryKey key = root.CreateSubKey(parentPath + @"\" + subKey))
            {
                key.SetValue(valueName, value);
            }
        }

        /// <summary>
        /// The names of the values under the key, empty when the key is missing.
        /// </summary>
        public string[] readKeyValues(RegistryKey root, string path)
        {
            using (RegistryKey key = root.OpenSubKey(path))
            {
                return key == null ? new string[0] : key.GetValueNames();
            }
        }
    }
}
