/*
 * Reports whether an object counts as configured by testing the highest bit of its flags word. The
 * constructor that takes a path also stores it and starts a text buffer with a separator line.
 */
using System;
using System.Linq;
using System.Text;

namespace IPDiscovery
{
    class DNNTree
    {
        /// <summary>
        /// int.MinValue has only the sign bit set, so this mask tests bit 31 of the flags.
        /// </summary>
        private const int c_flagHasConfiguration = int.MinValue;

        private int m_level;
        private string m_strFile;
        private StringBuilder m_sb;

        public DNNTree(string strFile)
        {
            m_strFile = strFile;
            m_sb = new StringBuilder(10000);
            m_sb.Append("----------------------------------\r\n");
        }

        public DNNTree()
        {
            m_level = 0;
        }

        public unsafe string GetConfigured(OMS.Object* pObject)
        {
            string configured;
            if ((pObject->flags & c_flagHasConfiguration) == 0)
            {
                configured = "No";
            }
            else
            {
                configured = "Yes";
            }
            return configured;
        }
    }
}
