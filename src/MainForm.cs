/*
 * Shows a main window with a tree of one network adapter and the devices found on it, a property
 * view for the selected node, and commands that act on that view. The tree is rebuilt when the
 * window is first shown and again when the external interface-selection program exits: the adapter
 * settings are checked, the top nodes are added and device discovery runs. Choosing a node
 * replaces the single view in the right panel, which the command handlers cast to ICommands and
 * RefreshMenuToolBar casts to IUpdateCommands. The views report edits back through events, which
 * relabel nodes and re-evaluate which commands are enabled. Window bounds are restored from
 * RegSettings on load and written back on closing.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Principal;

using IPDiscovery.Binary;
using IPDiscovery.Common_Classes;

using Ipc_0150;
using DcePlc;
using DcePg;
using Rc;

namespace IPDiscovery
{
	internal partial class MainForm : Form
	{
		#region Member data

		/// <summary>
		/// Panel1 holds the tree; Panel2 holds at most one property view, and the code always reads
		/// it as Controls[0].
		/// </summary>
		private System.Windows.Forms.SplitContainer m_splitContainer;
		/// <summary>
		/// Layout after a rebuild: root 0 is Readme and root 1 is the adapter; the adapter's child
		/// 0 is the refresh node and children 1 onward are devices. A node's kind is read back from
		/// its ImageIndex.
		/// </summary>
		private System.Windows.Forms.TreeView m_treeView;

		private System.Windows.Forms.MenuStrip m_menuStrip;
		private System.Windows.Forms.ToolStrip m_toolStrip;
		private System.Windows.Forms.StatusStrip m_statusStrip;

		private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemFile;
		private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemFileExit;
		private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemHelp;
		private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemHelpAbout;

		private System.Windows.Forms.ImageList m_imageListTree;

		private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemView;
		private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemViewPGPCInterface;
		private System.Windows.Forms.ToolStripButton m_toolStripButtonPGPC;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton m_toolStripButtonStartCPU;
		private System.Windows.Forms.ToolStripButton m_toolStripButtonStopCPU;
		private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemCPU;
		private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemStartCPU;
		private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemStopCPU;
		private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemHelpShow;
		private System.Windows.Forms.ToolStripButton m_toolStripButtonFlashLEDs;
		private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemFlashLEDs;
        private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuResetFactoryDefaults;
		private System.Windows.Forms.ToolStripButton m_toolStripButtonResetToFactoryDefaults;
		private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemFileExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemFileImport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuBugCapture;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonBugCapture;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonDownload;
        private System.Windows.Forms.ToolStripButton m_toolStripButtonUpload;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemDownload;
		private System.Windows.Forms.ToolStripMenuItem m_toolStripMenuItemUpload;

		/// <summary>
		/// Owns the tree's image list, so Dispose releases it with this container.
		/// </summary>
		System.ComponentModel.IContainer components;

		/// <summary>
		/// The values double as image indexes: nodes are created with the value as their image and
		/// identified later by casting ImageIndex back. Reordering the values or the image list
		/// therefore changes which handler runs for each node.
		/// </summary>
		enum NodeType : int
		{
			Readme,         // Image Index = 0;
			Nic,            // Image Index = 1;
			Refresh,        // Image Index = 2;
			Device          // Image Index = 3;
		};

		#endregion

		/// <summary>
		/// Only builds the controls; the tree stays empty until the Shown handler rebuilds it.
		/// </summary>
		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Expects an empty tree, as after Nodes.Clear in the rebuild, so that Readme lands at root
		/// 0 and the adapter at root 1, where RefreshNIC and the rebuild look for it.
		/// </summary>
		private void AddNIC(string strName)
		{
			TreeNode parentNode;
			TreeData treeData;

			// Create data to send in the node's tag

			treeData = new TreeData();
			// ProcessAction later reads this name to choose the adapter that discovery searches.
			treeData.NameOfNIC = strName;

			// Add Readme Node at index 0

			m_treeView.Nodes.Add(new TreeNode("Readme", (int)NodeType.Readme, (int)NodeType.Readme));

			// Add parent node at index 1

			parentNode = new TreeNode(treeData.NameOfNIC, (int)NodeType.Nic, (int)NodeType.Nic);
			parentNode.Tag = treeData;
			
			m_treeView.Nodes.Add(parentNode);

			// Add a child node for reloading the PLCs

			TreeNode childNode = new TreeNode("Update accessible devices", (int)NodeType.Refresh, (int)NodeType.Refresh);
			// Being the first child is what lets the device loops start at index 1 and the refresh
			// action keep index 0.
			parentNode.Nodes.Add(childNode);
		}

		/// <summary>
		/// Labels a device node with its IP address in text form, or with its MAC address when the
		/// IP is zero, and keeps the TreeData as the tag for the views and later relabelling.
		/// </summary>
		private void AddDevice(TreeNode parentNode, TreeData data)
		{
			TreeNode childNode;
			Tools tools = new Tools();

			string strAddress;

			if (data.IPAddress != 0)
			{
				strAddress = tools.ConvertIP(data.IPAddress);
			}
			else
			{
				strAddress = tools.ConvertMAC(data.MACAddress);
			}

			childNode = new TreeNode(strAddress, (int)NodeType.Device, (int)NodeType.Device);
			childNode.Tag = data;
			parentNode.Nodes.Add(childNode);
		}

		/// <summary>
		/// The bounds are set before the minimized and maximized flags, so that leaving either
		/// state returns to the saved normal bounds. If both flags were true, maximized would win
		/// because it is set last.
		/// </summary>
		private void RestoreWindowsStates()
		{
			this.Left = RegSettings.WindowStateLeft;
			this.Top = RegSettings.WindowStateTop;
			this.Width = RegSettings.WindowStateWidth;
			this.Height = RegSettings.WindowStateHeight;

			if (RegSettings.WindowStateMinimized == true)
			{
				WindowState = FormWindowState.Minimized;
			}
			if (RegSettings.WindowStateMaximized == true)
			{
				WindowState = FormWindowState.Maximized;
			}
		}

		/// <summary>
		/// WindowState holds a single value, so at most one of the two flags is saved as true.
		/// </summary>
		private void SaveWindowsStates()
		{
			byte bMinMax;

			// The byte round trip yields the same value as the comparison itself: 1 maps to true
			// and 0 to false.
			bMinMax = (byte)(WindowState == FormWindowState.Minimized ? 1 : 0);
			RegSettings.WindowStateMinimized = (bMinMax == 0 ? false : true);

			bMinMax = (byte)(WindowState == FormWindowState.Maximized ? 1 : 0);
			RegSettings.WindowStateMaximized = (bMinMax == 0 ? false : true);

			// Only save normal standard

			if (WindowState == FormWindowState.Normal)
			{
				// While minimized or maximized, these properties do not hold the normal bounds, so
				// the values saved earlier are kept.
				RegSettings.WindowStateLeft = this.Left;
				RegSettings.WindowStateTop = this.Top;
				RegSettings.WindowStateWidth = this.Width;
				RegSettings.WindowStateHeight = this.Height;
			}
		}

		/// <summary>
		/// A plain cast with no range check. A node with ImageIndex -1, cast to uint, becomes
		/// 4294967295 and matches no NodeType value, so callers treat it as none of the kinds.
		/// </summary>
		private NodeType GetNodeType(uint type)
		{
			return (NodeType)type;
		}

		/// <summary>
		/// Handles a view's NodeChanged event. It returns silently unless the selection is a device
		/// node with a tag. Otherwise it rebuilds the label by the same IP-or-MAC rule as AddDevice
		/// and re-evaluates the commands.
		/// </summary>
		private void RefreshDevice()
		{
			TreeData data;

			TreeNode nodeSelected = m_treeView.SelectedNode;
			if (nodeSelected == null)
			{
				return;
			}

			if (GetNodeType((uint)nodeSelected.ImageIndex) != NodeType.Device)
			{
				return;
			}

			data = (TreeData)nodeSelected.Tag;
			if (data == null)
			{
				return;
			};

			string strAddress;
			Tools tools = new Tools();

			if (data.IPAddress != 0)
			{
				strAddress = tools.ConvertIP(data.IPAddress);
			}
			else
			{
				strAddress = tools.ConvertMAC(data.MACAddress);
			}

			nodeSelected.Text = strAddress;
			RefreshMenuToolBar();
		}

		/// <summary>
		/// Handles a view's NodesChanged event by relabelling every device under the adapter root,
		/// then assigning a sorter so the tree reorders by NodeSorter.
		/// </summary>
		private void RefreshNIC()
		{
			TreeNode node = m_treeView.Nodes[1];
			if (node == null)
			{
				return;
			}

			if (GetNodeType((uint)node.ImageIndex) != NodeType.Nic)
			{
				return;
			}

			int i;
			TreeData data;
			TreeNode childNode;

			string strAddress;
			Tools tools = new Tools();

			// Starts at 1 to skip the refresh node, which has no tag.
			for (i = 1; i < node.Nodes.Count; ++i)
			{
				childNode = node.Nodes[i];
				data = (TreeData)childNode.Tag;

				// Nodes without a tag keep their current text.
				if (data != null)
				{
					if (data.IPAddress != 0)
					{
						strAddress = tools.ConvertIP(data.IPAddress);
					}
					else
					{
						strAddress = tools.ConvertMAC(data.MACAddress);
					}

					childNode.Text = strAddress;
				}
			}

			// Set the sorter

			m_treeView.TreeViewNodeSorter = new NodeSorter();
		}

		/// <summary>
		/// Every command starts disabled and is enabled only when the current view reports it can
		/// run. Each flag then goes to both the toolbar button and the menu item, where both exist.
		/// </summary>
		private void RefreshMenuToolBar()
		{
			bool bRunMode, bStopMode, bDownload, bUpload, bFlashLED, bReset, bImport, bExport, bBugCapture;

			IUpdateCommands Commands = null;

			bRunMode = false;
			bStopMode = false;
			bDownload = false;
			bUpload = false;
			bFlashLED = false;
			bReset = false;
			bImport = false;
			bExport = false;
			bBugCapture = false;

			// With no view, as after a rebuild or with the refresh node selected, every command
			// stays disabled.
			if (m_splitContainer.Panel2.Controls.Count > 0)
			{
				Commands = (IUpdateCommands)m_splitContainer.Panel2.Controls[0];

				if (Commands != null)
				{
					bRunMode = Commands.CanRunMode();
					bStopMode = Commands.CanStopMode();
					bDownload = Commands.CanDownload();
					bUpload = Commands.CanUpload();
					bFlashLED = Commands.CanFlashLED();
					bReset = Commands.CanResetToFactoryDefaults();
					bImport = Commands.CanImport();
					bExport = Commands.CanExport();
					bBugCapture = Commands.CanBugCapture();
				}
			}

			m_toolStripButtonStartCPU.Enabled = bRunMode;
			m_toolStripButtonStopCPU.Enabled = bStopMode;
			m_toolStripButtonDownload.Enabled = bDownload;
			m_toolStripButtonUpload.Enabled = bUpload;
			m_toolStripButtonFlashLEDs.Enabled = bFlashLED;
			m_toolStripButtonResetToFactoryDefaults.Enabled = bReset;
            // Import and export have menu items only, so they are set further down.
            m_toolStripButtonBugCapture.Enabled = bBugCapture;

			m_toolStripMenuItemStartCPU.Enabled = bRunMode;
			m_toolStripMenuItemStopCPU.Enabled = bStopMode;
			m_toolStripMenuItemDownload.Enabled = bDownload;
			m_toolStripMenuItemUpload.Enabled = bUpload;
			m_toolStripMenuItemFlashLEDs.Enabled = bFlashLED;
			m_toolStripMenuResetFactoryDefaults.Enabled = bReset;
			m_toolStripMenuItemFileImport.Enabled = bImport;
			m_toolStripMenuItemFileExport.Enabled = bExport;
			m_toolStripMenuBugCapture.Enabled = bBugCapture;
		}

		#region Events

		/// <summary>
		/// Raised by both the network and the device views.
		/// </summary>
		private void Properties_NodeChanged(object sender, EventArgs e)
		{
			RefreshDevice();
		}

		/// <summary>
		/// Subscribed only for the network view, whose edits can touch every device node.
		/// </summary>
		private void Properties_NodesChanged(object sender, EventArgs e)
		{
			RefreshNIC();
		}

		private void Properties_MenuChanged(object sender, EventArgs e)
		{
			RefreshMenuToolBar();
		}

		/// <summary>
		/// Restores the geometry before the window first appears.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			Text = "S7-1200 Tool";
			RestoreWindowsStates();
        }

		/// <summary>
		/// Runs while WindowState still reflects how the window looked, which SaveWindowsStates
		/// needs.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			SaveWindowsStates();
		}

		/// <summary>
		/// Runs after the window is visible, so the wait cursor and any settings prompt appear over
		/// it.
		/// </summary>
		private void MainForm_Shown(object sender, EventArgs e)
		{
			m_toolStripButtonUpdate_Click(this, EventArgs.Empty);
		}

		private void m_treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Cleared first so that Panel2.Controls[0] is always the view for the current
			// selection, which the command handlers and RefreshMenuToolBar depend on. The old
			// view is disposed, so that its window handles are released.
			if (m_splitContainer.Panel2.Controls.Count > 0)
			{
				m_splitContainer.Panel2.Controls[0].Dispose();
			}
			m_splitContainer.Panel2.Controls.Clear();
			IDataProperties dataProperties = null;

			// The refresh node matches no case, so the panel stays empty and every command is
			// disabled.
			switch (e.Node.ImageIndex)
			{
				case (int)NodeType.Readme:	// Readme
				{
					dataProperties = new HelpProperties();
				}
				break;

				case (int)NodeType.Nic:		// NIC
				{
					NetworkProperties networkProperties = new NetworkProperties();

					// A new view is subscribed on each selection, and the old view was disposed
					// above.
					networkProperties.NodeChanged += new EventHandler(Properties_NodeChanged);
					networkProperties.NodesChanged += new EventHandler(Properties_NodesChanged);
					networkProperties.MenuChanged += new EventHandler(Properties_MenuChanged);

					dataProperties = networkProperties;
				}
				break;

				case (int)NodeType.Device:		// Device
				{
					DeviceProperties deviceProperties = new DeviceProperties();

					deviceProperties.NodeChanged += new EventHandler(Properties_NodeChanged);

					dataProperties = deviceProperties;
				}
				break;
			}
			
			if (dataProperties != null)
			{
				// The first element is the selected node's tag. For the adapter node, each device
				// tag follows in tree order: an adapter with the refresh node and two devices
				// gives a list of three.
				System.Collections.Generic.List<TreeData> data = new System.Collections.Generic.List<TreeData>(0);

				data.Add((TreeData)e.Node.Tag);

				if (GetNodeType((uint)e.Node.ImageIndex) == NodeType.Nic)
				{
					int i;
					for (i = 1; i < e.Node.Nodes.Count; ++i)
					{
						data.Add((TreeData)e.Node.Nodes[i].Tag);
					}
				}

				// The data is given to the view before the view is placed in the panel.
				dataProperties.SetData(data);
				m_splitContainer.Panel2.Controls.Add((Control)dataProperties);
			}

			// Runs even when no view was made, so the commands follow the new selection.
			RefreshMenuToolBar();
		}

		/// <summary>
		/// Enter on the selected node acts like a double-click on it.
		/// </summary>
		private void m_treeView_KeyDown(object sender, KeyEventArgs e)
		{
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

			ProcessAction(m_treeView.SelectedNode);
		}

		private void m_treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// Execute the highlighted function if it expands or brings up a dialog box

			ProcessAction(e.Node);
		}

		/// <summary>
		/// Only the refresh node acts: its adapter's device nodes are replaced with the devices
		/// that answer on the adapter now.
		/// </summary>
		private void ProcessAction(TreeNode node)
		{
			// Any other node kind, or no node, does nothing.
			if (node == null || GetNodeType((uint)node.ImageIndex) != NodeType.Refresh)
			{
				return;
			}

			// Discovery runs on this thread, so the window does not respond until it returns.
			this.Cursor = Cursors.WaitCursor;

			TreeNode parentNode = node.Parent;
			// Removes every child but index 0, the refresh node itself: a refresh node with three
			// devices takes three RemoveAt(1) calls.
			while (parentNode.Nodes.Count > 1)
			{
				parentNode.Nodes.RemoveAt(1);
			}

			Device device = new Device();
			foreach (TreeData data in device.FindDevices(((TreeData)parentNode.Tag).NameOfNIC))
			{
				AddDevice(parentNode, data);
			}

			// Relabels the new devices and reapplies the sorter.
			RefreshNIC();
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Performs a full rebuild. It is called from the Shown handler and when the
		/// interface-selection program exits.
		/// </summary>
		private void m_toolStripButtonUpdate_Click(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			// A full rebuild: any previously listed devices and the open property view are
			// discarded, the view disposed.
			m_treeView.Nodes.Clear();
			if (m_splitContainer.Panel2.Controls.Count > 0)
			{
				m_splitContainer.Panel2.Controls[0].Dispose();
			}
			m_splitContainer.Panel2.Controls.Clear();

			Device device = new Device();
			// When the settings are not compatible, the tree is left empty and no discovery runs.
			if (!device.Check_PG_PC_Settings())
			{
				String title = "S7-1200 Tool";
				String message = "The current S7-DOS communication settings are not compatible with " + title + ".  Do you want to load the PG/PC Interface now?";

				MessageForm messageForm = new MessageForm(title, message);
				// Only Yes launches the program; the rebuild then happens again when it exits.
				if (messageForm.ShowDialog() == DialogResult.Yes)
				{
					m_toolStripButtonPGPC_Click(this, EventArgs.Empty);
				}
				messageForm.Dispose();
			}
			else
			{
				// Add the current NIC

				string nic = device.GetPG_PC_Interface();
				// The name returned here becomes the adapter root's label and tag.
				AddNIC(nic);

				// Expand all the nodes and select the first one

				m_treeView.ExpandAll();
				
				if (m_treeView.Nodes.Count > 0)
				{
					// Readme is selected first. AddNIC always gives the adapter its refresh child,
					// so the refresh node is then selected.
					m_treeView.SelectedNode = m_treeView.Nodes[0];
					if (m_treeView.Nodes[1].Nodes.Count > 0)
					{
						m_treeView.SelectedNode = m_treeView.Nodes[1].Nodes[0];

						// Need to refresh the panel2

						Refresh();
						// With the refresh node selected, this runs discovery at once, so devices
						// are listed without a double-click.
						ProcessAction(m_treeView.SelectedNode);
					}
				}
			}

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Starts the PG/PC Interface program, named by the IPDISCOVERY_PGPC environment variable
		/// and by default PGPCInterface.exe beside this program, without waiting for it, so that
		/// the click returns and the program's window takes the mouse; the tree reloads on this
		/// window's thread once the program exits, so that the chosen interface shows.
		/// </summary>
		private void m_toolStripButtonPGPC_Click(object sender, EventArgs e)
		{
			string strProgram = Environment.GetEnvironmentVariable("IPDISCOVERY_PGPC");
			if (String.IsNullOrEmpty(strProgram))
			{
				strProgram = Path.Combine(Application.StartupPath, "PGPCInterface.exe");
			}

			System.Diagnostics.Process process = new System.Diagnostics.Process();
			process.StartInfo.FileName = strProgram;
			// Without this, Exited is not raised and the tree would not reload.
			process.EnableRaisingEvents = true;
			process.SynchronizingObject = this;
			process.Exited += new EventHandler(m_processPGPC_Exited);
			process.Start();
		}

		/// <summary>
		/// Rebuilds the whole tree, discarding the devices found before.
		/// </summary>
		private void m_processPGPC_Exited(object sender, EventArgs e)
		{
			m_toolStripButtonUpdate_Click(this, EventArgs.Empty);
		}

		/// <summary>
		/// The command handlers share one pattern: the menu item and the toolbar button both call
		/// the handler, which forwards to the view in Panel2 as ICommands. They are reachable only
		/// while RefreshMenuToolBar has enabled them.
		/// </summary>
		private void m_toolStripButtonStartCPU_Click(object sender, EventArgs e)
		{
			ICommands commands = (ICommands)m_splitContainer.Panel2.Controls[0];
			if (commands == null)
			{
				return;
			}

			commands.RunMode();
		}

		private void m_toolStripButtonStopCPU_Click(object sender, EventArgs e)
		{
			ICommands commands = (ICommands)m_splitContainer.Panel2.Controls[0];
			if (commands == null)
			{
				return;
			}

			commands.StopMode();
		}

		private void m_toolStripButtonFlashLEDs_Click(object sender, EventArgs e)
		{
			ICommands commands = (ICommands)m_splitContainer.Panel2.Controls[0];
			if (commands == null)
			{
				return;
			}

			commands.FlashLED();
		}

		private void m_toolStripButtonResetToFactoryDefaults_Click(object sender, EventArgs e)
		{
			ICommands commands = (ICommands)m_splitContainer.Panel2.Controls[0];
			if (commands == null)
			{
				return;
			}

			commands.ResetToFactoryDefaults();
		}

        private void m_toolStripButtonBugCapture_Click(object sender, EventArgs e)
        {
            ICommands commands = (ICommands)m_splitContainer.Panel2.Controls[0];
            if (commands == null)
            {
                return;
            }

            commands.BugCapture();
        }

		/// <summary>
		/// Close raises FormClosing, which saves the window geometry.
		/// </summary>
		private void m_toolStripMenuItemFileExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Shown modally and disposed once closed.
		/// </summary>
		private void m_toolStripMenuItemHelpAbout_Click(object sender, EventArgs e)
		{
			AboutForm about = new AboutForm();
			about.ShowDialog();
			about.Dispose();
		}

        /// <summary>
        /// Reachable from the File menu only; there is no toolbar button.
        /// </summary>
        private void m_toolStripMenuItemFileExport_Click(object sender, EventArgs e)
        {
            ICommands commands = (ICommands)m_splitContainer.Panel2.Controls[0];
            if (commands == null)
            {
                return;
            }

            commands.Export();
        }

        private void m_toolStripMenuItemFileImport_Click(object sender, EventArgs e)
        {
            ICommands commands = (ICommands)m_splitContainer.Panel2.Controls[0];
            if (commands == null)
            {
                return;
            }

            commands.Import();
        }

		/// <summary>
		/// Its button and menu item are hidden in the designer, but their enabled state is still
		/// kept current.
		/// </summary>
		private void m_toolStripButtonDownload_Click(object sender, EventArgs e)
		{
			ICommands commands = (ICommands)m_splitContainer.Panel2.Controls[0];
			if (commands == null)
			{
				return;
			}

			commands.Download();
		}

		private void m_toolStripButtonUpload_Click(object sender, EventArgs e)
		{
           ICommands commands = (ICommands)m_splitContainer.Panel2.Controls[0];
			if (commands == null)
			{
				return;
			}

			commands.Upload();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.m_splitContainer = new System.Windows.Forms.SplitContainer();
			this.m_treeView = new System.Windows.Forms.TreeView();
			this.m_imageListTree = new System.Windows.Forms.ImageList(this.components);
			this.m_menuStrip = new System.Windows.Forms.MenuStrip();
			this.m_toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
			this.m_toolStripMenuItemFileImport = new System.Windows.Forms.ToolStripMenuItem();
			this.m_toolStripMenuItemFileExport = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.m_toolStripMenuItemFileExit = new System.Windows.Forms.ToolStripMenuItem();
			this.m_toolStripMenuItemView = new System.Windows.Forms.ToolStripMenuItem();
			this.m_toolStripMenuItemViewPGPCInterface = new System.Windows.Forms.ToolStripMenuItem();
			this.m_toolStripMenuItemCPU = new System.Windows.Forms.ToolStripMenuItem();
			this.m_toolStripMenuItemStartCPU = new System.Windows.Forms.ToolStripMenuItem();
			this.m_toolStripMenuItemStopCPU = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.m_toolStripMenuItemDownload = new System.Windows.Forms.ToolStripMenuItem();
			this.m_toolStripMenuItemUpload = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.m_toolStripMenuItemFlashLEDs = new System.Windows.Forms.ToolStripMenuItem();
			this.m_toolStripMenuResetFactoryDefaults = new System.Windows.Forms.ToolStripMenuItem();
			this.m_toolStripMenuBugCapture = new System.Windows.Forms.ToolStripMenuItem();
			this.m_toolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.m_toolStripMenuItemHelpShow = new System.Windows.Forms.ToolStripMenuItem();
			this.m_toolStripMenuItemHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.m_toolStrip = new System.Windows.Forms.ToolStrip();
			this.m_toolStripButtonPGPC = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.m_toolStripButtonStartCPU = new System.Windows.Forms.ToolStripButton();
			this.m_toolStripButtonStopCPU = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.m_toolStripButtonDownload = new System.Windows.Forms.ToolStripButton();
			this.m_toolStripButtonUpload = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.m_toolStripButtonFlashLEDs = new System.Windows.Forms.ToolStripButton();
			this.m_toolStripButtonResetToFactoryDefaults = new System.Windows.Forms.ToolStripButton();
			this.m_toolStripButtonBugCapture = new System.Windows.Forms.ToolStripButton();
			this.m_statusStrip = new System.Windows.Forms.StatusStrip();
			this.m_splitContainer.Panel1.SuspendLayout();
			this.m_splitContainer.SuspendLayout();
			this.m_menuStrip.SuspendLayout();
			this.m_toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_splitContainer
			// 
			this.m_splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.m_splitContainer.Location = new System.Drawing.Point(0, 49);
			this.m_splitContainer.MinimumSize = new System.Drawing.Size(700, 300);
			this.m_splitContainer.Name = "m_splitContainer";
			// 
			// m_splitContainer.Panel1
			// 
			this.m_splitContainer.Panel1.Controls.Add(this.m_treeView);
			this.m_splitContainer.Panel1MinSize = 250;
			this.m_splitContainer.Size = new System.Drawing.Size(792, 402);
			this.m_splitContainer.SplitterDistance = 260;
			this.m_splitContainer.TabIndex = 0;
			this.m_splitContainer.TabStop = false;
			// 
			// m_treeView
			// 
			this.m_treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_treeView.HideSelection = false;
			this.m_treeView.ImageIndex = 0;
			this.m_treeView.ImageList = this.m_imageListTree;
			this.m_treeView.Location = new System.Drawing.Point(0, 0);
			this.m_treeView.Name = "m_treeView";
			this.m_treeView.SelectedImageIndex = 0;
			this.m_treeView.Size = new System.Drawing.Size(260, 402);
			this.m_treeView.TabIndex = 0;
			this.m_treeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.m_treeView_NodeMouseDoubleClick);
			this.m_treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.m_treeView_AfterSelect);
			this.m_treeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_treeView_KeyDown);
			// 
			// m_imageListTree
			// 
			this.m_imageListTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageListTree.ImageStream")));
			this.m_imageListTree.TransparentColor = System.Drawing.Color.White;
			this.m_imageListTree.Images.SetKeyName(0, "File.bmp");
			this.m_imageListTree.Images.SetKeyName(1, "Network.bmp");
			this.m_imageListTree.Images.SetKeyName(2, "Update.bmp");
			this.m_imageListTree.Images.SetKeyName(3, "ToolbarPLC.bmp");
			this.m_imageListTree.Images.SetKeyName(4, "NetworkItem.bmp");
			// 
			// m_menuStrip
			// 
			this.m_menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripMenuItemFile,
            this.m_toolStripMenuItemView,
            this.m_toolStripMenuItemCPU,
            this.m_toolStripMenuItemHelp});
			this.m_menuStrip.Location = new System.Drawing.Point(0, 0);
			this.m_menuStrip.Name = "m_menuStrip";
			this.m_menuStrip.Size = new System.Drawing.Size(792, 24);
			this.m_menuStrip.TabIndex = 0;
			this.m_menuStrip.Text = "m_menuStrip";
			// 
			// m_toolStripMenuItemFile
			// 
			this.m_toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripMenuItemFileImport,
            this.m_toolStripMenuItemFileExport,
            this.toolStripSeparator1,
            this.m_toolStripMenuItemFileExit});
			this.m_toolStripMenuItemFile.Name = "m_toolStripMenuItemFile";
			this.m_toolStripMenuItemFile.Size = new System.Drawing.Size(35, 20);
			this.m_toolStripMenuItemFile.Text = "&File";
			// 
			// m_toolStripMenuItemFileImport
			// 
			this.m_toolStripMenuItemFileImport.Name = "m_toolStripMenuItemFileImport";
			this.m_toolStripMenuItemFileImport.Size = new System.Drawing.Size(129, 22);
			this.m_toolStripMenuItemFileImport.Text = "&Import...";
			this.m_toolStripMenuItemFileImport.Click += new System.EventHandler(this.m_toolStripMenuItemFileImport_Click);
			// 
			// m_toolStripMenuItemFileExport
			// 
			this.m_toolStripMenuItemFileExport.Name = "m_toolStripMenuItemFileExport";
			this.m_toolStripMenuItemFileExport.Size = new System.Drawing.Size(129, 22);
			this.m_toolStripMenuItemFileExport.Text = "&Export...";
			this.m_toolStripMenuItemFileExport.Click += new System.EventHandler(this.m_toolStripMenuItemFileExport_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(126, 6);
			// 
			// m_toolStripMenuItemFileExit
			// 
			this.m_toolStripMenuItemFileExit.Name = "m_toolStripMenuItemFileExit";
			this.m_toolStripMenuItemFileExit.Size = new System.Drawing.Size(129, 22);
			this.m_toolStripMenuItemFileExit.Text = "E&xit";
			this.m_toolStripMenuItemFileExit.Click += new System.EventHandler(this.m_toolStripMenuItemFileExit_Click);
			// 
			// m_toolStripMenuItemView
			// 
			this.m_toolStripMenuItemView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripMenuItemViewPGPCInterface});
			this.m_toolStripMenuItemView.Name = "m_toolStripMenuItemView";
			this.m_toolStripMenuItemView.Size = new System.Drawing.Size(41, 20);
			this.m_toolStripMenuItemView.Text = "&View";
			// 
			// m_toolStripMenuItemViewPGPCInterface
			// 
			this.m_toolStripMenuItemViewPGPCInterface.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripMenuItemViewPGPCInterface.Image")));
			this.m_toolStripMenuItemViewPGPCInterface.ImageTransparentColor = System.Drawing.Color.Silver;
			this.m_toolStripMenuItemViewPGPCInterface.Name = "m_toolStripMenuItemViewPGPCInterface";
			this.m_toolStripMenuItemViewPGPCInterface.Size = new System.Drawing.Size(175, 22);
			this.m_toolStripMenuItemViewPGPCInterface.Text = "&PG/PC Interface...";
			this.m_toolStripMenuItemViewPGPCInterface.Click += new System.EventHandler(this.m_toolStripButtonPGPC_Click);
			// 
			// m_toolStripMenuItemCPU
			// 
			this.m_toolStripMenuItemCPU.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripMenuItemStartCPU,
            this.m_toolStripMenuItemStopCPU,
            this.toolStripSeparator3,
            this.m_toolStripMenuItemDownload,
            this.m_toolStripMenuItemUpload,
            this.toolStripSeparator4,
            this.m_toolStripMenuItemFlashLEDs,
            this.m_toolStripMenuResetFactoryDefaults,
            this.m_toolStripMenuBugCapture});
			this.m_toolStripMenuItemCPU.Name = "m_toolStripMenuItemCPU";
			this.m_toolStripMenuItemCPU.Size = new System.Drawing.Size(39, 20);
			this.m_toolStripMenuItemCPU.Text = "&CPU";
			// 
			// m_toolStripMenuItemStartCPU
			// 
			this.m_toolStripMenuItemStartCPU.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripMenuItemStartCPU.Image")));
			this.m_toolStripMenuItemStartCPU.Name = "m_toolStripMenuItemStartCPU";
			this.m_toolStripMenuItemStartCPU.Size = new System.Drawing.Size(208, 22);
			this.m_toolStripMenuItemStartCPU.Text = "&Start CPU...";
			this.m_toolStripMenuItemStartCPU.Click += new System.EventHandler(this.m_toolStripButtonStartCPU_Click);
			// 
			// m_toolStripMenuItemStopCPU
			// 
			this.m_toolStripMenuItemStopCPU.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripMenuItemStopCPU.Image")));
			this.m_toolStripMenuItemStopCPU.Name = "m_toolStripMenuItemStopCPU";
			this.m_toolStripMenuItemStopCPU.Size = new System.Drawing.Size(208, 22);
			this.m_toolStripMenuItemStopCPU.Text = "S&top CPU...";
			this.m_toolStripMenuItemStopCPU.Click += new System.EventHandler(this.m_toolStripButtonStopCPU_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(205, 6);
			// 
			// m_toolStripMenuItemDownload
			// 
			this.m_toolStripMenuItemDownload.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripMenuItemDownload.Image")));
			this.m_toolStripMenuItemDownload.ImageTransparentColor = System.Drawing.Color.Silver;
			this.m_toolStripMenuItemDownload.Name = "m_toolStripMenuItemDownload";
			this.m_toolStripMenuItemDownload.Size = new System.Drawing.Size(208, 22);
			this.m_toolStripMenuItemDownload.Text = "&Download...";
			this.m_toolStripMenuItemDownload.Visible = false;
			this.m_toolStripMenuItemDownload.Click += new System.EventHandler(this.m_toolStripButtonDownload_Click);
			// 
			// m_toolStripMenuItemUpload
			// 
			this.m_toolStripMenuItemUpload.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripMenuItemUpload.Image")));
			this.m_toolStripMenuItemUpload.ImageTransparentColor = System.Drawing.Color.Silver;
			this.m_toolStripMenuItemUpload.Name = "m_toolStripMenuItemUpload";
			this.m_toolStripMenuItemUpload.Size = new System.Drawing.Size(208, 22);
			this.m_toolStripMenuItemUpload.Text = "&Upload...";
			this.m_toolStripMenuItemUpload.Visible = false;
			this.m_toolStripMenuItemUpload.Click += new System.EventHandler(this.m_toolStripButtonUpload_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(205, 6);
			this.toolStripSeparator4.Visible = false;
			// 
			// m_toolStripMenuItemFlashLEDs
			// 
			this.m_toolStripMenuItemFlashLEDs.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripMenuItemFlashLEDs.Image")));
			this.m_toolStripMenuItemFlashLEDs.ImageTransparentColor = System.Drawing.Color.Silver;
			this.m_toolStripMenuItemFlashLEDs.Name = "m_toolStripMenuItemFlashLEDs";
			this.m_toolStripMenuItemFlashLEDs.Size = new System.Drawing.Size(208, 22);
			this.m_toolStripMenuItemFlashLEDs.Text = "&Flash LED Lights";
			this.m_toolStripMenuItemFlashLEDs.Click += new System.EventHandler(this.m_toolStripButtonFlashLEDs_Click);
			// 
			// m_toolStripMenuResetFactoryDefaults
			// 
			this.m_toolStripMenuResetFactoryDefaults.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripMenuResetFactoryDefaults.Image")));
			this.m_toolStripMenuResetFactoryDefaults.ImageTransparentColor = System.Drawing.Color.Silver;
			this.m_toolStripMenuResetFactoryDefaults.Name = "m_toolStripMenuResetFactoryDefaults";
			this.m_toolStripMenuResetFactoryDefaults.Size = new System.Drawing.Size(208, 22);
			this.m_toolStripMenuResetFactoryDefaults.Text = "&Reset Factory Defaults...";
			this.m_toolStripMenuResetFactoryDefaults.Click += new System.EventHandler(this.m_toolStripButtonResetToFactoryDefaults_Click);
			// 
			// m_toolStripMenuBugCapture
			// 
			this.m_toolStripMenuBugCapture.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripMenuBugCapture.Image")));
			this.m_toolStripMenuBugCapture.ImageTransparentColor = System.Drawing.Color.Silver;
			this.m_toolStripMenuBugCapture.Name = "m_toolStripMenuBugCapture";
			this.m_toolStripMenuBugCapture.Size = new System.Drawing.Size(208, 22);
			this.m_toolStripMenuBugCapture.Text = "&Fault Capture...";
			this.m_toolStripMenuBugCapture.Click += new System.EventHandler(this.m_toolStripButtonBugCapture_Click);
			// 
			// m_toolStripMenuItemHelp
			// 
			this.m_toolStripMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripMenuItemHelpShow,
            this.m_toolStripMenuItemHelpAbout});
			this.m_toolStripMenuItemHelp.Name = "m_toolStripMenuItemHelp";
			this.m_toolStripMenuItemHelp.Size = new System.Drawing.Size(40, 20);
			this.m_toolStripMenuItemHelp.Text = "&Help";
			// 
			// m_toolStripMenuItemHelpShow
			// 
			this.m_toolStripMenuItemHelpShow.Name = "m_toolStripMenuItemHelpShow";
			this.m_toolStripMenuItemHelpShow.Size = new System.Drawing.Size(135, 22);
			this.m_toolStripMenuItemHelpShow.Text = "&Show Help";
			this.m_toolStripMenuItemHelpShow.Visible = false;
			// 
			// m_toolStripMenuItemHelpAbout
			// 
			this.m_toolStripMenuItemHelpAbout.Name = "m_toolStripMenuItemHelpAbout";
			this.m_toolStripMenuItemHelpAbout.Size = new System.Drawing.Size(135, 22);
			this.m_toolStripMenuItemHelpAbout.Text = "&About...";
			this.m_toolStripMenuItemHelpAbout.Click += new System.EventHandler(this.m_toolStripMenuItemHelpAbout_Click);
			// 
			// m_toolStrip
			// 
			this.m_toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolStripButtonPGPC,
            this.toolStripSeparator2,
            this.m_toolStripButtonStartCPU,
            this.m_toolStripButtonStopCPU,
            this.toolStripSeparator5,
            this.m_toolStripButtonDownload,
            this.m_toolStripButtonUpload,
            this.toolStripSeparator6,
            this.m_toolStripButtonFlashLEDs,
            this.m_toolStripButtonResetToFactoryDefaults,
            this.m_toolStripButtonBugCapture});
			this.m_toolStrip.Location = new System.Drawing.Point(0, 24);
			this.m_toolStrip.Name = "m_toolStrip";
			this.m_toolStrip.Size = new System.Drawing.Size(792, 25);
			this.m_toolStrip.TabIndex = 1;
			this.m_toolStrip.Text = "toolStrip1";
			// 
			// m_toolStripButtonPGPC
			// 
			this.m_toolStripButtonPGPC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_toolStripButtonPGPC.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonPGPC.Image")));
			this.m_toolStripButtonPGPC.ImageTransparentColor = System.Drawing.Color.Silver;
			this.m_toolStripButtonPGPC.Name = "m_toolStripButtonPGPC";
			this.m_toolStripButtonPGPC.Size = new System.Drawing.Size(23, 22);
			this.m_toolStripButtonPGPC.Text = "PG/PC Interface";
			this.m_toolStripButtonPGPC.Click += new System.EventHandler(this.m_toolStripButtonPGPC_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// m_toolStripButtonStartCPU
			// 
			this.m_toolStripButtonStartCPU.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_toolStripButtonStartCPU.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonStartCPU.Image")));
			this.m_toolStripButtonStartCPU.ImageTransparentColor = System.Drawing.Color.Silver;
			this.m_toolStripButtonStartCPU.Name = "m_toolStripButtonStartCPU";
			this.m_toolStripButtonStartCPU.Size = new System.Drawing.Size(23, 22);
			this.m_toolStripButtonStartCPU.Text = "Start CPU";
			this.m_toolStripButtonStartCPU.Click += new System.EventHandler(this.m_toolStripButtonStartCPU_Click);
			// 
			// m_toolStripButtonStopCPU
			// 
			this.m_toolStripButtonStopCPU.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_toolStripButtonStopCPU.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonStopCPU.Image")));
			this.m_toolStripButtonStopCPU.ImageTransparentColor = System.Drawing.Color.Silver;
			this.m_toolStripButtonStopCPU.Name = "m_toolStripButtonStopCPU";
			this.m_toolStripButtonStopCPU.Size = new System.Drawing.Size(23, 22);
			this.m_toolStripButtonStopCPU.Text = "Stop CPU";
			this.m_toolStripButtonStopCPU.Click += new System.EventHandler(this.m_toolStripButtonStopCPU_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
			// 
			// m_toolStripButtonDownload
			// 
			this.m_toolStripButtonDownload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_toolStripButtonDownload.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonDownload.Image")));
			this.m_toolStripButtonDownload.ImageTransparentColor = System.Drawing.Color.Silver;
			this.m_toolStripButtonDownload.Name = "m_toolStripButtonDownload";
			this.m_toolStripButtonDownload.Size = new System.Drawing.Size(23, 22);
			this.m_toolStripButtonDownload.Text = "Download Program";
			this.m_toolStripButtonDownload.Visible = false;
			this.m_toolStripButtonDownload.Click += new System.EventHandler(this.m_toolStripButtonDownload_Click);
			// 
			// m_toolStripButtonUpload
			// 
			this.m_toolStripButtonUpload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_toolStripButtonUpload.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonUpload.Image")));
			this.m_toolStripButtonUpload.ImageTransparentColor = System.Drawing.Color.Silver;
			this.m_toolStripButtonUpload.Name = "m_toolStripButtonUpload";
			this.m_toolStripButtonUpload.Size = new System.Drawing.Size(23, 22);
			this.m_toolStripButtonUpload.Text = "Upload Program";
			this.m_toolStripButtonUpload.Visible = false;
			this.m_toolStripButtonUpload.Click += new System.EventHandler(this.m_toolStripButtonUpload_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
			this.toolStripSeparator6.Visible = false;
			// 
			// m_toolStripButtonFlashLEDs
			// 
			this.m_toolStripButtonFlashLEDs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_toolStripButtonFlashLEDs.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonFlashLEDs.Image")));
			this.m_toolStripButtonFlashLEDs.ImageTransparentColor = System.Drawing.Color.Silver;
			this.m_toolStripButtonFlashLEDs.Name = "m_toolStripButtonFlashLEDs";
			this.m_toolStripButtonFlashLEDs.Size = new System.Drawing.Size(23, 22);
			this.m_toolStripButtonFlashLEDs.Text = "Flash LED Lights";
			this.m_toolStripButtonFlashLEDs.Click += new System.EventHandler(this.m_toolStripButtonFlashLEDs_Click);
			// 
			// m_toolStripButtonResetToFactoryDefaults
			// 
			this.m_toolStripButtonResetToFactoryDefaults.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_toolStripButtonResetToFactoryDefaults.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonResetToFactoryDefaults.Image")));
			this.m_toolStripButtonResetToFactoryDefaults.ImageTransparentColor = System.Drawing.Color.Silver;
			this.m_toolStripButtonResetToFactoryDefaults.Name = "m_toolStripButtonResetToFactoryDefaults";
			this.m_toolStripButtonResetToFactoryDefaults.Size = new System.Drawing.Size(23, 22);
			this.m_toolStripButtonResetToFactoryDefaults.Text = "Reset To Factory Defaults";
			this.m_toolStripButtonResetToFactoryDefaults.Click += new System.EventHandler(this.m_toolStripButtonResetToFactoryDefaults_Click);
			// 
			// m_toolStripButtonBugCapture
			// 
			this.m_toolStripButtonBugCapture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_toolStripButtonBugCapture.Image = ((System.Drawing.Image)(resources.GetObject("m_toolStripButtonBugCapture.Image")));
			this.m_toolStripButtonBugCapture.ImageTransparentColor = System.Drawing.Color.Silver;
			this.m_toolStripButtonBugCapture.Name = "m_toolStripButtonBugCapture";
			this.m_toolStripButtonBugCapture.Size = new System.Drawing.Size(23, 22);
			this.m_toolStripButtonBugCapture.Text = "Fault Capture";
			this.m_toolStripButtonBugCapture.Click += new System.EventHandler(this.m_toolStripButtonBugCapture_Click);
			// 
			// m_statusStrip
			// 
			this.m_statusStrip.Location = new System.Drawing.Point(0, 451);
			this.m_statusStrip.Name = "m_statusStrip";
			this.m_statusStrip.Size = new System.Drawing.Size(792, 22);
			this.m_statusStrip.TabIndex = 2;
			this.m_statusStrip.Text = "statusStrip1";
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 473);
			this.Controls.Add(this.m_splitContainer);
			this.Controls.Add(this.m_statusStrip);
			this.Controls.Add(this.m_toolStrip);
			this.Controls.Add(this.m_menuStrip);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.m_menuStrip;
			this.MinimumSize = new System.Drawing.Size(640, 300);
			this.Name = "MainForm";
			this.Text = "Product Name";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Shown += new System.EventHandler(this.MainForm_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.m_splitContainer.Panel1.ResumeLayout(false);
			this.m_splitContainer.ResumeLayout(false);
			this.m_menuStrip.ResumeLayout(false);
			this.m_menuStrip.PerformLayout();
			this.m_toolStrip.ResumeLayout(false);
			this.m_toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

		/// <summary>
		/// components holds the image list. On the disposing path, base.Dispose runs in finally, so
		/// the controls are still released if disposing components throws.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				try
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
		#endregion

		#endregion
	}
}
