/*
 * Drives the IPDiscovery main window through the shared Harness, one test per job: the station
 * tree, the readme and device views, setting addresses, starting and stopping CPUs, LEDs, factory
 * reset, fault capture, upload, CSV import and export, the PG/PC interface and window bounds. Most
 * tests open the window with Start, pick a tree node with Select to get the view it shows, and
 * reach controls and handlers by their field and method names through Get and Call. Any dialog a
 * step raises is answered through Answer, stations are read back through Station and Node by MAC,
 * and file effects are checked under m_strFolder.
 */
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
        /// <summary>
        /// MACs of the stations the tests use; 0x020000000001 is shown in the tree as "02 : 00 : 00
        /// : 00 : 00 : 01" and its files live under stations/020000000001.
        /// </summary>
        private const ulong c_macRun = 0x020000000001;
        private const ulong c_macStop = 0x020000000002;
        private const ulong c_macCP = 0x020000000003;

        [Test]
        public void StartShowsTheAdaptersStationsInAddressOrder()
        {
            Start();

            // Readme sorts ahead of the adapter; under the adapter the refresh entry comes first,
            // then the device with no address (shown by its MAC), then the addresses in ascending
            // order.
            Assert.AreEqual(new[] { "Readme", "eth0" }, Tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            Assert.AreEqual(new[] { "Update accessible devices", "02 : 00 : 00 : 00 : 00 : 05", "192.168.0.10",
                "192.168.0.11", "192.168.0.20", "192.168.0.30" },
                Tree.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
        }

        [Test]
        public void StartWithoutAnInterfaceAsksAndNoLeavesTheTreeEmpty()
        {
            // With an empty interface and type, Start raises a question instead of loading
            // stations.
            SetAccessPoint("", "");

            List<Form> aDialogs = Answer(DialogResult.No, () => Start());

            Assert.That(Message(aDialogs.Single()), Is.StringContaining("load the PG/PC Interface now?"));
            // Answering No leaves the tree with no nodes at all, not even Readme.
            Assert.AreEqual(0, Tree.Nodes.Count);
        }

        [Test]
        public void ReadmeViewShowsTheShippedReadme()
        {
            Start();

            Control view = Select(Tree.Nodes[0]);

            // The path climbs from the test binaries' folder to the source tree, so it depends on
            // the build layout.
            string strReadme = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../src/Readme.txt"));
            // The file may use bare newlines while the TextBox holds CRLF, so both sides are
            // normalized and trailing whitespace is dropped before comparing.
            Assert.AreEqual(strReadme.Replace("\n", "\r\n").TrimEnd(), Get<TextBox>(view, "m_textBoxReadme").Text.TrimEnd());
        }
    
        [Test]
        public void DeviceViewShowsTheCPUsIdentityAndState()
        {
            Start();

            Control view = Select(Node(c_macRun));

            Assert.AreEqual("CPU 1214C DCDCDC", Get<Label>(view, "m_labelType").Text);
            Assert.AreEqual("6ES7 214-1AE30-0XB0", Get<Label>(view, "m_labelOrderID").Text);
            Assert.AreEqual("1", Get<Label>(view, "m_labelHardwareVersion").Text);
            Assert.AreEqual("V1.0.2", Get<Label>(view, "m_labelFirmwareVersion").Text);
            Assert.AreEqual("RUN", Get<Label>(view, "m_labelOperatingState").Text);
        }

        [Test]
        public void DeviceViewWarnsWhenAnotherStationAnswersAtItsAddress()
        {
            string strFile = Path.Combine(m_strFolder, "stations.txt");
            File.WriteAllText(strFile, File.ReadAllText(strFile).Replace("00:03;192.168.0.20", "00:03;192.168.0.11"));
            Start();

            List<Form> aDialogs = Answer(DialogResult.OK, () => Select(Node(c_macCP)));

            Assert.IsInstanceOf<MultipleDeviceWarningForm>(aDialogs.Single());
        }

        [Test]
        public void SetAddressOfACPUInStopAndOfACPAndUseTheDefault()
        {
            Start();
            Control view = Select(Node(c_macStop));
            S71200IPControls.IPAddressControl ip = Get<S71200IPControls.IPAddressControl>(view, "m_ipAddressControlIP");
            ip.SetAddressBytes(new byte[] { 192, 168, 0, 12 });
            Get<CheckBox>(view, "m_checkBoxDefault").Checked = true;

            // A CPU in STOP needs no stop and restart, so Set raises no dialog at all; compare the
            // RUN case in RuleTests.
            Assert.IsEmpty(Answer(DialogResult.Yes, () => Call(view, "m_buttonSet_Click", null, EventArgs.Empty)));
            Assert.AreEqual(0xC0A8000C, Station(c_macStop).IP);
            Assert.AreEqual("192.168.0.12", Node(c_macStop).Text);

            ip.SetAddressBytes(new byte[] { 1, 2, 3, 4 });
            Call(view, "m_buttonDefault_Click", null, EventArgs.Empty);
            Assert.AreEqual(new byte[] { 192, 168, 0, 12 }, ip.GetAddressBytes());

            view = Select(Node(c_macCP));
            Get<S71200IPControls.IPAddressControl>(view, "m_ipAddressControlIP").SetAddressBytes(new byte[] { 192, 168, 0, 21 });
            Assert.IsEmpty(Answer(DialogResult.Yes, () => Call(view, "m_buttonSet_Click", null, EventArgs.Empty)));
            Assert.AreEqual(0xC0A80015, Station(c_macCP).IP);
            Assert.AreEqual("192.168.0.21", Node(c_macCP).Text);
        }

        [Test]
        public void StartAndStopACPUFromTheNetworkView()
        {
            Start();
            Control view = Select(Tree.Nodes[1]);
            ColourIcons(view);
            DataGridView grid = Get<DataGridView>(view, "m_dataGridView");

            // Row 2 of the grid is the CPU in STOP; after Start CPU its state reads RUN and its
            // icon entry changes to 1.
            grid.Rows[2].Selected = true;
            List<Form> aDialogs = Answer(DialogResult.Yes, () => Call(m_form, "m_toolStripButtonStartCPU_Click", null, EventArgs.Empty));
            Assert.AreEqual("Start CPU", aDialogs.Single().Text);
            Assert.AreEqual("RUN", Station(c_macStop).State);
            Assert.AreEqual(1, Icons(view)[2]);

            Answer(DialogResult.Yes, () => Call(m_form, "m_toolStripButtonStopCPU_Click", null, EventArgs.Empty));
            Assert.AreEqual("STOP", Station(c_macStop).State);

            // Starting the CPU in row 3 fails, so the last dialog carries the communication error
            // and that row's icon stays 0.
            grid.Rows[3].Selected = true;
            aDialogs = Answer(DialogResult.Yes, () => Call(m_form, "m_toolStripButtonStartCPU_Click", null, EventArgs.Empty));
            Assert.That(Message(aDialogs.Last()), Is.StringStarting("An error occured while communicating with the CPU!"));
            Assert.AreEqual(0, Icons(view)[3]);
        }

        [Test]
        public void OneClickOnARowSetsTheCPUCommandsForThatRow()
        {
            Start();
            DataGridView grid = Get<DataGridView>(Select(Tree.Nodes[1]), "m_dataGridView");
            ToolStripMenuItem startCPU = Get<ToolStripMenuItem>(m_form, "m_toolStripMenuItemStartCPU");

            // Row 1 enables Start CPU and row 0 disables it; going back to row 1 shows the menu
            // follows each new click rather than keeping an earlier state.
            foreach (int nRow in new[] { 1, 0, 1 })
            {
                Rectangle cell = grid.GetCellDisplayRectangle(2, nRow, false);
                // Clicks two pixels inside the cell of column 2 so the hit lands on that row.
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0);
                Call(grid, "OnMouseDown", click);
                Call(grid, "OnMouseUp", click);
                // The menu state is read only after Pump has run.
                Pump();
                Assert.AreEqual(nRow == 1, startCPU.Enabled);
            }
        }

        [Test]
        public void FlashLEDs()
        {
            Start();
            Select(Node(c_macRun));

            Assert.IsEmpty(Answer(DialogResult.OK, () => Call(m_form, "m_toolStripButtonFlashLEDs_Click", null, EventArgs.Empty)));
            // The station's log shows whether the flash command reached it.
            Assert.That(File.ReadAllText(Path.Combine(m_strFolder, "stations/020000000001.log")), Is.StringContaining("LEDs flashed"));
        }

        [Test]
        public void ResetToFactoryDefaultsClearsTheAddressAndItsCommands()
        {
            Start();
            Select(Node(c_macRun));

            Answer(DialogResult.Yes, () => Call(m_form, "m_toolStripButtonResetToFactoryDefaults_Click", null, EventArgs.Empty));

            // Reset clears the address to 0 and deletes the station's program folder, so the node
            // falls back to its MAC text.
            Assert.AreEqual(0, Station(c_macRun).IP);
            Assert.IsFalse(Directory.Exists(Path.Combine(m_strFolder, "stations/020000000001")));
            Assert.AreEqual("02 : 00 : 00 : 00 : 00 : 01", Node(c_macRun).Text);
            // Start CPU and bug capture go disabled after the reset while Flash LEDs stays
            // enabled.
            Assert.IsFalse(Get<ToolStripMenuItem>(m_form, "m_toolStripMenuItemStartCPU").Enabled);
            Assert.IsFalse(Get<ToolStripMenuItem>(m_form, "m_toolStripMenuBugCapture").Enabled);
            Assert.IsTrue(Get<ToolStripMenuItem>(m_form, "m_toolStripMenuItemFlashLEDs").Enabled);
        }

        [Test]
        public void FaultCaptureWritesEightHexDumps()
        {
            string strFolder = NewFolder();

            // Below the folder dialog of the Fault Capture command.
            Assert.IsTrue(new Device().SaveDumpData(0xC0A8000A, strFolder));

            string[] astrFiles = Directory.GetFiles(strFolder);
            Assert.AreEqual(8, astrFiles.Length);
            Assert.That(File.ReadAllText(Path.Combine(strFolder, "FaultData1.txt")), Is.EqualTo("\r\n0000: 02 00 00 00 00 01 \r\n"));
        }

        [Test]
        public void UploadCopiesTheCPUsProgram()
        {
            string strFolder = NewFolder();

            // Below the folder dialog of the device view's Upload.
            Assert.IsTrue(new Device().Upload(strFolder, 0xC0A8000A));

            // The station folder holds OB1.awl and DB1.awl; both come back, and OB1 matches byte
            // for byte.
            Assert.AreEqual(new[] { "DB1.awl", "OB1.awl" }, Directory.GetFiles(strFolder).Select(Path.GetFileName).OrderBy(f => f).ToArray());
            Assert.AreEqual(File.ReadAllText(Path.Combine(m_strFolder, "stations/020000000001/OB1.awl")), File.ReadAllText(Path.Combine(strFolder, "OB1.awl")));

            // And through the network view's Upload, which must not download the folder instead.
            strFolder = NewFolder();
            Start();
            Control view = Select(Tree.Nodes[1]);
            Get<DataGridView>(view, "m_dataGridView").Rows[1].Selected = true;
            // The extra argument is the folder given to the dialog; afterwards the station folder
            // must still hold only its own two files.
            Answer(DialogResult.OK, () => Call(m_form, "m_toolStripButtonUpload_Click", null, EventArgs.Empty), strFolder);
            Assert.AreEqual(2, Directory.GetFiles(strFolder).Length);
            Assert.AreEqual(2, Directory.GetFiles(Path.Combine(m_strFolder, "stations/020000000001")).Length);
        }

        [Test]
        public void NetworkViewImportsExportsAndUpdates()
        {
            string strCSV = Path.Combine(m_strFolder, "new.csv");
            // Two lines match stations on the network and the third names a MAC that none of them
            // has.
            File.WriteAllText(strCSV, "# MAC, New IP, New Subnet, New Gateway\n" +
                "02 : 00 : 00 : 00 : 00 : 02, 192.168.0.12, 255.255.255.0, 192.168.0.1\n" +
                "02 : 00 : 00 : 00 : 00 : 03, 192.168.0.21, 255.255.255.0, 192.168.0.1\n" +
                "02 : 00 : 00 : 00 : 09 : 09, 192.168.0.99, 255.255.255.0, 192.168.0.1\n");
            Start();
            Control view = Select(Tree.Nodes[1]);
            ColourIcons(view);

            Answer(DialogResult.OK, () => Call(m_form, "m_toolStripMenuItemFileImport_Click", null, EventArgs.Empty), strCSV);
            // The icon list grows to six entries, one more than the five stations.
            Assert.AreEqual(new[] { 4, 4, 3, 3, 4, 4 }, Icons(view));

            string strExport = Path.Combine(m_strFolder, "export.csv");
            Answer(DialogResult.OK, () => Call(m_form, "m_toolStripMenuItemFileExport_Click", null, EventArgs.Empty), strExport);
            // Re-importing the exported file gives five entries, all 3.
            Answer(DialogResult.OK, () => Call(m_form, "m_toolStripMenuItemFileImport_Click", null, EventArgs.Empty), strExport);
            Assert.AreEqual(new[] { 3, 3, 3, 3, 3 }, Icons(view));

            // 300 is outside a byte, so this import must report errors and mark that line.
            File.WriteAllText(strCSV, File.ReadAllText(strCSV).Replace("192.168.0.21", "192.168.0.300"));
            List<Form> aDialogs = Answer(DialogResult.OK, () => Call(m_form, "m_toolStripMenuItemFileImport_Click", null, EventArgs.Empty), strCSV);
            Assert.That(Message(aDialogs.Last()), Is.StringEnding("has errors"));
            Assert.AreEqual(new[] { 4, 4, 3, 4, 4 }, Icons(view));

            Answer(DialogResult.Yes, () => Call(view, "m_buttonProcess_Click", null, EventArgs.Empty));
            Assert.AreEqual(0xC0A8000C, Station(c_macStop).IP);
            Assert.AreEqual("192.168.0.12", Node(c_macStop).Text);
        }

        [Test]
        public void NetworkViewListsTheDevicesWithoutAMAC()
        {
            // The appended station carries no usable MAC, yet it still adds a sixth row to the
            // grid.
            File.AppendAllText(Path.Combine(m_strFolder, "stations.txt"),
                "eth0;00:00:00:00:00:00;192.168.0.40;255.255.255.0;192.168.0.1;CPU;;6ES7 211-1BD30-0XB0;1;V1.0.0;STOP\n");
            Start();

            Control view = Select(Tree.Nodes[1]);

            Assert.AreEqual(6, Get<DataGridView>(view, "m_dataGridView").Rows.Count);
        }

        [Test]
        public void PGPCInterfaceButtonRunsTheProgramAndReloadsTheTree()
        {
            string strScript = Path.Combine(m_strFolder, "pgpc.sh");
            // Mono keeps the registry as folders under MONO_REGISTRY_PATH, lowercased with forward
            // slashes, so the script writes the access point's values.xml there directly.
            string strKey = Path.Combine(Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH"), "LocalMachine", AccessPoint("S7IPTOOL").Replace('\\', '/').ToLower());
            File.WriteAllText(strScript, "#!/bin/sh\ncat > " + strKey + "/values.xml <<EOF\n" +
                "<values><value name=\"LogDevice\" type=\"string\">eth1</value><value name=\"CP_TYPE\" type=\"string\">TCP/IP</value></values>\nEOF\n");
            // The script must be executable, and IPDISCOVERY_PGPC makes the button run it instead
            // of the real PG/PC tool.
            Mono.Unix.Native.Syscall.chmod(strScript, Mono.Unix.Native.FilePermissions.ALLPERMS);
            Environment.SetEnvironmentVariable("IPDISCOVERY_PGPC", strScript);
            Start();

            Call(m_form, "m_toolStripButtonPGPC_Click", null, EventArgs.Empty);
            // The tree reloads after the script has run, so this polls for up to five seconds,
            // pumping messages, until the adapter shows eth1.
            for (DateTime end = DateTime.Now.AddSeconds(5); Tree.Nodes[1].Text != "eth1" && DateTime.Now < end; )
            {
                Pump();
            }

            Assert.AreEqual("eth1", Tree.Nodes[1].Text);
            // Index 1, since the refresh entry sorts first under the adapter.
            Assert.AreEqual("10.0.0.5", Tree.Nodes[1].Nodes[1].Text);
        }

        [Test]
        public void AboutOpensAndCloses()
        {
            Start();

            List<Form> aDialogs = Answer(DialogResult.OK, () => Call(m_form, "m_toolStripMenuItemHelpAbout_Click", null, EventArgs.Empty));

            Assert.AreEqual("About " + m_form.Text, aDialogs.Single().Text);
            // OK must close the About box, not just return.
            Assert.IsFalse(aDialogs.Single().Visible);
        }

        [Test]
        public void WindowBoundsComeBackAtTheNextStart()
        {
            // The bounds are stored when the form closes and applied on the next Start.
            Start().Bounds = new Rectangle(40, 50, 700, 420);
            m_form.Close();

            Assert.AreEqual(new Rectangle(40, 50, 700, 420), Start().Bounds);
        }
    }
}
