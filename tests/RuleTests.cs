/*
 * Checks the rules the jobs rest on, apart from the main window's flows: Tools converting
 * addresses and MACs both ways and rejecting bad text, NodeSorter's order, the PG/PC interface
 * check, IPAddressControl clamping its fields, and Set on a running CPU stopping it and starting
 * it again.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using IPDiscovery;

namespace Tests
{
    /// <summary>
    /// The rules the jobs rest on.
    /// </summary>
    [TestFixture]
    public class RuleTests : Harness
    {
        [Test]
        public void ToolsConvertAddressesBothWaysAndRejectBadText()
        {
            Tools tools = new Tools(0);

            Assert.AreEqual("192.168.0.1", tools.ConvertIP(0xC0A80001));
            Assert.AreEqual(0xC0A80001, tools.ParseIP(" 192.168.0.1 "));
            // MACs print as upper-case hex pairs joined by " : ", and parsing accepts lower case.
            Assert.AreEqual("02 : 00 : 0A : FF : 00 : 01", tools.ConvertMAC(0x02000AFF0001));
            Assert.AreEqual(0x02000AFF0001, tools.ParseMAC("02 : 00 : 0a : FF : 00 : 01"));

            // Too few parts or a non-digit give FormatException; a part past a byte, such as 256
            // or hex 100, gives OverflowException.
            Assert.Throws<FormatException>(() => tools.ParseIP("192.168.0"));
            Assert.Throws<FormatException>(() => tools.ParseIP("192.168.x.1"));
            Assert.Throws<OverflowException>(() => tools.ParseIP("192.168.0.256"));
            Assert.Throws<FormatException>(() => tools.ParseMAC("02 : 00 : 00 : 00 : 01"));
            Assert.Throws<FormatException>(() => tools.ParseMAC("02 : 00 : 00 : 00 : 00 : 0G"));
            Assert.Throws<OverflowException>(() => tools.ParseMAC("02 : 00 : 00 : 00 : 00 : 100"));
        }

        [Test]
        public void NodeSorterKeepsReadmeAndRefreshFirstAndOrdersDevicesByNumber()
        {
            TreeView tree = new TreeView();
            tree.Nodes.Add(new TreeNode("adapter", 1, 1));
            tree.Nodes.Add(new TreeNode("Readme", 0, 0));
            // MACs count down from ...FF, so the two zero addresses get ...FE and ...FC.
            foreach (uint ip in new uint[] { 0xC0A8000A, 0, 0xC0A80009, 0 })
            {
                TreeData data = new TreeData();
                data.IPAddress = ip;
                data.MACAddress = 0x0200000000FF - (ulong)tree.Nodes[0].Nodes.Count;
                TreeNode node = new TreeNode(ip.ToString(), 3, 3);
                node.Tag = data;
                tree.Nodes[0].Nodes.Add(node);
            }
            tree.Nodes[0].Nodes.Add(new TreeNode("refresh", 2, 2));

            // Setting TreeViewNodeSorter sorts the tree at once, so no Sort call is needed.
            tree.TreeViewNodeSorter = new NodeSorter();

            Assert.AreEqual(new[] { "Readme", "adapter" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            // Texts are raw numbers: 3232235529 is 0xC0A80009. Nodes without an address come
            // before addressed ones.
            Assert.AreEqual(new[] { "refresh", "0", "0", "3232235529", "3232235530" },
                tree.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            // Between two nodes without an address, the lower MAC (...FC) comes first.
            Assert.Less(((TreeData)tree.Nodes[1].Nodes[1].Tag).MACAddress, ((TreeData)tree.Nodes[1].Nodes[2].Tag).MACAddress);
        }

        [Test]
        public void SettingsNeedAnInterfaceOfTheTypeTCPIP()
        {
            // The harness's default access point passes; a non-TCP/IP type or an empty interface
            // fails.
            Assert.IsTrue(new Device().Check_PG_PC_Settings());

            SetAccessPoint("eth0", "MPI");
            Assert.IsFalse(new Device().Check_PG_PC_Settings());

            SetAccessPoint("", "TCP/IP");
            Assert.IsFalse(new Device().Check_PG_PC_Settings());
        }

        [Test]
        public void AddressFieldsKeepToByteValues()
        {
            S71200IPControls.IPAddressControl control = new S71200IPControls.IPAddressControl();

            control.Text = "...";
            Assert.AreEqual(new byte[] { 0, 0, 0, 0 }, control.GetAddressBytes());

            // 300 is clamped to 255, the letter in "a7" is dropped to give 7, and the empty last
            // field reads as 0.
            control.Text = "10.300.a7.";
            Assert.AreEqual(new byte[] { 10, 255, 7, 0 }, control.GetAddressBytes());
        }

        [Test]
        public void SetAddressOfACPUInRunStopsItAndStartsItAgain()
        {
            Start();
            Control view = Select(Node(0x020000000001));
            Get<S71200IPControls.IPAddressControl>(view, "m_ipAddressControlIP").SetAddressBytes(new byte[] { 192, 168, 0, 15 });

            // A CPU in RUN raises Stop CPU before the change and Start CPU after it, and ends in
            // RUN again.
            var aDialogs = Answer(DialogResult.Yes, () => Call(view, "m_buttonSet_Click", null, EventArgs.Empty));

            Assert.AreEqual(new[] { "Stop CPU", "Start CPU" }, aDialogs.Select(f => f.Text).ToArray());
            Assert.AreEqual(0xC0A8000F, Station(0x020000000001).IP);
            Assert.AreEqual("RUN", Station(0x020000000001).State);
            Assert.AreEqual("RUN", Get<Label>(view, "m_labelOperatingState").Text);
        }
    }
}
