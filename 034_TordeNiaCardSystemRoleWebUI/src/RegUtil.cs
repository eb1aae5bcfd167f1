/*
 * Reads a string value from a subkey of HKEY_LOCAL_MACHINE, giving null when the key is missing or
 * the value is not a string. Writes a value under HKEY_CURRENT_USER, or under HKEY_LOCAL_MACHINE
 * for any other root text, and creates the subkey first if needed.
 */
using Microsoft.Win32;

namespace TordeNia.CardSystem.Role.WebUI
{
    /// <summary>
    /// Reads and writes the string values BasePage keeps under HKEY_LOCAL_MACHINE.
    /// </summary>
    public static class RegUtil
    {
        public static string GetRegistryValue(string path, string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path))
            {
                return key == null ? null : key.GetValue(name) as string;
            }
        }

        public static void SetRegistryKey(string root, string path, string name, string value)
        {
            RegistryKey hive = root == "HKEY_CURRENT_USER" ? Registry.CurrentUser : Registry.LocalMachine;
            using (RegistryKey key = hive.CreateSubKey(path))
            {
                key.SetValue(name, value);
            }
        }
    }
}
