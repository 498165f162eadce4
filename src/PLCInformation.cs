/*
 * Builds a short text report about one object and writes it to the path given at construction.
 * Dump first lets ReportHardware rebuild the shared buffer, then writes it out in one step, so
 * Dump needs the path constructor. The other helpers do not touch instance state. They format a
 * byte list as a hex dump, copy bytes into a string, and map a part order number to a readable
 * description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace IPDiscovery
{
    partial class PLCInformation
    {
        /// <summary>
        /// The line break is fixed as CR LF on every platform, and Environment.NewLine is not used.
        /// </summary>
        private const string NewLine = "\r\n";

        /// <summary>
        /// This is the target path for Dump. It stays null when the parameterless constructor is
        /// used, and WriteAllText rejects a null path.
        /// </summary>
        private string m_strFile;
        /// <summary>
        /// ReportHardware fills this buffer and Dump reads it, so it holds only the most recent
        /// report.
        /// </summary>
        private StringBuilder m_sb;

        public PLCInformation(string strFile)
        {
            m_strFile = strFile;
        }

        public PLCInformation()
        {
        }

        #region File
        /// <summary>
        /// The file is rebuilt and overwritten on each call. The result is always true, and
        /// failures from the file write surface as exceptions rather than as false.
        /// </summary>
        public unsafe bool Dump(OMS.Object* pASRoot)
        {
            ReportHardware(pASRoot);
            // WriteAllText creates the file or replaces any existing content with the whole report
            // at once.
            System.IO.File.WriteAllText(m_strFile, m_sb.ToString());
            return true;
        }

        /// <summary>
        /// Starts the report with what the object at pASRoot holds: whether it is configured, its
        /// size and its hash.
        /// </summary>
        private unsafe void ReportHardware(OMS.Object* pASRoot)
        {
            // A new builder on each call drops the previous report, so repeated Dump calls do not
            // pile up text.
            m_sb = new StringBuilder();
            m_sb.Append("Hardware" + NewLine);
            // A throwaway DNNTree is used only to run its flag test on this object.
            m_sb.Append("Configured: " + new DNNTree().GetConfigured(pASRoot) + NewLine);
            m_sb.Append("Size: " + Module1.dom(pASRoot) + NewLine);
            // X8 gives uppercase hex padded to at least eight digits; for example, a value of
            // 0x1A2B prints as 00001A2B.
            m_sb.Append("Hash: " + Module1.dpr(pASRoot).ToString("X8") + NewLine);
        }

        /// <summary>
        /// Produces a hex dump with 16 bytes per row, each row prefixed by its starting offset. For
        /// 20 bytes the output is a CR LF, then "0000: " followed by 16 bytes, then a CR LF, then
        /// "0010: " followed by the last 4 bytes, then a final CR LF. An empty list yields only the
        /// final CR LF.
        /// </summary>
        public string GetDump(List<byte> aData)
        {
            const int row_length = 16;
            // This local builder shares the field's name and hides it, so the report buffer is
            // left untouched. The capacity of 50000 is only an initial size.
            StringBuilder m_sb = new StringBuilder(50000);
            for (int offset = 0; offset < aData.Count; offset++)
            {
                if ((offset % row_length) == 0)
                {
                    // Each row is labelled with the offset of its first byte, which is a multiple
                    // of 16.
                    int row = offset;
                    // X4 is a minimum width, so offsets of 0x10000 and above print with more than
                    // four digits.
                    m_sb.Append(String.Format("{0}{1}: ", NewLine, row.ToString("X4")));
                }
                byte input = aData[offset];
                // Each byte takes two uppercase hex digits plus a space, so every row ends with a
                // trailing space.
                m_sb.Append(String.Format("{0} ", input.ToString("X2")));
            }
            m_sb.Append(NewLine);
            return m_sb.ToString();
        }

        /// <summary>
        /// Copies length bytes starting at offset into a string, turning each byte into the char
        /// with the same code and applying no text decoding. For example, bytes 0x41 and 0x42 at
        /// offset 3 with length 2 give "AB". A length of zero or less gives an empty string, and a
        /// range past the array end throws IndexOutOfRangeException.
        /// </summary>
        public string GetString(int offset, int length, byte[] aData)
        {
            string strASCIIvalue = "";
            for (int i = 0; i < length; i++)
            {
                strASCIIvalue = strASCIIvalue + (char)aData[i + offset];
            }
            return strASCIIvalue;
        }
        #endregion

        #region Hardware data
        /// <summary>
        /// Looks up a description for a part order number and returns "Unknown" when no entry
        /// matches. The table covers more than CPUs: signal boards, signal modules, communication
        /// modules, adapters, a power supply and a switch. Matching is exact and case-sensitive
        /// after cleanup, and a null argument throws at the first Replace call.
        /// </summary>
        protected string GetCPUType(string strOrderID)
        {
            // All apostrophes are removed and outer whitespace is trimmed, so "'6ES7
            // 211-1AD30-0XB0' " matches. Inner spaces are kept, however, so "6ES7211-1AD30-0XB0"
            // does not.
            strOrderID = strOrderID.Replace("'", "");
            strOrderID = strOrderID.Trim();
            string strType = "Unknown";
            if (strOrderID == "6ES7 211-1AD30-0XB0")
                strType = "CPU 1211C DCDCDC";
            else if (strOrderID == "6ES7 211-1HD30-0XB0")
                strType = "CPU 1211C DCDCRly";
            else if (strOrderID == "6ES7 211-1BD30-0XB0")
                strType = "CPU 1211C ACDCRly";
            else if (strOrderID == "6ES7 212-1AD30-0XB0")
                strType = "CPU 1212C DCDCDC";
            else if (strOrderID == "6ES7 212-1HD30-0XB0")
                strType = "CPU 1212C DCDCRly";
            else if (strOrderID == "6ES7 212-1BD30-0XB0")
                strType = "CPU 1212C ACDCRly";
            else if (strOrderID == "6ES7 214-1AE30-0XB0")
                strType = "CPU 1214C DCDCDC";
            else if (strOrderID == "6ES7 214-1HE30-0XB0")
                strType = "CPU 1214C DCDCRly";
            else if (strOrderID == "6ES7 214-1BE30-0XB0")
                strType = "CPU 1214C ACDCRly";
            else if (strOrderID == "6ES7 221-3BD30-0XB0")
                strType = "SB 1221 200khz 4x24 VDC Input";
            else if (strOrderID == "6ES7 221-3AD30-0XB0")
                strType = "SB 1221 200khz 4x5 VDC Input";
            else if (strOrderID == "6ES7 222-1BD30-0XB0")
                strType = "SB 1222 200khz 4x24 VDC Output";
            else if (strOrderID == "6ES7 222-1AD30-0XB0")
                strType = "SB 1222 200khz 4x5 VDC Output";
            else if (strOrderID == "6ES7 223-0BD30-0XB0")
                strType = "SB 1223 2x24 VDC Input(Sink)/ 2x24 VDC Output(Source)";
            else if (strOrderID == "6ES7 223-3BD30-0XB0")
                strType = "SB 1223 200khz 2x24 VDC Input(Source)/ 2x24 VDC Output(Sink/Source)";
            else if (strOrderID == "6ES7 223-3AD30-0XB0")
                strType = "SB 1223 200khz 2x5 VDC Input(Source)/ 2x5 VDC Output(Sink/Source)";
            else if (strOrderID == "6ES7 232-4HA30-0XB0")
                strType = "SB 1232 1 Analog Output";
            else if (strOrderID == "6ES7 231-4HA30-0XB0")
                strType = "SB 1231 1 Analog Input";
            else if (strOrderID == "6ES7 231-5QA30-0XB0")
                strType = "SB 1231 1 Analog Input Thermocouple";
            else if (strOrderID == "6ES7 231-5PA30-0XB0")
                strType = "SB 1231 1 Analog Input RTD";
            else if (strOrderID == "6ES7 221-1BF30-0XB0")
                strType = "SM 1221 8x24 VDC Input(Sink/Source)";
            else if (strOrderID == "6ES7 221-1BH30-0XB0")
                strType = "SM 1221 16x24 VDC Input(Sink/Source)";
            else if (strOrderID == "6ES7 222-1BF30-0XB0")
                strType = "SM 1222 8x24 VDC Output(Source)";
            else if (strOrderID == "6ES7 222-1BH30-0XB0")
                strType = "SM 1222 16x24 VDC Output(Source)";
            else if (strOrderID == "6ES7 222-1HF30-0XB0")
                strType = "SM 1222 8xRelay Output";
            else if (strOrderID == "6ES7 222-1HH30-0XB0")
                strType = "SM 1222 16xRelay Output";
            else if (strOrderID == "6ES7 223-1BH30-0XB0")
                strType = "SM 1223 8x24 VDC Input(Sink/Source)/8x24 VDC Output(Source)";
            else if (strOrderID == "6ES7 223-1BL30-0XB0")
                strType = "SM 1223 16x24 VDC Input(Sink/Source)/16x24 VDC Output(Source)";
            else if (strOrderID == "6ES7 223-1PH30-0XB0")
                strType = "SM 1223 8x24 VDC Input(Sink/Source)/8xRelay Output";
            else if (strOrderID == "6ES7 223-1PL30-0XB0")
                strType = "SM 1223 16x24 VDC Input(Sink/Source)/16xRelay Output";
            else if (strOrderID == "6ES7 223-1QH30-0XB0")
                strType = "SM 1223 8x120/230 VAC Input(Sink/Source)/8xRelay Outputs";
            else if (strOrderID == "6ES7 231-4HD30-0XB0")
                strType = "SM 1231 4xAnalog Input";
            else if (strOrderID == "6ES7 231-4HF30-0XB0")
                strType = "SM 1231 8xAnalog Input";
            else if (strOrderID == "6ES7 232-4HB30-0XB0")
                strType = "SM 1232 2xAnalog Output";
            else if (strOrderID == "6ES7 232-4HD30-0XB0")
                strType = "SM 1232 4xAnalog Output";
            else if (strOrderID == "6ES7 234-4HE30-0XB0")
                strType = "SM 1234 4xAnalog Input/2xAnalog Output";
            else if (strOrderID == "6ES7 231-5QD30-0XB0")
                strType = "SM 1231 TC 4x16 bit";
            else if (strOrderID == "6ES7 231-5QF30-0XB0")
                strType = "SM 1231 TC 8x16 bit";
            else if (strOrderID == "6ES7 231-5PD30-0XB0")
                strType = "SM 1231 RTD 4x16 bit";
            else if (strOrderID == "6ES7 231-5PF30-0XB0")
                strType = "SM 1231 RTD 8x16 bit";
            else if (strOrderID == "6ES7 241-1AH30-0XB0")
                strType = "CM 1241 RS232";
            else if (strOrderID == "6ES7 241-1CH30-0XB0")
                strType = "CM 1241 RS485";
            else if (strOrderID == "6GK7 243-5DX30-0XE0")
                strType = "CM 1243-5 RS485";
            else if (strOrderID == "6GK7 242-5DX30-0XE0")
                strType = "CM 1242-5 RS485";
            else if (strOrderID == "6GK7 242-7KX30-0XE0")
                strType = "CP 1242-7 GPRS";
            else if (strOrderID == "6NH9 860-1AA00")
                strType = "ANT794-4MR GSM/GPRS antenna";
            else if (strOrderID == "6ES7 972-0EB00-0XA0")
                strType = "TSAIE Basic Teleservice Adapter";
            else if (strOrderID == "6ES7 972-0MD00-0XA0")
                strType = "TS Module ISDN";
            else if (strOrderID == "6ES7 972-0MG00-0XA0")
                strType = "GSM/GPRS Media Adapter";
            else if (strOrderID == "6ES7 972-0MM00-0XA0")
                strType = "Analog Media Modem Adapter";
            else if (strOrderID == "6ES7 972-0MS00-0XA0")
                strType = "TSAIE Basic TS Module RS232";
            else if (strOrderID == "6ES7 241-1CH30-1XB0")
                strType = "CB 1241 RS485";
            else if (strOrderID == "6ES7 972-0BA11-0XA0")
                strType = "RS485 network bus connector, vertical cable outlet";
            else if (strOrderID == "6EP1 332-1SH71")
                strType = "PM 1207 power supply";
            else if (strOrderID == "6GK7 277-1AA00-0AA0")
                strType = "CSM 1277 Ethernet switch - 4 ports";
            else if (strOrderID == "6ES7 231-5PB30-0XB0")
                strType = "Compass SM 1231 AI2xRTD";
            // The first matching branch sets the text; if none matches, the default "Unknown" is
            // returned.
            return strType;
        }
        #endregion
    }
}
