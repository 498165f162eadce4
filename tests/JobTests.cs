using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using IPDiscovery;

namespace Tests
{
    /// <summary>
    /// One short test a job, through the main window.
    /// </summary>
    [TestFixture]
    public class JobTests : Harness
    {
        private const ulong c_macRun = 0x020000000001;
        private const ulong c_macStop = 0x020000000002;
        private const ulong c_macCP = 0x020000000003;

        [Test]
        public void StartShowsTheAdaptersStationsInAddressOrder()
        {
            Start();

            Assert.AreEqual(new[] { "Readme", "eth0" }, Tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            Assert.AreEqual(new[] { "Update accessible devices", "02 : 00 : 00 : 00 : 00 : 05", "192.168.0.10",
                "192.168.0.11", "192.168.0.20", "192.168.0.30" },
                Tree.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
        }

        [Test]
        public void StartWithoutAnInterfaceAsksAndNoLeavesTheTreeEmpty()
        {
            SetAccessPoint("", "");

            List<Form> aDialogs = Answer(DialogResult.No, () => Start());

            Assert.That(Message(aDialogs.Single()), Is.StringContaining("load the PG/PC Interface now?"));
            Assert.AreEqual(0, Tree.Nodes.Count);
        }

        [Test]
        public void ReadmeViewShowsTheShippedReadme()
        {
            Start();

            Control view = Select(Tree.Nodes[0]);

            string strReadme = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../src/Readme.txt"));
            Assert.AreEqual(strReadme.Replace("\n", "\r\n").TrimEnd(), Get<TextBox>(view, "m_textBoxReadme").Text.TrimEnd());
        }
    }
}
