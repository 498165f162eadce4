using Microsoft.Win32;

namespace IPDiscovery
{
    /// <summary>
    /// The settings kept in the current user's registry key of the program. A value that is not
    /// there yet reads as its default.
    /// </summary>
    static class RegSettings
    {
        private const string c_strKey = "Software\\IPDiscovery";

        // Window bounds: the designer's size at a visible position.
        public static int WindowStateLeft { get { return (int)GetValue("WindowStateLeft", 100); } set { SetValue("WindowStateLeft", value); } }
        public static int WindowStateTop { get { return (int)GetValue("WindowStateTop", 100); } set { SetValue("WindowStateTop", value); } }
        public static int WindowStateWidth { get { return (int)GetValue("WindowStateWidth", 800); } set { SetValue("WindowStateWidth", value); } }
        public static int WindowStateHeight { get { return (int)GetValue("WindowStateHeight", 500); } set { SetValue("WindowStateHeight", value); } }
        public static bool WindowStateMinimized { get { return (int)GetValue("WindowStateMinimized", 0) != 0; } set { SetValue("WindowStateMinimized", value ? 1 : 0); } }
        public static bool WindowStateMaximized { get { return (int)GetValue("WindowStateMaximized", 0) != 0; } set { SetValue("WindowStateMaximized", value ? 1 : 0); } }

        // The address that "Set as Default" stores and "Use Defaults" fills in.
        public static int IPAddress { get { return (int)GetValue("IPAddress", 0); } set { SetValue("IPAddress", value); } }
        public static int SubnetMask { get { return (int)GetValue("SubnetMask", 0); } set { SetValue("SubnetMask", value); } }
        public static int DefaultGateway { get { return (int)GetValue("DefaultGateway", 0); } set { SetValue("DefaultGateway", value); } }

        // The CSV file of the network view.
        public static string IPConfigFile { get { return (string)GetValue("IPConfigFile", ""); } set { SetValue("IPConfigFile", value); } }

        private static object GetValue(string strName, object defaultValue)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(c_strKey))
            {
                return (key == null) ? defaultValue : key.GetValue(strName, defaultValue);
            }
        }

        private static void SetValue(string strName, object value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(c_strKey))
            {
                key.SetValue(strName, value);
            }
        }
    }
}
