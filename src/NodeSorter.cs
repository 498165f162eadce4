using System.Collections;
using System.Windows.Forms;

namespace IPDiscovery
{
    /// <summary>
    /// Orders the tree. Nodes of different kinds go by image index, so Readme stays before the
    /// adapter and the refresh node stays first under it. Devices go by IP address as a number,
    /// and devices without an address by MAC.
    /// </summary>
    class NodeSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            TreeNode nodeX = (TreeNode)x;
            TreeNode nodeY = (TreeNode)y;
            TreeData dataX = nodeX.Tag as TreeData;
            TreeData dataY = nodeY.Tag as TreeData;

            if (nodeX.ImageIndex != nodeY.ImageIndex || dataX == null || dataY == null)
            {
                return nodeX.ImageIndex.CompareTo(nodeY.ImageIndex);
            }

            int nResult = dataX.IPAddress.CompareTo(dataY.IPAddress);
            if (nResult == 0)
            {
                nResult = dataX.MACAddress.CompareTo(dataY.MACAddress);
            }
            return nResult;
        }
    }
}
