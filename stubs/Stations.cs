// Stand-in for the PLCs and other stations on the PC's Ethernet adapters, and for the
// communication library that reaches them. No device exists here: each station is a line of a
// text file, named by the environment variable IPDISCOVERY_STATIONS and by default stations.txt
// beside the program. The file is written back after every change, so a change lasts as on a
// real device. A station's program is the files of the folder <file name>/<MAC>/ beside the
// file, and <file name>/<MAC>.log records what was done to it. Nothing is sent onto a network.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Stubs
{
    /// <summary>
    /// One line of the station file: adapter; MAC; IP; subnet; gateway; kind (CPU, CP or another
    /// device); station name; order ID; hardware version; firmware version; operating state.
    /// </summary>
    internal class Station
    {
        public string Adapter;
        public ulong MAC;
        public uint IP;
        public uint SubnetMask;
        public uint Gateway;
        public string Kind;
        public string Name;
        public string OrderID;
        public string HardwareVersion;
        public string FirmwareVersion;
        public string State;
    }

    /// <summary>
    /// What the stations on the adapters answer.
    /// </summary>
    internal static class StationNetwork
    {
        /// <summary>
        /// As a PC's ARP cache: the MAC that answered at an IP address, kept until cleared.
        /// </summary>
        private static Dictionary<uint, ulong> s_arpCache = new Dictionary<uint, ulong>();

        public static string FileName
        {
            get
            {
                string strFile = Environment.GetEnvironmentVariable("IPDISCOVERY_STATIONS");
                if (String.IsNullOrEmpty(strFile))
                {
                    strFile = Path.Combine(Path.GetDirectoryName(typeof(StationNetwork).Assembly.Location), "stations.txt");
                }
                return strFile;
            }
        }

        public static List<Station> Load()
        {
            List<Station> aStations = new List<Station>();
            foreach (string strLine in File.ReadAllLines(FileName))
            {
                if (strLine.Trim().Length == 0 || strLine.StartsWith("#"))
                {
                    continue;
                }
                string[] astrFields = strLine.Split(';');
                Station station = new Station();
                station.Adapter = astrFields[0].Trim();
                station.MAC = Convert.ToUInt64(astrFields[1].Replace(":", "").Trim(), 16);
                station.IP = ParseIP(astrFields[2]);
                station.SubnetMask = ParseIP(astrFields[3]);
                station.Gateway = ParseIP(astrFields[4]);
                station.Kind = astrFields[5].Trim();
                station.Name = astrFields[6].Trim();
                station.OrderID = astrFields[7].Trim();
                station.HardwareVersion = astrFields[8].Trim();
                station.FirmwareVersion = astrFields[9].Trim();
                station.State = astrFields[10].Trim();
                aStations.Add(station);
            }
            return aStations;
        }

        public static List<Station> Discover(string strAdapter)
        {
            return Load().FindAll(s => s.Adapter == strAdapter);
        }

        public static bool Flash(string strAdapter, ulong mac)
        {
            return Apply(s => s.Adapter == strAdapter && s.MAC == mac, s => true, "LEDs flashed");
        }

        /// <summary>
        /// Only a CP takes an address sent to its MAC.
        /// </summary>
        public static bool SetAddress(string strAdapter, ulong mac, uint ip, uint subnetMask, uint gateway)
        {
            return Apply(s => s.Adapter == strAdapter && s.MAC == mac,
                s => s.Kind == "CP" && SetAddress(s, ip, subnetMask, gateway),
                "address set by MAC to " + FormatIP(ip));
        }

        /// <summary>
        /// The MAC that answers at ip: from the cache, else the first station that has it. No
        /// station answers at 0.0.0.0.
        /// </summary>
        public static bool Resolve(uint ip, ref ulong mac)
        {
            if (!s_arpCache.ContainsKey(ip))
            {
                Station station = Load().Find(s => s.IP == ip && ip != 0);
                if (station == null)
                {
                    return false;
                }
                s_arpCache[ip] = station.MAC;
            }
            mac = s_arpCache[ip];
            return true;
        }

        public static void ClearArpCache()
        {
            s_arpCache.Clear();
        }

        /// <summary>
        /// Only a CPU that still has ip, reached through the MAC that answers there, accepts a
        /// connection.
        /// </summary>
        public static StationConnection Connect(uint ip)
        {
            ulong mac = 0;
            if (!Resolve(ip, ref mac))
            {
                return null;
            }
            Station station = Load().Find(s => s.MAC == mac);
            if (station == null || station.IP != ip || station.Kind != "CPU")
            {
                return null;
            }
            return new StationConnection(mac);
        }

        /// <summary>
        /// Finds a station, makes the change, and writes the file and the station's log when the
        /// station takes it.
        /// </summary>
        internal static bool Apply(Predicate<Station> match, Predicate<Station> change, string strLog)
        {
            List<Station> aStations = Load();
            Station station = aStations.Find(match);
            if (station == null || !change(station))
            {
                return false;
            }

            StringBuilder sb = new StringBuilder("# adapter; MAC; IP; subnet; gateway; kind; name; order ID; hardware; firmware; state\n");
            foreach (Station s in aStations)
            {
                sb.AppendFormat("{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10}\n", s.Adapter,
                    BitConverter.ToString(MACBytes(s.MAC)).Replace('-', ':'), FormatIP(s.IP),
                    FormatIP(s.SubnetMask), FormatIP(s.Gateway), s.Kind, s.Name, s.OrderID,
                    s.HardwareVersion, s.FirmwareVersion, s.State);
            }
            File.WriteAllText(FileName, sb.ToString());

            Directory.CreateDirectory(Path.ChangeExtension(FileName, null));
            File.AppendAllText(GetFolder(station.MAC) + ".log", DateTime.Now.ToString("s") + " " + strLog + "\n");
            return true;
        }

        internal static bool SetAddress(Station station, uint ip, uint subnetMask, uint gateway)
        {
            station.IP = ip;
            station.SubnetMask = subnetMask;
            station.Gateway = gateway;
            return true;
        }

        /// <summary>
        /// The folder that holds the station's program.
        /// </summary>
        internal static string GetFolder(ulong mac)
        {
            return Path.Combine(Path.ChangeExtension(FileName, null), mac.ToString("X12"));
        }

        internal static byte[] MACBytes(ulong mac)
        {
            byte[] bytes = BitConverter.GetBytes(mac);
            Array.Reverse(bytes);
            return new List<byte>(bytes).GetRange(2, 6).ToArray();
        }

        internal static byte[] IPBytes(uint ip)
        {
            return new byte[] { (byte)(ip >> 24), (byte)(ip >> 16), (byte)(ip >> 8), (byte)ip };
        }

        private static uint ParseIP(string strIP)
        {
            byte[] bytes = IPAddress.Parse(strIP.Trim()).GetAddressBytes();
            return (uint)(bytes[0] << 24 | bytes[1] << 16 | bytes[2] << 8 | bytes[3]);
        }

        private static string FormatIP(uint ip)
        {
            return new IPAddress(IPBytes(ip)).ToString();
        }
    }

    /// <summary>
    /// A connection to a CPU, which answers by its MAC for as long as it lasts.
    /// </summary>
    internal class StationConnection
    {
        // The operating states as the CPU reports them, and the requests it takes.
        private const int c_nStateStop = 4;
        private const int c_nStateRun = 8;
        private const int c_nRequestStop = 1;
        private const int c_nRequestRun = 3;

        private ulong m_mac;
        private int m_nRequest;

        public StationConnection(ulong mac)
        {
            m_mac = mac;
            m_nRequest = 0;
        }

        public int ReadState()
        {
            return Read().State == "RUN" ? c_nStateRun : c_nStateStop;
        }

        /// <summary>
        /// The request stays pending until the state has followed it.
        /// </summary>
        public bool RequestState(int nRequest)
        {
            if (nRequest != c_nRequestRun && nRequest != c_nRequestStop)
            {
                return false;
            }
            m_nRequest = nRequest;
            string strState = (nRequest == c_nRequestRun) ? "RUN" : "STOP";
            bool bSuccess = Apply(s => { s.State = strState; return true; }, "request " + strState);
            m_nRequest = 0;
            return bSuccess;
        }

        public int ReadPendingRequest()
        {
            return m_nRequest;
        }

        /// <summary>
        /// The address changes only in STOP.
        /// </summary>
        public bool SetAddress(uint ip, uint subnetMask, uint gateway)
        {
            return Apply(s => s.State == "STOP" && StationNetwork.SetAddress(s, ip, subnetMask, gateway),
                "address set over the connection");
        }

        /// <summary>
        /// Addresses 0, STOP, and the program gone.
        /// </summary>
        public bool ResetToFactoryDefaults()
        {
            string strFolder = StationNetwork.GetFolder(m_mac);
            if (Directory.Exists(strFolder))
            {
                Directory.Delete(strFolder, true);
            }
            return Apply(s => { s.State = "STOP"; return StationNetwork.SetAddress(s, 0, 0, 0); },
                "reset to factory defaults");
        }

        /// <summary>
        /// Order ID, hardware version and firmware version.
        /// </summary>
        public string[] ReadIdentity()
        {
            Station station = Read();
            return new string[] { station.OrderID, station.HardwareVersion, station.FirmwareVersion };
        }

        /// <summary>
        /// Copies the program's files into strFolder.
        /// </summary>
        public bool ReadProgram(string strFolder)
        {
            foreach (string strFile in GetProgram())
            {
                File.Copy(strFile, Path.Combine(strFolder, Path.GetFileName(strFile)), true);
            }
            return Apply(s => true, "program read");
        }

        /// <summary>
        /// Replaces the program with the files of strFolder.
        /// </summary>
        public bool WriteProgram(string strFolder)
        {
            string strProgram = StationNetwork.GetFolder(m_mac);
            if (Directory.Exists(strProgram))
            {
                Directory.Delete(strProgram, true);
            }
            Directory.CreateDirectory(strProgram);
            foreach (string strFile in Directory.GetFiles(strFolder))
            {
                File.Copy(strFile, Path.Combine(strProgram, Path.GetFileName(strFile)));
            }
            return Apply(s => true, "program written");
        }

        /// <summary>
        /// Eight blocks: the MAC; the addresses; kind and name; order ID; versions; state; the
        /// program's file names; the log.
        /// </summary>
        public List<byte>[] ReadFaultData()
        {
            Station s = Read();
            List<byte> aAddresses = new List<byte>(StationNetwork.IPBytes(s.IP));
            aAddresses.AddRange(StationNetwork.IPBytes(s.SubnetMask));
            aAddresses.AddRange(StationNetwork.IPBytes(s.Gateway));
            string strLog = StationNetwork.GetFolder(m_mac) + ".log";

            List<byte>[] aBlocks = new List<byte>[] {
                new List<byte>(StationNetwork.MACBytes(s.MAC)),
                aAddresses,
                Ascii(s.Kind + ";" + s.Name),
                Ascii(s.OrderID),
                Ascii(s.HardwareVersion + ";" + s.FirmwareVersion),
                Ascii(s.State),
                Ascii(String.Join("\n", Array.ConvertAll(GetProgram(), Path.GetFileName))),
                Ascii(File.Exists(strLog) ? File.ReadAllText(strLog) : "") };
            Apply(x => true, "fault data read");
            return aBlocks;
        }

        private Station Read()
        {
            return StationNetwork.Load().Find(s => s.MAC == m_mac);
        }

        private bool Apply(Predicate<Station> change, string strLog)
        {
            return StationNetwork.Apply(s => s.MAC == m_mac, change, strLog);
        }

        private string[] GetProgram()
        {
            string strFolder = StationNetwork.GetFolder(m_mac);
            return Directory.Exists(strFolder) ? Directory.GetFiles(strFolder) : new string[0];
        }

        private static List<byte> Ascii(string str)
        {
            return new List<byte>(Encoding.ASCII.GetBytes(str));
        }
    }
}
