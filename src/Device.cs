using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using S71200Comm;
using Stubs;

namespace IPDiscovery
{
    /// <summary>
    /// Reaches the devices on the PG/PC interface: discovery and addressing by MAC, and the
    /// commands a CPU takes over a connection by IP. Every exchange goes through the
    /// communication library (here its stand-in, StationNetwork).
    /// </summary>
    class Device
    {
        private const string c_strAccessPoint = "Software\\Siemens\\SINEC\\LogNames\\S7ONLINE";

        /// <summary>
        /// The operating states under the names the device view shows.
        /// </summary>
        private static readonly Dictionary<int, string> s_mapStates = new Dictionary<int, string>
        {
            { CPUStates.TYPE_CPUSTATE_NOTSUPPORTED, "NotSupported" },
            { CPUStates.TYPE_CPUSTATE_STOPFWUPDATE, "StopFwUpdate" },
            { CPUStates.TYPE_CPUSTATE_STOPSELFINITIALIZATION, "StopSelfInitialization" },
            { CPUStates.TYPE_CPUSTATE_STOP, "STOP" },
            { CPUStates.TYPE_CPUSTATE_STARTUP, "Startup" },
            { CPUStates.TYPE_CPUSTATE_RUN, "RUN" },
            { CPUStates.TYPE_CPUSTATE_RUNREDUNDANT, "RunRedundant" },
            { CPUStates.TYPE_CPUSTATE_HALT, "Halt" },
            { CPUStates.TYPE_CPUSTATE_LINKUP, "LinkUp" },
            { CPUStates.TYPE_CPUSTATE_UPDATE, "Update" },
            { CPUStates.TYPE_CPUSTATE_DEFECTIVE, "Defective" },
            { CPUStates.TYPE_CPUSTATE_ERRORSEARCH, "ErrorSearch" },
            { CPUStates.TYPE_CPUSTATE_NOPOWER, "NoPower" },
            { CPUStates.TYPE_CPUSTATE_CIR, "CiR" },
            { CPUStates.TYPE_CPUSTATE_STOPWITHOUTODIS, "STOPwithoutODIS" },
            { CPUStates.TYPE_CPUSTATE_RUNODIS, "RunODIS" }
        };

        /// <summary>
        /// The open connection, or null.
        /// </summary>
        private StationConnection m_connection;

        public Device()
        {
            m_connection = null;
        }

        /// <summary>
        /// Copies the tool's own access point into the default one, then checks that the default
        /// access point names an interface of the type TCP/IP.
        /// </summary>
        public bool Check_PG_PC_Settings()
        {
            Module1.SyncS7Online();
            return GetPG_PC_Interface().Length > 0 && "TCP/IP".Equals(GetAccessPointValue("CP_TYPE"));
        }

        /// <summary>
        /// The name of the interface the default access point names, or an empty string.
        /// </summary>
        public string GetPG_PC_Interface()
        {
            object name = GetAccessPointValue("LogDevice");
            return (name == null) ? "" : name.ToString();
        }

        private static object GetAccessPointValue(string strName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(c_strAccessPoint))
            {
                return (key == null) ? null : key.GetValue(strName);
            }
        }

        /// <summary>
        /// The stations that answer on the adapter. Devices that are neither a CPU nor a CP are
        /// read-only: the tool does not manage them.
        /// </summary>
        public List<TreeData> FindDevices(string strNameOfNIC)
        {
            List<TreeData> aData = new List<TreeData>();
            foreach (Station station in StationNetwork.Discover(strNameOfNIC))
            {
                TreeData data = new TreeData();
                data.NameOfNIC = strNameOfNIC;
                data.NameOfStation = station.Name;
                data.TypeOfStation = station.Kind;
                data.MACAddress = station.MAC;
                data.IPAddress = station.IP;
                data.SubnetMask = station.SubnetMask;
                data.DefaultGateway = station.Gateway;
                data.ReadOnly = (station.Kind != "CPU" && station.Kind != "CP");
                aData.Add(data);
            }
            return aData;
        }

        /// <summary>
        /// Every caller passes false as bPassword: no password is offered.
        /// </summary>
        public bool Connect(uint ipAddress, bool bPassword)
        {
            m_connection = StationNetwork.Connect(ipAddress);
            return (m_connection != null);
        }

        public void Disconnect()
        {
            m_connection = null;
        }

        public int GetCPUState()
        {
            return m_connection.ReadState();
        }

        /// <summary>
        /// 3 requests RUN and 1 requests STOP.
        /// </summary>
        public bool SetCPUStateReq(int nRequest)
        {
            return m_connection.RequestState(nRequest);
        }

        /// <summary>
        /// The request still pending, 0 once done.
        /// </summary>
        public int GetCPUStateReq()
        {
            return m_connection.ReadPendingRequest();
        }

        public bool ChangeIPAddress(uint ipAddress, uint subnetMask, uint defaultGateway)
        {
            return m_connection.SetAddress(ipAddress, subnetMask, defaultGateway);
        }

        public bool ResetToFactoryDefaults()
        {
            return m_connection.ResetToFactoryDefaults();
        }

        public bool FlashLEDs(string strNameOfNIC, ulong macAddress)
        {
            return StationNetwork.Flash(strNameOfNIC, macAddress);
        }

        public bool SetIPFromMAC(string strNameOfNIC, ulong macAddress, uint ipAddress, uint subnetMask, uint defaultGateway)
        {
            return StationNetwork.SetAddress(strNameOfNIC, macAddress, ipAddress, subnetMask, defaultGateway);
        }

        /// <summary>
        /// True when a device answers at ipAddress; macAddress is then the MAC that answered.
        /// </summary>
        public bool IsIPReachable(uint ipAddress, ref ulong macAddress)
        {
            return StationNetwork.Resolve(ipAddress, ref macAddress);
        }

        /// <summary>
        /// True when no station on the adapter answers at ipAddress.
        /// </summary>
        public bool CheckUniqueness(string strNameOfNIC, uint ipAddress, uint subnetMask)
        {
            return !StationNetwork.Discover(strNameOfNIC).Exists(s => s.IP == ipAddress);
        }

        public void ClearArpCache()
        {
            StationNetwork.ClearArpCache();
        }

        /// <summary>
        /// Order ID, hardware version, firmware version and operating state of the CPU at
        /// ipAddress; "?" for each when no CPU answers.
        /// </summary>
        public string[] GetSZL(string strNameOfNIC, uint ipAddress)
        {
            string[] strResult = new string[] { "?", "?", "?", "?" };
            if (Connect(ipAddress, false))
            {
                m_connection.ReadIdentity().CopyTo(strResult, 0);
                strResult[3] = s_mapStates[m_connection.ReadState()];
                Disconnect();
            }
            return strResult;
        }

        /// <summary>
        /// Copies the program of the CPU at ipAddress into strFolder.
        /// </summary>
        public bool Upload(string strFolder, uint ipAddress)
        {
            bool bSuccess = Connect(ipAddress, false);
            if (bSuccess)
            {
                bSuccess = m_connection.ReadProgram(strFolder);
                Disconnect();
            }
            return bSuccess;
        }

        /// <summary>
        /// Replaces the program of the CPU at ipAddress with the files of strFolder.
        /// </summary>
        public bool Download(string strFolder, uint ipAddress)
        {
            bool bSuccess = Connect(ipAddress, false);
            if (bSuccess)
            {
                bSuccess = m_connection.WriteProgram(strFolder);
                Disconnect();
            }
            return bSuccess;
        }

        /// <summary>
        /// Writes the eight fault-capture blocks of the CPU at ipAddress to strFolder, each to
        /// its own file as a hex dump.
        /// </summary>
        public bool SaveDumpData(uint ipAddress, string strFolder)
        {
            bool bSuccess = Connect(ipAddress, false);
            if (bSuccess)
            {
                PLCInformation information = new PLCInformation();
                List<byte>[] aBlocks = m_connection.ReadFaultData();
                for (int i = 0; i < aBlocks.Length; i++)
                {
                    string strFile = Path.Combine(strFolder, String.Format("FaultData{0}.txt", i + 1));
                    File.WriteAllText(strFile, information.GetDump(aBlocks[i]));
                }
                Disconnect();
            }
            return bSuccess;
        }
    }
}
