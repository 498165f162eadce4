/*
 * Holds the data for one station: the adapter name, the station name and type, the MAC, IP, subnet
 * mask and gateway as raw integers, and a read-only flag. Every field is exposed through plain
 * get/set properties without validation.
 */
namespace IPDiscovery
{
    class TreeData
    {
        private string m_strNameOfNIC;
        private string m_strNameOfStation;
        private string m_strTypeOfStation;
        /// <summary>
        /// The MAC address is kept in a 64-bit integer.
        /// </summary>
        private ulong m_macAddress;
        /// <summary>
        /// IPv4 values are kept as 32-bit integers, and this class does not fix which octet sits in
        /// which byte.
        /// </summary>
        private uint m_ipAddress;
        private uint m_subnetMask;
        private uint m_defaultGateway;
        private bool m_readOnly;

        public TreeData()
        {
            // Strings start empty rather than null, so callers can read them without null checks.
            string strDefault = "";
            m_strNameOfNIC = strDefault;
            m_strNameOfStation = strDefault;
            m_strTypeOfStation = strDefault;
            m_macAddress = 0;
            m_ipAddress = 0;
            m_subnetMask = 0;
            m_defaultGateway = 0;
            m_readOnly = false;
        }

        public string NameOfNIC { get { return m_strNameOfNIC; } set { m_strNameOfNIC = value; } }
        public string NameOfStation { get { return m_strNameOfStation; } set { m_strNameOfStation = value; } }
        public string TypeOfStation { get { return m_strTypeOfStation; } set { m_strTypeOfStation = value; } }
        public ulong MACAddress { get { return m_macAddress; } set { m_macAddress = value; } }
        public uint IPAddress { get { return m_ipAddress; } set { m_ipAddress = value; } }
        public uint SubnetMask { get { return m_subnetMask; } set { m_subnetMask = value; } }
        public uint DefaultGateway { get { return m_defaultGateway; } set { m_defaultGateway = value; } }
        /// <summary>
        /// ReadOnly only stores the flag. Nothing here stops the other properties from being set
        /// when it is true.
        /// </summary>
        public bool ReadOnly { get { return m_readOnly; } set { m_readOnly = value; } }

        public uint ConvertValue(string value)
        {
            uint newValue = 0;
            return newValue;
        }
    }
}
