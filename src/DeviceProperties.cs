/*
 * A WinForms panel that shows one network device's addresses and identity details, and runs
 * commands against that device. SetData stores the first TreeData entry in m_data, and every later
 * method reads that shared node. Address changes and a factory reset write back into m_data and
 * raise NodeChanged. The Set button first tries to change the address by MAC; otherwise it reaches
 * the device at its current IP, checks the responding MAC and the new address's uniqueness, then
 * calls ChangeIPAddress. m_buttonProperties_Click refills the details labels on load and after
 * most commands, so SetData must run before the control loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

using S71200Comm;

namespace IPDiscovery
{
/// <summary>
/// Implements the data, command and update interfaces so a host can hand in node data, ask the Can*
/// methods which commands to enable, and invoke those commands.
/// </summary>
internal class DeviceProperties : UserControl, IDataProperties, ICommands, IUpdateCommands
{
	private System.Windows.Forms.Button m_buttonSet;
	private System.Windows.Forms.Label m_labelMAC;
	private System.Windows.Forms.Label label4;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.Label label1;
	private S71200IPControls.IPAddressControl m_ipAddressControlDefaultGateway;
	private S71200IPControls.IPAddressControl m_ipAddressControlSubnetMask;
	private S71200IPControls.IPAddressControl m_ipAddressControlIP;
	private System.Windows.Forms.Button m_buttonDefault;
	private System.Windows.Forms.CheckBox m_checkBoxDefault;
	private System.Windows.Forms.Label m_labelType;
	private System.Windows.Forms.Label label6;
	private System.Windows.Forms.Label m_labelOperatingState;
	private System.Windows.Forms.Label m_labelFirmwareVersion;
	private System.Windows.Forms.Label m_labelHardwareVersion;
	private System.Windows.Forms.Label m_labelOrderID;
	private System.Windows.Forms.Label label5;
	private System.Windows.Forms.Label label7;
	private System.Windows.Forms.Label label8;
	private System.Windows.Forms.Label label9;
	private System.Windows.Forms.GroupBox groupBox1;
	private System.Windows.Forms.Label label10;
	private System.ComponentModel.Container components = null;

	/// <summary>
	/// The node currently shown. TreeData is a reference type, since a null entry can be added to a
	/// List of it, so writes here change the same object the caller passed to SetData.
	/// </summary>
	private TreeData m_data;

	// ------------------------------------------------------------------------
	public event EventHandler NodeChanged;

	// ------------------------------------------------------------------------
	public DeviceProperties()
	{
		InitializeComponent();
		// Fill the host container rather than keep the 385x307 design size.
		Dock = DockStyle.Fill;
	}

	// ------------------------------------------------------------------------
	protected override void Dispose(bool disposing)
	{
		if(disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	// ------------------------------------------------------------------------
	private void InitializeComponent()
	{
		this.m_buttonSet = new System.Windows.Forms.Button();
		this.m_labelMAC = new System.Windows.Forms.Label();
		this.label4 = new System.Windows.Forms.Label();
		this.label3 = new System.Windows.Forms.Label();
		this.label2 = new System.Windows.Forms.Label();
		this.label1 = new System.Windows.Forms.Label();
		this.m_ipAddressControlIP = new S71200IPControls.IPAddressControl();
		this.m_ipAddressControlDefaultGateway = new S71200IPControls.IPAddressControl();
		this.m_ipAddressControlSubnetMask = new S71200IPControls.IPAddressControl();
		this.m_buttonDefault = new System.Windows.Forms.Button();
		this.m_checkBoxDefault = new System.Windows.Forms.CheckBox();
		this.m_labelType = new System.Windows.Forms.Label();
		this.label6 = new System.Windows.Forms.Label();
		this.m_labelOperatingState = new System.Windows.Forms.Label();
		this.m_labelFirmwareVersion = new System.Windows.Forms.Label();
		this.m_labelHardwareVersion = new System.Windows.Forms.Label();
		this.m_labelOrderID = new System.Windows.Forms.Label();
		this.label5 = new System.Windows.Forms.Label();
		this.label7 = new System.Windows.Forms.Label();
		this.label8 = new System.Windows.Forms.Label();
		this.label9 = new System.Windows.Forms.Label();
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.label10 = new System.Windows.Forms.Label();
		this.groupBox1.SuspendLayout();
		this.SuspendLayout();
		//
		// m_buttonSet
		//
		this.m_buttonSet.Location = new System.Drawing.Point(251, 19);
		this.m_buttonSet.Name = "m_buttonSet";
		this.m_buttonSet.Size = new System.Drawing.Size(83, 23);
		this.m_buttonSet.TabIndex = 7;
		this.m_buttonSet.Text = "Set";
		this.m_buttonSet.UseVisualStyleBackColor = true;
		this.m_buttonSet.Click += new System.EventHandler(this.m_buttonSet_Click);
		//
		// m_labelMAC
		//
		this.m_labelMAC.AutoSize = true;
		this.m_labelMAC.Location = new System.Drawing.Point(121, 35);
		this.m_labelMAC.Name = "m_labelMAC";
		this.m_labelMAC.Size = new System.Drawing.Size(136, 13);
		this.m_labelMAC.TabIndex = 2;
		this.m_labelMAC.Text = "XX : XX : XX : XX : XX : XX";
		//
		// label4
		//
		this.label4.AutoSize = true;
		this.label4.Location = new System.Drawing.Point(10, 74);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(89, 13);
		this.label4.TabIndex = 4;
		this.label4.Text = "Default Gateway:";
		//
		// label3
		//
		this.label3.AutoSize = true;
		this.label3.Location = new System.Drawing.Point(10, 48);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(73, 13);
		this.label3.TabIndex = 2;
		this.label3.Text = "Subnet Mask:";
		//
		// label2
		//
		this.label2.AutoSize = true;
		this.label2.Location = new System.Drawing.Point(10, 22);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(61, 13);
		this.label2.TabIndex = 0;
		this.label2.Text = "IP Address:";
		//
		// label1
		//
		this.label1.AutoSize = true;
		this.label1.Location = new System.Drawing.Point(20, 35);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(74, 13);
		this.label1.TabIndex = 1;
		this.label1.Text = "MAC Address:";
		//
		// m_ipAddressControlIP
		//
		this.m_ipAddressControlIP.AllowInternalTab = false;
		this.m_ipAddressControlIP.AutoHeight = true;
		this.m_ipAddressControlIP.BackColor = System.Drawing.SystemColors.Window;
		this.m_ipAddressControlIP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.m_ipAddressControlIP.Cursor = System.Windows.Forms.Cursors.IBeam;
		this.m_ipAddressControlIP.Location = new System.Drawing.Point(114, 19);
		this.m_ipAddressControlIP.MinimumSize = new System.Drawing.Size(87, 20);
		this.m_ipAddressControlIP.Name = "m_ipAddressControlIP";
		this.m_ipAddressControlIP.ReadOnly = false;
		this.m_ipAddressControlIP.Size = new System.Drawing.Size(120, 20);
		this.m_ipAddressControlIP.TabIndex = 1;
		this.m_ipAddressControlIP.Text = "...";
		//
		// m_ipAddressControlDefaultGateway
		//
		this.m_ipAddressControlDefaultGateway.AllowInternalTab = false;
		this.m_ipAddressControlDefaultGateway.AutoHeight = true;
		this.m_ipAddressControlDefaultGateway.BackColor = System.Drawing.SystemColors.Window;
		this.m_ipAddressControlDefaultGateway.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.m_ipAddressControlDefaultGateway.Cursor = System.Windows.Forms.Cursors.IBeam;
		this.m_ipAddressControlDefaultGateway.Location = new System.Drawing.Point(114, 71);
		this.m_ipAddressControlDefaultGateway.MinimumSize = new System.Drawing.Size(87, 20);
		this.m_ipAddressControlDefaultGateway.Name = "m_ipAddressControlDefaultGateway";
		this.m_ipAddressControlDefaultGateway.ReadOnly = false;
		this.m_ipAddressControlDefaultGateway.Size = new System.Drawing.Size(120, 20);
		this.m_ipAddressControlDefaultGateway.TabIndex = 5;
		this.m_ipAddressControlDefaultGateway.Text = "...";
		//
		// m_ipAddressControlSubnetMask
		//
		this.m_ipAddressControlSubnetMask.AllowInternalTab = false;
		this.m_ipAddressControlSubnetMask.AutoHeight = true;
		this.m_ipAddressControlSubnetMask.BackColor = System.Drawing.SystemColors.Window;
		this.m_ipAddressControlSubnetMask.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.m_ipAddressControlSubnetMask.Cursor = System.Windows.Forms.Cursors.IBeam;
		this.m_ipAddressControlSubnetMask.Location = new System.Drawing.Point(114, 45);
		this.m_ipAddressControlSubnetMask.MinimumSize = new System.Drawing.Size(87, 20);
		this.m_ipAddressControlSubnetMask.Name = "m_ipAddressControlSubnetMask";
		this.m_ipAddressControlSubnetMask.ReadOnly = false;
		this.m_ipAddressControlSubnetMask.Size = new System.Drawing.Size(120, 20);
		this.m_ipAddressControlSubnetMask.TabIndex = 3;
		this.m_ipAddressControlSubnetMask.Text = "...";
		//
		// m_buttonDefault
		//
		this.m_buttonDefault.Location = new System.Drawing.Point(251, 48);
		this.m_buttonDefault.Name = "m_buttonDefault";
		this.m_buttonDefault.Size = new System.Drawing.Size(83, 23);
		this.m_buttonDefault.TabIndex = 8;
		this.m_buttonDefault.Text = "Use Defaults";
		this.m_buttonDefault.UseVisualStyleBackColor = true;
		this.m_buttonDefault.Click += new System.EventHandler(this.m_buttonDefault_Click);
		//
		// m_checkBoxDefault
		//
		this.m_checkBoxDefault.AutoSize = true;
		this.m_checkBoxDefault.Location = new System.Drawing.Point(114, 97);
		this.m_checkBoxDefault.Name = "m_checkBoxDefault";
		this.m_checkBoxDefault.Size = new System.Drawing.Size(93, 17);
		this.m_checkBoxDefault.TabIndex = 6;
		this.m_checkBoxDefault.Text = "Set as Default";
		this.m_checkBoxDefault.UseVisualStyleBackColor = true;
		//
		// m_labelType
		//
		this.m_labelType.AutoSize = true;
		this.m_labelType.Location = new System.Drawing.Point(120, 55);
		this.m_labelType.Name = "m_labelType";
		this.m_labelType.Size = new System.Drawing.Size(22, 13);
		this.m_labelType.TabIndex = 4;
		this.m_labelType.Text = "xxx";
		//
		// label6
		//
		this.label6.AutoSize = true;
		this.label6.Location = new System.Drawing.Point(20, 55);
		this.label6.Name = "label6";
		this.label6.Size = new System.Drawing.Size(59, 13);
		this.label6.TabIndex = 3;
		this.label6.Text = "CPU Type:";
		//
		// m_labelOperatingState
		//
		this.m_labelOperatingState.AutoSize = true;
		this.m_labelOperatingState.Location = new System.Drawing.Point(121, 135);
		this.m_labelOperatingState.Name = "m_labelOperatingState";
		this.m_labelOperatingState.Size = new System.Drawing.Size(22, 13);
		this.m_labelOperatingState.TabIndex = 12;
		this.m_labelOperatingState.Text = "xxx";
		//
		// m_labelFirmwareVersion
		//
		this.m_labelFirmwareVersion.AutoSize = true;
		this.m_labelFirmwareVersion.Location = new System.Drawing.Point(121, 115);
		this.m_labelFirmwareVersion.Name = "m_labelFirmwareVersion";
		this.m_labelFirmwareVersion.Size = new System.Drawing.Size(22, 13);
		this.m_labelFirmwareVersion.TabIndex = 10;
		this.m_labelFirmwareVersion.Text = "xxx";
		//
		// m_labelHardwareVersion
		//
		this.m_labelHardwareVersion.AutoSize = true;
		this.m_labelHardwareVersion.Location = new System.Drawing.Point(120, 95);
		this.m_labelHardwareVersion.Name = "m_labelHardwareVersion";
		this.m_labelHardwareVersion.Size = new System.Drawing.Size(22, 13);
		this.m_labelHardwareVersion.TabIndex = 8;
		this.m_labelHardwareVersion.Text = "xxx";
		//
		// m_labelOrderID
		//
		this.m_labelOrderID.AutoSize = true;
		this.m_labelOrderID.Location = new System.Drawing.Point(120, 75);
		this.m_labelOrderID.Name = "m_labelOrderID";
		this.m_labelOrderID.Size = new System.Drawing.Size(22, 13);
		this.m_labelOrderID.TabIndex = 6;
		this.m_labelOrderID.Text = "xxx";
		//
		// label5
		//
		this.label5.AutoSize = true;
		this.label5.Location = new System.Drawing.Point(20, 135);
		this.label5.Name = "label5";
		this.label5.Size = new System.Drawing.Size(84, 13);
		this.label5.TabIndex = 11;
		this.label5.Text = "Operating State:";
		//
		// label7
		//
		this.label7.AutoSize = true;
		this.label7.Location = new System.Drawing.Point(20, 115);
		this.label7.Name = "label7";
		this.label7.Size = new System.Drawing.Size(90, 13);
		this.label7.TabIndex = 9;
		this.label7.Text = "Firmware Version:";
		//
		// label8
		//
		this.label8.AutoSize = true;
		this.label8.Location = new System.Drawing.Point(20, 95);
		this.label8.Name = "label8";
		this.label8.Size = new System.Drawing.Size(97, 13);
		this.label8.TabIndex = 7;
		this.label8.Text = "Hardware E-Stand:";
		//
		// label9
		//
		this.label9.AutoSize = true;
		this.label9.Location = new System.Drawing.Point(20, 75);
		this.label9.Name = "label9";
		this.label9.Size = new System.Drawing.Size(50, 13);
		this.label9.TabIndex = 5;
		this.label9.Text = "Order ID:";
		//
		// groupBox1
		//
		this.groupBox1.Controls.Add(this.label2);
		this.groupBox1.Controls.Add(this.m_ipAddressControlIP);
		this.groupBox1.Controls.Add(this.m_ipAddressControlDefaultGateway);
		this.groupBox1.Controls.Add(this.m_ipAddressControlSubnetMask);
		this.groupBox1.Controls.Add(this.m_checkBoxDefault);
		this.groupBox1.Controls.Add(this.label3);
		this.groupBox1.Controls.Add(this.label4);
		this.groupBox1.Controls.Add(this.m_buttonDefault);
		this.groupBox1.Controls.Add(this.m_buttonSet);
		this.groupBox1.Location = new System.Drawing.Point(23, 162);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Size = new System.Drawing.Size(347, 127);
		this.groupBox1.TabIndex = 0;
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = "Settings";
		//
		// label10
		//
		this.label10.AutoSize = true;
		this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label10.Location = new System.Drawing.Point(10, 10);
		this.label10.Name = "label10";
		this.label10.Size = new System.Drawing.Size(108, 13);
		this.label10.TabIndex = 0;
		this.label10.Text = "Device Properties";
		//
		// DeviceProperties
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.label10);
		this.Controls.Add(this.groupBox1);
		this.Controls.Add(this.m_labelType);
		this.Controls.Add(this.label6);
		this.Controls.Add(this.m_labelOperatingState);
		this.Controls.Add(this.m_labelFirmwareVersion);
		this.Controls.Add(this.m_labelHardwareVersion);
		this.Controls.Add(this.m_labelOrderID);
		this.Controls.Add(this.label5);
		this.Controls.Add(this.m_labelMAC);
		this.Controls.Add(this.label7);
		this.Controls.Add(this.label8);
		this.Controls.Add(this.label9);
		this.Controls.Add(this.label1);
		this.Name = "DeviceProperties";
		this.Size = new System.Drawing.Size(385, 307);
		this.Load += new System.EventHandler(this.DeviceProperties_Load);
		this.groupBox1.ResumeLayout(false);
		this.groupBox1.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	// ------------------------------------------------------------------------
	public virtual void SetData(List<TreeData> aData)
	{
		// Only aData[0] is read, so an empty list throws and any further entries are ignored;
		// ResetToFactoryDefaults relies on this when it passes a trailing null.
		byte[] bytesIP;
		byte[] bytesSubnetMask;
		byte[] bytesDefaultGateway;

		Tools tools = new Tools(0);

		TreeData data = aData[0];
		m_data = data;

		// On a little-endian host GetBytes puts the low byte first, and the reverse below restores
		// dotted order. For example, 0xC0A80001 gives [01,00,A8,C0], reversed to [C0,A8,00,01],
		// which shows as 192.168.0.1.
		bytesIP = BitConverter.GetBytes(data.IPAddress);
		bytesSubnetMask = BitConverter.GetBytes(m_data.SubnetMask);
		bytesDefaultGateway = BitConverter.GetBytes(m_data.DefaultGateway);

		Array.Reverse(bytesIP);
		Array.Reverse(bytesSubnetMask);
		Array.Reverse(bytesDefaultGateway);

		m_labelMAC.Text = tools.ConvertMAC(m_data.MACAddress);

		m_ipAddressControlIP.SetAddressBytes(bytesIP);
		m_ipAddressControlSubnetMask.SetAddressBytes(bytesSubnetMask);
		m_ipAddressControlDefaultGateway.SetAddressBytes(bytesDefaultGateway);

		// A read-only node disables the three address editors and Set. Use Defaults and the Set as
		// Default checkbox stay enabled.
		bool bEnabled = !m_data.ReadOnly;
		m_ipAddressControlIP.Enabled = bEnabled;
		m_ipAddressControlSubnetMask.Enabled = bEnabled;
		m_ipAddressControlDefaultGateway.Enabled = bEnabled;
		m_buttonSet.Enabled = bEnabled;
	}

	// ------------------------------------------------------------------------
	public virtual void RunMode()
	{
		// Nothing happens unless the user answers Yes.
		MessageForm formMessage = new MessageForm(
		  "Start CPU",
		  "Are you sure you want to switch the CPU to the operating mode RUN?");

		if(formMessage.ShowDialog() == DialogResult.Yes) {
			// Repaint before the blocking network calls so the dialog's area is redrawn while the
			// wait cursor shows.
			Refresh();
			Cursor = Cursors.WaitCursor;

			Device device = new Device();
			bool bSuccess = device.Connect(m_data.IPAddress, false);

			if(bSuccess) {
				// If the CPU is already in RUN no request is sent, and bSuccess keeps the true it
				// got from Connect.
				if(device.GetCPUState() != CPUStates.TYPE_CPUSTATE_RUN) {
					bSuccess = device.SetCPUStateReq(3);
				}

				// Disconnect only on the path where Connect succeeded.
				device.Disconnect();
			}
			// A failed connect and a rejected state request both end here with the same
			// cable/power message. Success refreshes the details labels.
			if(!bSuccess) {
				ShowConnectionFailedMessage();
			}
			else {
				// Refresh CPU Properties Information.
				m_buttonProperties_Click(this, new EventArgs());
			}

			Cursor = Cursors.Default;
		}
	}

	// ------------------------------------------------------------------------
	public virtual void StopMode()
	{
		MessageForm formMessage = new MessageForm(
		  "Stop CPU",
		  "Are you sure you want to switch the CPU to the operating mode STOP?");

		if(formMessage.ShowDialog() == DialogResult.Yes) {
			Refresh();
			Cursor = Cursors.WaitCursor;

			Device device = new Device();
			bool bSuccess = device.Connect(m_data.IPAddress, false);

			if(bSuccess) {
				// Mirror of RunMode: the request is skipped when the CPU already reports STOP.
				if(device.GetCPUState() != CPUStates.TYPE_CPUSTATE_STOP) {
					bSuccess = device.SetCPUStateReq(1);
				}

				device.Disconnect();
			}
			if(!bSuccess) {
				ShowConnectionFailedMessage();
			}
			else {
		  	 // Refresh CPU Properties Information.
		  	 m_buttonProperties_Click(this, new EventArgs());
			}
			
			Cursor = Cursors.Default;
		}
	}

	// ------------------------------------------------------------------------
	public virtual void Download()
	{
		// Prompt for folder.
		FolderBrowserDialog formFolder = new FolderBrowserDialog();
		formFolder.Description = "Select the CPU program directory that you want to download.";
		formFolder.SelectedPath = Application.StartupPath;

		if(formFolder.ShowDialog() == DialogResult.OK) {
			// Wait.
			Cursor = Cursors.WaitCursor;
			Refresh();

			// Stop Wait.
			Cursor = Cursors.Default;
		}
	}

	// ------------------------------------------------------------------------
	public virtual void Upload()
	{
		// Prompt for folder.
		FolderBrowserDialog formFolder = new FolderBrowserDialog();
		formFolder.Description = "Select the directory where you want to upload current CPU program.";
		formFolder.SelectedPath = Application.StartupPath;

		if(formFolder.ShowDialog() == DialogResult.OK) {
			// Wait.
			Cursor = Cursors.WaitCursor;
			Refresh();

			// Upload CPU program.
			if(!new Device().Upload(formFolder.SelectedPath, m_data.IPAddress)) {
				ShowConnectionFailedMessage();
			}

      // Refresh CPU Properties Information.
		  m_buttonProperties_Click(this, new EventArgs());

			// Stop Wait.
			Cursor = Cursors.Default;
		}
	}

	// ------------------------------------------------------------------------
	public virtual void FlashLED()
	{
		Device device = new Device();
		TreeData data = m_data;

		// Addresses the device by NIC name and MAC, not by IP, which matches CanFlashLED not
		// requiring a non-zero IP or a writable node.
		if(!device.FlashLEDs(data.NameOfNIC, data.MACAddress)) {
			ShowConnectionFailedMessage();
		}
	}

	// ------------------------------------------------------------------------
	public virtual void ResetToFactoryDefaults()
	{
		MessageForm formMessage = new MessageForm(
		  "Reset",
		  "Are you sure you want to reset CPU to the factory defaults?  " +
		  "This operation could take several minutes to complete.");

		if(formMessage.ShowDialog() == DialogResult.Yes) 
		{
			Refresh();
			Cursor = Cursors.WaitCursor;

			Device device = new Device();
			bool bSuccess = device.Connect(m_data.IPAddress, false);

			if(bSuccess) {
				// Runs only after a successful connect; the reset result replaces bSuccess.
				bSuccess = device.ResetToFactoryDefaults();

				if(bSuccess) {
					m_data.IPAddress = 0;
					m_data.SubnetMask = 0;
					m_data.DefaultGateway = 0;

					List<TreeData> lstData = new List<TreeData>();
					lstData.Add(m_data);
					// The null entry is never read, because SetData uses index 0 only.
					lstData.Add(null);
					SetData(lstData);

					if(NodeChanged != null) {
						NodeChanged(this, new EventArgs());
					}

					// Refresh CPU Properties Information.
					m_buttonProperties_Click(this, new EventArgs());
				}
			}
			// Covers both a failed connect and a failed reset.
			if(!bSuccess) {
				ShowConnectionFailedMessage();
			}
			else {
		  	 // Refresh CPU Properties Information.
		  	 m_buttonProperties_Click(this, new EventArgs());
			}
			
			Cursor = Cursors.Default;
		}
	}

	// ------------------------------------------------------------------------
	public virtual void Import()
	{
	}

	// ------------------------------------------------------------------------
	public virtual void Export()
	{
	}

	// ------------------------------------------------------------------------
	public virtual void BugCapture()
	{
		// Prompt for folder.
		FolderBrowserDialog formFolder = new FolderBrowserDialog();
		formFolder.Description = "Select the directory where you want to save Fatal Error " +
		  "information.";
		formFolder.SelectedPath = Application.StartupPath;

		if(formFolder.ShowDialog() == DialogResult.OK) {
			// Wait.
			Cursor = Cursors.WaitCursor;

			// Saves dump data from the device at the node's current IP into the chosen folder.
			// Only the boolean result decides which message appears.
			if(new Device().SaveDumpData(m_data.IPAddress, formFolder.SelectedPath)) {
				MessageBox.Show(
				  "Created 8 dump files in the directory supplied.",
				  "S7-1200 Tool",
				  MessageBoxButtons.OK,
				  MessageBoxIcon.Information);
			}
			else {
				ShowConnectionFailedMessage();
			}

			// Stop Wait.
			Cursor = Cursors.Default;
		}
	}	
	
	// ------------------------------------------------------------------------
	public virtual bool CanRunMode()
	{
		// Device commands need a writable node with a non-zero IP; a node zeroed by
		// ResetToFactoryDefaults fails this check. CanStopMode, CanDownload, CanUpload,
		// CanResetToFactoryDefaults and CanBugCapture use the same test.
		return (!m_data.ReadOnly && m_data.IPAddress != 0);
	}

	// ------------------------------------------------------------------------
	public virtual bool CanStopMode()
	{
		return (!m_data.ReadOnly && m_data.IPAddress != 0);
	}

	// ------------------------------------------------------------------------
	public virtual bool CanDownload()
	{
		return (!m_data.ReadOnly && m_data.IPAddress != 0 );
	}

	// ------------------------------------------------------------------------
	public virtual bool CanUpload()
	{
		return (!m_data.ReadOnly && m_data.IPAddress != 0);
	}

	// ------------------------------------------------------------------------
	public virtual bool CanFlashLED()
	{
		// Flashing works through NIC and MAC, so it is offered even for read-only or zero-IP
		// nodes.
		return (true);
	}
	
	// ------------------------------------------------------------------------
	public virtual bool CanResetToFactoryDefaults()
	{
		return (!m_data.ReadOnly && m_data.IPAddress != 0);
	}

	// ------------------------------------------------------------------------
	public virtual bool CanImport()
	{
		// Import and Export are never offered, matching their empty bodies.
		return (false);
	}

	// ------------------------------------------------------------------------
	public virtual bool CanExport()
	{
		return (false);
	}

	// ------------------------------------------------------------------------
	public virtual bool CanBugCapture()
	{
		return (!m_data.ReadOnly && m_data.IPAddress != 0);
	}

	// ------------------------------------------------------------------------
	public bool ChangeIPAddress(
	  Device device, 
	  uint ipAddress, 
	  uint subnetMask, 
	  uint defaultGateway)
	{
		// Connects at the old address, since m_data still holds it until the change succeeds. The
		// caller passes a fresh Device, and this method disconnects it before returning.
		bool bSuccess = device.Connect(m_data.IPAddress, false);

		if(bSuccess) {
			// Check CPU Operating Mode and change as necessary.
			bool bChangedCPUStop = false;
			// Remembered so that, after a successful change, the user is offered a switch back to
			// RUN.
			bool bRunMode = (device.GetCPUState() == CPUStates.TYPE_CPUSTATE_RUN);

			if(bRunMode) {

				// Have to ask about changing CPU Operating Mode.
				MessageForm formMessage = new MessageForm(
		  			"Stop CPU",
		  			"The IP Address, subnet mask and default gateway cannot be changed in the " +
					"operating state of RUN.  Are you sure you want to switch the CPU to " +
					"the operating mode STOP?");

				// If the user declines, bChangedCPUStop is set and the address change is skipped.
				// bSuccess stays true, so the state label is still refreshed and the method
				// returns true.
				if(formMessage.ShowDialog() == DialogResult.Yes) {

					// Wait.
					Cursor = Cursors.WaitCursor;
					Refresh();

					// Change operating mode.
					bSuccess = device.SetCPUStateReq(1);

					// Polls up to 100 times, 100 ms apart (about 10 s), until GetCPUStateReq
					// returns 0. On timeout it carries on anyway, and bSuccess reflects only the
					// SetCPUStateReq result.
					for(int i = 0; i < 100; i++) {
						if(device.GetCPUStateReq() == 0) {
							break;
						}

						// 100ms between checks.
						System.Threading.Thread.Sleep(100);
					}
				}
				else {
					// User cancelled mode change.
					bChangedCPUStop = true;
				}
			}

			if(bSuccess) {
				if(!bChangedCPUStop) {
					// Wait.
					Cursor = Cursors.WaitCursor;

					// Change IP address.
					bSuccess = device.ChangeIPAddress(
					  ipAddress, 
					  subnetMask, 
					  defaultGateway);

					if(bSuccess) {
						// m_data is updated only after the device accepts the change, so later
						// commands and the host use the new address.
						m_data.IPAddress = ipAddress;
						m_data.SubnetMask = subnetMask;
						m_data.DefaultGateway = defaultGateway;

						if(NodeChanged != null) {
							// Update IP address in treeview.
							NodeChanged(this, new EventArgs());
						}									

						if(bRunMode) {
							// Changed mode to STOP so ask to return it to RUN.
							MessageForm formMessage = new MessageForm(
								"Start CPU",
								"Do you want to switch the CPU back to the operating mode RUN?");

							if(formMessage.ShowDialog() == DialogResult.Yes) {
								// Wait.
								Cursor = Cursors.WaitCursor;
								Refresh();

								// Reconnects using the address just stored in m_data.
								bSuccess = device.Connect(m_data.IPAddress, false);

								if(bSuccess) {
									bSuccess = device.SetCPUStateReq(3);

									for(int i = 0; i < 100; i++) {
										if(device.GetCPUStateReq() == 0) {
											break;
										}

										// 100ms between checks.
										System.Threading.Thread.Sleep(100);
									}
								}
							}
						}
					}
				}
				// Reads the state from the device and maps each known enum value to a label. Any
				// value not listed shows "Unknown".
				if(bSuccess) {
					// Refresh CPU operating mode.
					switch(device.GetCPUState()) {
						case CPUStates.TYPE_CPUSTATE_NOTSUPPORTED: 
							m_labelOperatingState.Text = "NotSupported";
							break;


						case CPUStates.TYPE_CPUSTATE_STOPFWUPDATE:
							m_labelOperatingState.Text = "StopFwUpdate";
							break;


						case CPUStates.TYPE_CPUSTATE_STOPSELFINITIALIZATION:
							m_labelOperatingState.Text = "StopSelfInitialization";
							break;


						case CPUStates.TYPE_CPUSTATE_STOP:
							m_labelOperatingState.Text = "STOP";
							break;


						case CPUStates.TYPE_CPUSTATE_STARTUP:
							m_labelOperatingState.Text = "Startup";
							break;


						case CPUStates.TYPE_CPUSTATE_RUN:
							m_labelOperatingState.Text = "RUN";
							break;


						case CPUStates.TYPE_CPUSTATE_RUNREDUNDANT:
							m_labelOperatingState.Text = "RunRedundant";
							break;


						case CPUStates.TYPE_CPUSTATE_HALT:
							m_labelOperatingState.Text = "Halt";
							break;


						case CPUStates.TYPE_CPUSTATE_LINKUP:
							m_labelOperatingState.Text = "LinkUp";
							break;


						case CPUStates.TYPE_CPUSTATE_UPDATE:
							m_labelOperatingState.Text = "Update";
							break;


						case CPUStates.TYPE_CPUSTATE_DEFECTIVE:
							m_labelOperatingState.Text = "Defective";
							break;


						case CPUStates.TYPE_CPUSTATE_ERRORSEARCH:
							m_labelOperatingState.Text = "ErrorSearch";
							break;


						case CPUStates.TYPE_CPUSTATE_NOPOWER:
							m_labelOperatingState.Text = "NoPower";
							break;


						case CPUStates.TYPE_CPUSTATE_CIR:
							m_labelOperatingState.Text = "CiR";
							break;


						case CPUStates.TYPE_CPUSTATE_STOPWITHOUTODIS:
							m_labelOperatingState.Text = "STOPwithoutODIS";
							break;


						case CPUStates.TYPE_CPUSTATE_RUNODIS:
							m_labelOperatingState.Text = "RunODIS";
							break;


						default:
							m_labelOperatingState.Text = "Unknown";
							break;

					}
				}
			}

			device.Disconnect();
		}
		// Any failure in this method, connect, stop request, change or restart, shows the
		// password-cancel message rather than the connection message.
		if(!bSuccess) {
			ShowPasswordCancelMessage();
		}
		return (bSuccess);
	}

	// ------------------------------------------------------------------------
	private void ShowConnectionFailedMessage()
	{
		MessageFormOk formMessage = new MessageFormOk(                            
		  "S7-1200 Tool",
		  "An error occured while trying to communicate with the CPU! " +
		  "Please check your Ethernet cable connection and see whether the CPU " +
		  "has power.");
		formMessage.ShowDialog();
	}

	// ------------------------------------------------------------------------
	private void ShowPasswordCancelMessage()
	{
		PasswordCancel formMessage = new PasswordCancel(
		  "S7-1200 Tool",
		  "Communication using a password was either cancelled or invalid. " +
		  "Please restart the S7-1200 IP Tool and try changing the IP Address again.");
		formMessage.ShowDialog();
	}

	// ------------------------------------------------------------------------
	private string GetCPUType(string strOrderID)
	{
		// Exact string match only, so spacing must match. The "?" placeholder and any unlisted ID
		// give "Unknown".
		string strCPUType = "Unknown";

		if(strOrderID == "6ES7 211-1AD30-0XB0") {
			strCPUType = "CPU 1211C DCDCDC";
		}
		else if(strOrderID == "6ES7 211-1HD30-0XB0") {
			strCPUType = "CPU 1211C DCDCRly";
		}
		else if(strOrderID == "6ES7 211-1BD30-0XB0") {
			strCPUType = "CPU 1211C ACDCRly";
		}
		else if(strOrderID == "6ES7 212-1AD30-0XB0") {
			strCPUType = "CPU 1212C DCDCDC";
		}
		else if(strOrderID == "6ES7 212-1HD30-0XB0") {
			strCPUType = "CPU 1212C DCDCRly";
		}
		else if(strOrderID == "6ES7 212-1BD30-0XB0") {
			strCPUType = "CPU 1212C ACDCRly";
		}
		else if(strOrderID == "6ES7 214-1AE30-0XB0") {
			strCPUType = "CPU 1214C DCDCDC";
		}
		else if(strOrderID == "6ES7 214-1HE30-0XB0") {
			strCPUType = "CPU 1214C DCDCRly";
		}
		else if(strOrderID == "6ES7 214-1BE30-0XB0") {
			strCPUType = "CPU 1214C ACDCRly";
		}
		else if(strOrderID == "6GK7 243-5DX30-0XE0") {
			strCPUType = "CM 1243-5 RS485";
		}
		else if(strOrderID == "6GK7 242-5DX30-0XE0") {
			strCPUType = "CM 1242-5 RS485";
		}


		return (strCPUType);
	}

	// ------------------------------------------------------------------------
	private void m_buttonSet_Click(object sender, EventArgs e)
	{
		Cursor = Cursors.WaitCursor;

		// Get IP address bytes.
		byte[] bytesIP = m_ipAddressControlIP.GetAddressBytes();
		// Each editor yields four bytes in dotted order.
		byte[] bytesSubnetMask = m_ipAddressControlSubnetMask.GetAddressBytes();
		byte[] bytesDefaultGateway = m_ipAddressControlDefaultGateway.GetAddressBytes();

		// Reverse byte order for network conversion.
		Array.Reverse(bytesIP);
		Array.Reverse(bytesSubnetMask);
		Array.Reverse(bytesDefaultGateway);

		// Convert byte array to uint (UInt32).
		uint ipAddress = BitConverter.ToUInt32(bytesIP, 0);
		uint subnetMask = BitConverter.ToUInt32(bytesSubnetMask, 0);
		uint defaultGateway = BitConverter.ToUInt32(bytesDefaultGateway, 0);

		// Defaults are saved before any device call, so they persist even if the change fails. The
		// int cast keeps the bit pattern: 0xC0A80001 is stored as a negative int, and GetBytes on
		// it in m_buttonDefault_Click yields the same four bytes.
		if(m_checkBoxDefault.Checked) {
			RegSettings.IPAddress = (int)ipAddress;
			RegSettings.SubnetMask = (int)subnetMask;
			RegSettings.DefaultGateway = (int)defaultGateway;
		}

		// Try setting IP via MAC first (CP1243-1 and CP1242-7 CPs).  
		// Other devices do not respond to this request.
		Device device = new Device();

		// Clear ARP cache.
		device.ClearArpCache();

		TreeData data = m_data;
		// A true result means a device accepted the addresses by MAC. False falls through to the
		// IP-based path below.
		bool bSuccess = device.SetIPFromMAC(
		  data.NameOfNIC, 
		  data.MACAddress, 
		  ipAddress, 
		  subnetMask, 
		  defaultGateway);

		if(bSuccess) {
			// Device changed.  Update IP Address and call properties
			// to refresh operating state.
			m_data.IPAddress = ipAddress;
			m_data.SubnetMask = subnetMask;
			m_data.DefaultGateway = defaultGateway;

			if(NodeChanged != null) {
				// Update IP address in treeview.
				NodeChanged(this, new EventArgs());
			}	

			// Pauses 2 s before the properties query runs against the new address.
			System.Threading.Thread.Sleep(2000);
		  	m_buttonProperties_Click(this, new EventArgs());

		}
		else {
			// Attempt to connect to CPU to change IP Address.
			ulong ulMACAddress = 0;
			// Checks that the node's old IP answers and fills ulMACAddress with the MAC of whoever
			// answered.
			bSuccess = device.IsIPReachable(m_data.IPAddress, ref ulMACAddress);

			if(bSuccess) {
				TreeData treeData = m_data;
				// The change proceeds only if the answering MAC is this node's. A uniqueness check
				// runs only when the IP itself changes; a mask- or gateway-only change keeps
				// bSuccess true.
				if(ulMACAddress == treeData.MACAddress) {
					// IP Address changed.  
					if(ipAddress != treeData.IPAddress) {
						// Check availablility of new IP Address.
						bSuccess = device.CheckUniqueness(treeData.NameOfNIC, ipAddress, subnetMask);
					}

					if(bSuccess) {
						// IP Address is unique.  Proceed.
						ChangeIPAddress(
						  device, 
						  ipAddress,
						  subnetMask,
						  defaultGateway);
					}
					else {
						// IP address already in use.  Show warning.
						MultipleDeviceWarningForm formWarning = new MultipleDeviceWarningForm();
						formWarning.ShowDialog();
					}
				}
				else {
					// Someone may have changed the IP address, etc.  Therefore, I cannot 
					// do this based upon a MAC Address; otherwise, the thing cannot be 
					// found if the IP address is changed repeatedly.

					// Show warning.
					MultipleDeviceWarningForm formWarning = new MultipleDeviceWarningForm();
					formWarning.ShowDialog();
				}
			}
			else {
				// Cannot set IP via MAC and cannot connect to IP Address in list.  Show an error.
				ShowConnectionFailedMessage();
			}
		}

		Cursor = Cursors.Default;
	}

	// ------------------------------------------------------------------------
	private void m_buttonDefault_Click(object sender, EventArgs e)
	{
		// Loads the stored defaults into the editors with the same byte reversal as SetData.
		// Nothing is sent to the device until Set is pressed.
		byte[] bytesIP = BitConverter.GetBytes(RegSettings.IPAddress);
		byte[] bytesSubnetMask = BitConverter.GetBytes(RegSettings.SubnetMask);
		byte[] bytesDefaultGateway = BitConverter.GetBytes(RegSettings.DefaultGateway);

		Array.Reverse(bytesIP);
		Array.Reverse(bytesSubnetMask);
		Array.Reverse(bytesDefaultGateway);

		m_ipAddressControlIP.SetAddressBytes(bytesIP);
		m_ipAddressControlSubnetMask.SetAddressBytes(bytesSubnetMask);
		m_ipAddressControlDefaultGateway.SetAddressBytes(bytesDefaultGateway);
	}


	// ------------------------------------------------------------------------
	private void m_buttonFileLookup_Click(object sender, EventArgs e)
	{
	}


	// ------------------------------------------------------------------------
	private void m_buttonFlashLEDs_Click(object sender, EventArgs e)
	{
		FlashLED();
	}

	// ------------------------------------------------------------------------
	private void m_buttonProperties_Click(object sender, EventArgs e)
	{
		Cursor = Cursors.WaitCursor;

		Device device = new Device();

		// Clear ARP cache.
		device.ClearArpCache();

		// Labels are reset to "?" first so stale values disappear when the query is skipped or
		// fails. The type label becomes "Unknown" through GetCPUType.
		string[] strResult = new string[4];
		strResult[0] = "?";
		strResult[1] = "?";
		strResult[2] = "?";
		strResult[3] = "?";
		m_labelType.Text = GetCPUType(strResult[0].Trim());
		m_labelOrderID.Text = strResult[0];
		m_labelHardwareVersion.Text = strResult[1];
		m_labelFirmwareVersion.Text = strResult[2];
		m_labelOperatingState.Text = strResult[3];

		TreeData treeData = m_data;
		// Read-only and zero-IP nodes are not queried, leaving the placeholders.
		if(!treeData.ReadOnly && treeData.IPAddress != 0) {
			// Get SZL Properties data.
			ulong ulMACAddress = 0;
			// The SZL query runs before the reachability check, but its results are shown only
			// when the answering MAC matches the node. Indexes 0 to 3 hold order ID, hardware
			// version, firmware version and operating state, so at least four entries are
			// expected.
			string[] strResults = device.GetSZL(treeData.NameOfNIC, treeData.IPAddress);
			bool bSuccess = device.IsIPReachable(m_data.IPAddress, ref ulMACAddress);

			if(bSuccess) {
				// CPU responds to TCP/IP requests at its IP Address.
				treeData = m_data;
				if(ulMACAddress == treeData.MACAddress) {
					// CPU responds to TCP/IP requests at its IP Address.
					if(treeData.IPAddress != 0) {
						m_labelType.Text = GetCPUType(strResults[0].Trim());
						m_labelOrderID.Text = strResults[0];
						m_labelHardwareVersion.Text = strResults[1];
						m_labelFirmwareVersion.Text = strResults[2];
						m_labelOperatingState.Text = strResults[3];

					}
					else {
						m_labelType.Text = GetCPUType(strResults[0].Trim());
						m_labelOrderID.Text = strResults[0];
						m_labelHardwareVersion.Text = strResults[1];
						m_labelFirmwareVersion.Text = strResults[2];
						m_labelOperatingState.Text = strResults[3];
					}
				}
				else {
					// Cannot be sure who responded to SZL request since it was not us.
					// Connected to an IP that doesn't match our list.

					// Show warning.
					MultipleDeviceWarningForm formWarning = new MultipleDeviceWarningForm();
					// A different MAC answered at this IP, so the SZL results are discarded and
					// the placeholders stay.
					formWarning.ShowDialog();
				}
			}
			else {
				// Cannot connect to this IP Address in list.  Show an error.
				ShowConnectionFailedMessage();
			}
		}

		Cursor = Cursors.Default;
	}

	// ------------------------------------------------------------------------
	private void DeviceProperties_Load(object sender, EventArgs e)
	{
		// Queries the device as soon as the control loads, so m_data must already be set through
		// SetData.
		m_buttonProperties_Click(this, new EventArgs());
	}
};
}
