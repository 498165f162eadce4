/*
 * Shows discovered devices side by side with address settings read from a CSV file, and runs
 * device commands on the selected row or on every row. SetData takes the discovered list and
 * builds a MAC-keyed map. UpdateData then reads the file through LoadFile and adds one grid row
 * per device or unmatched file entry, tagging each row with a two-element array of current data
 * and file data. The command methods read that tag from the selected row, call Device, and mark
 * the row's status cell with an image from m_imageList. The Update button walks every row and
 * pushes the file addresses to paired devices, copying them into the shared TreeData objects
 * before raising NodesChanged and MenuChanged; SetData must run before UpdateData, which reads
 * both fields it fills.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace IPDiscovery
{
    partial class NetworkProperties : UserControl, IDataProperties, ICommands, IUpdateCommands
    {
        #region Private Data - Declaration section

        /// <summary>
        /// Held by reference, so changes made here to its entries are seen by whoever passed the
        /// list to SetData.
        /// </summary>
        List<TreeData> m_aData;         // current network list
        /// <summary>
        /// Replaced with a new list at the start of every LoadFile call, so a missing file leaves
        /// it empty and a parse error leaves it partly filled.
        /// </summary>
        List<TreeData> m_aFileData;     // data from the import/export CSV file
        Dictionary<UInt64, TreeData> m_mapData; // current network map

        /// <summary>
        /// The state values are compared with GetCPUState results. The request values are sent with
        /// SetCPUStateReq, and the none value is compared with GetCPUStateReq while the Update
        /// button waits.
        /// </summary>
        private const Int32 CpuStateStop = 4;
        private const Int32 CpuStateRun = 8;
        private const Int32 CpuRequestNone = 0;
        private const Int32 CpuRequestStop = 1;
        private const Int32 CpuRequestRun = 3;

        #endregion
        #region Public Member Functions - Implementation Section

        public NetworkProperties()
        {
            InitializeComponent();

            Dock = DockStyle.Fill;
        }
        public virtual void SetData(List<TreeData> aData)
        {
            // The map is keyed by MAC; of entries with the same MAC the last is kept. The zero MAC
            // is removed afterwards, so entries with no MAC are never matched against file rows.
            m_mapData = new Dictionary<UInt64, TreeData>(100);
            foreach (TreeData data in aData)
            {
                m_mapData[data.MACAddress] = data;
            }
            m_mapData.Remove(0);

            // Stored by reference; UpdateData reads it from index 1 on, and the Update button and
            // reset change its entries in place.
            m_aData = aData;
        }

        /// <summary>
        /// Lists the discovered devices, each paired by MAC with its entry in the CSV file, then
        /// the file entries that no device matched.
        /// </summary>
        public void UpdateData(Boolean showErrors)
        {
            // LoadFile replaces m_aFileData first, so the pairing below always uses the file as it
            // is on disk now; with showErrors false a missing file is passed over without a
            // message.
            LoadFile(RegSettings.IPConfigFile, showErrors);
            m_dataGridView.Rows.Clear();

            // Element 0 is the adapter's own data.
            for (Int32 i = 1; i < m_aData.Count; i++)
            {
                TreeData data = m_aData[i];
                TreeData entry = null;
                // Example: if a device's MAC appears twice in the file, Find pairs the device with
                // the first entry, and because that MAC is in the map the second entry gets no row
                // of its own later. A device with no matching file entry gets a null entry and a
                // question-mark row.
                if (m_mapData.ContainsKey(data.MACAddress))
                {
                    entry = m_aFileData.Find(f => f.MACAddress == data.MACAddress);
                }
                AddRow(data, entry);
            }
            foreach (TreeData entry in m_aFileData)
            {
                // The map also holds the adapter's own MAC from element 0, so a file entry with
                // that MAC produces no row. A file entry with a zero MAC is never in the map and
                // always gets its own row.
                if (!m_mapData.ContainsKey(entry.MACAddress))
                {
                    // These rows carry a null current entry, which makes each Can method that
                    // reads the selection return false for them.
                    AddRow(null, entry);
                }
            }
        }
        /// <summary>
        /// ClearIcons first resets every status cell so that only the row acted on shows a result.
        /// </summary>
        public virtual void RunMode()
        {
            ClearIcons();

            DialogResult res;
            MessageForm mf = new MessageForm("Start CPU",
                "Are you sure you want to switch the CPU to the operating mode RUN?");
            res = mf.ShowDialog();

            if (res == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;

                // There must be a selected row whose current entry is set, the condition that
                // CanRunMode tests.
                Int32 nRow = m_dataGridView.SelectedRows[0].Index;
                TreeData data = ((TreeData[])m_dataGridView.Rows[nRow].Tag)[0];

                // Repaints now so that the cleared icons and the wait cursor show before the
                // blocking device calls.
                Refresh();

                Device dev = new Device();
                // bFailed holds true when the step worked, as the icon choices below show.
                Boolean bFailed = dev.Connect(data.IPAddress, false);
                if (bFailed)
                {
                    // The request is only sent when the CPU is not already in RUN; if it is, the
                    // connect result stands and the row shows success.
                    if (dev.GetCPUState() != CpuStateRun)
                    {
                       bFailed = dev.SetCPUStateReq(CpuRequestRun);
                    }
                    // Disconnect runs whether or not a request was sent, before the result is
                    // shown.
                    dev.Disconnect();

                    if (bFailed)
                    {
                        SetCellImage(nRow, 0, GetImage(ErrorIcons.Succeeded));
                    }
                    else
                    {
                        SetCellImage(nRow, 0, GetImage(ErrorIcons.Failed));
                        ShowConnectionFailedMessage();
                    }
                }
                else
                {
                    SetCellImage(nRow, 0, GetImage(ErrorIcons.Failed));
                    ShowConnectionFailedMessage();
                }

                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Follows the same sequence as RunMode, using the STOP state and request values.
        /// </summary>
        public virtual void StopMode()
        {
            ClearIcons();

            DialogResult res;
            MessageForm mf = new MessageForm("Stop CPU",
                "Are you sure you want to switch the CPU to the operating mode STOP?");
            res = mf.ShowDialog();

            if (res == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;

                Int32 nRow = m_dataGridView.SelectedRows[0].Index;
                TreeData data = ((TreeData[])m_dataGridView.Rows[nRow].Tag)[0];

                Refresh();

                Device dev = new Device();
                Boolean bFailed = dev.Connect(data.IPAddress, false);
                if (bFailed)
                {
                    if (dev.GetCPUState() != CpuStateStop)
                    {
                         bFailed = dev.SetCPUStateReq(CpuRequestStop);
                    }
                    dev.Disconnect();

                    if (bFailed)
                    {
                        SetCellImage(nRow, 0, GetImage(ErrorIcons.Succeeded));
                    }
                    else
                    {
                        SetCellImage(nRow, 0, GetImage(ErrorIcons.Failed));
                        ShowConnectionFailedMessage();
                    }
                }
                else
                {
                    SetCellImage(nRow, 0, GetImage(ErrorIcons.Failed));
                    ShowConnectionFailedMessage();
                }

                Cursor = Cursors.Default;
            }

        }
        /// <summary>
        /// Passes the chosen folder and the row's IP straight to Device.Download with no Connect
        /// step; a true result marks the row as succeeded.
        /// </summary>
        public virtual void Download()
        {
            ClearIcons();

            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "Select the CPU program directory that you want to download.";
            dlg.SelectedPath = Application.StartupPath;
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                Cursor = Cursors.WaitCursor;
                Int32 nRow = m_dataGridView.SelectedRows[0].Index;
                TreeData data = ((TreeData[])m_dataGridView.Rows[nRow].Tag)[0];

                Refresh();

                Device dev = new Device();

                Boolean bFailed = dev.Download(dlg.SelectedPath, data.IPAddress);
                {

                    ErrorIcons eIcon;
                    if (bFailed)
                    {
                        eIcon = ErrorIcons.Succeeded;
                    }
                    else
                    {
                        eIcon = ErrorIcons.Failed;
                    }
                    SetCellImage(nRow, 0, GetImage(eIcon));

                    if (!bFailed)
                    {
                        ShowConnectionFailedMessage();
                    }
                }

                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Works like Download but calls Device.Upload, with the folder and the IP in the same
        /// order.
        /// </summary>
        public virtual void Upload()
        {
            ClearIcons();

            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "Select the directory where you want to upload current CPU program.";
            dlg.SelectedPath = Application.StartupPath;
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                Cursor = Cursors.WaitCursor;
                Int32 nRow = m_dataGridView.SelectedRows[0].Index;
                TreeData data = ((TreeData[])m_dataGridView.Rows[nRow].Tag)[0];
                Refresh();

                Device dev = new Device();
                Boolean bFailed = dev.Upload(dlg.SelectedPath, data.IPAddress);
                {
                    ErrorIcons eIcon;
                    if (bFailed)
                    {
                        eIcon = ErrorIcons.Succeeded;
                    }
                    else
                    {
                        eIcon = ErrorIcons.Failed;
                    }
                    SetCellImage(nRow, 0, GetImage(eIcon));

                    if (!bFailed)
                    {
                        ShowConnectionFailedMessage();
                    }
                }
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Uses the NIC name and the MAC instead of the IP, so it needs no address; no confirmation
        /// or Refresh comes before it.
        /// </summary>
        public virtual void FlashLED()
        {
            Cursor = Cursors.WaitCursor;

            ClearIcons();

            Int32 nRow = m_dataGridView.SelectedRows[0].Index;
            TreeData data = ((TreeData[])m_dataGridView.Rows[nRow].Tag)[0];

            Boolean bFailed = new Device().FlashLEDs(data.NameOfNIC, data.MACAddress);
            {
                ErrorIcons eIcon;
                if (bFailed)
                {
                    eIcon = ErrorIcons.Succeeded;
                }
                else
                {
                    eIcon = ErrorIcons.Failed;
                }
                SetCellImage(nRow, 0, GetImage(eIcon));

                if (!bFailed)
                {
                    ShowConnectionFailedMessage();
                }
            }
            Cursor = Cursors.Default;
        }
        public virtual void ResetToFactoryDefaults()
        {
            ClearIcons();
            DialogResult res;
            MessageForm mf = new MessageForm("Reset",
                "Are you sure you want to reset CPU to the factory defaults?  This operation could take several minutes to complete.");
            res = mf.ShowDialog();
            if (res == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;
                Int32 nRow = m_dataGridView.SelectedRows[0].Index;
                TreeData data = ((TreeData[])m_dataGridView.Rows[nRow].Tag)[0];

                Refresh();

                Device dev = new Device();
                Boolean bFailed = dev.Connect(data.IPAddress, false);
                if (bFailed)
                {
                    bFailed = dev.ResetToFactoryDefaults();
                    if (bFailed)
                    {
                        // The zeroed addresses are written into the shared TreeData and redrawn in
                        // the current columns; with IPAddress at 0, the address-requiring Can
                        // methods now return false for this row.
                        data.IPAddress = 0;
                        data.SubnetMask = 0;
                        data.DefaultGateway = 0;
                        UpdateRow(nRow, data);

                        // inform the parent view to update the tree and save the configuration
                        raise_NodesChanged(this, EventArgs.Empty);
                        // MenuChanged follows so that listeners can recheck the Can methods, whose
                        // answers change once the address is zero.
                        raise_MenuChanged(this, EventArgs.Empty);

                        SetCellImage(nRow, 0, GetImage(ErrorIcons.Succeeded));
                    }
                    else
                    {
                        SetCellImage(nRow, 0, GetImage(ErrorIcons.Failed));
                        ShowConnectionFailedMessage();
                    }
                }
                else
                {
                    SetCellImage(nRow, 0, GetImage(ErrorIcons.Failed));
                    ShowConnectionFailedMessage();
                }
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Stores the chosen path as the config file, then rebuilds the map and the grid;
        /// showErrors true lets LoadFile report a missing or malformed file.
        /// </summary>
        public virtual void Import()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = RegSettings.IPConfigFile;
            dlg.Filter = "IP config files (*.csv)|*.csv|All files (*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Cursor = Cursors.WaitCursor;
                RegSettings.IPConfigFile = dlg.FileName;
                // SetData is rerun with the same list to rebuild m_mapData before the grid is
                // rebuilt.
                SetData(m_aData);
                UpdateData(true);

                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Writes one line for each row that has a current device, using the device's current
        /// addresses; rows that come only from the file are left out.
        /// </summary>
        public virtual void Export()
        {
            Tools tools = new Tools(0);
            Cursor = Cursors.WaitCursor;
            ClearIcons();

            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.CreatePrompt = false;
                dlg.OverwritePrompt = true;
                dlg.FileName = "S7-1200_Tool";
                dlg.DefaultExt = "csv";
                dlg.Filter = "IP config files (*.csv)|*.csv|All files (*.*)|*.*";
                dlg.InitialDirectory = RegSettings.IPConfigFile;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The header starts with '#', which LoadFile cuts off, and each data line has
                    // four comma-separated fields, the shape that LoadFile accepts.
                    String strData = "# MAC, New IP, New Subnet, New Gateway\r\n";
                    foreach (DataGridViewRow row in m_dataGridView.Rows)
                    {
                        TreeData[] list = (TreeData[])row.Tag;
                        TreeData data = list[0];
                        TreeData newdata = list[1];
                        if (data != null)
                        {
                            strData += String.Format("{0}, {1}, {2}, {3}\r\n",
                                tools.ConvertMAC(data.MACAddress),
                                tools.ConvertIP(data.IPAddress),
                                tools.ConvertIP(data.SubnetMask),
                                tools.ConvertIP(data.DefaultGateway));
                        }
                    }

                    // Any exception from the dialog, the formatting or the write lands in the
                    // catch and is shown as a message; the cursor is reset in both cases.
                    File.WriteAllText(dlg.FileName, strData);
                }
            }
            catch (Exception e)
            {
                String strHeader = "S7-1200 Tool";
                MessageBox.Show(e.Message, strHeader, MessageBoxButtons.OK,
                       MessageBoxIcon.Information);
            }

            Cursor = Cursors.Default;
        }

        public virtual void BugCapture()
        {
            ClearIcons();

            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "Select the directory where you want to save Fatal Error information.";
            dlg.SelectedPath = Application.StartupPath;
            DialogResult result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                Cursor = Cursors.WaitCursor;
                Int32 nRow = m_dataGridView.SelectedRows[0].Index;
                TreeData data = ((TreeData[])m_dataGridView.Rows[nRow].Tag)[0];

                // SaveDumpData takes the IP first and the folder second, the reverse of the order
                // used by Download and Upload; a true result shows the success message instead of
                // the connection error.
                Boolean bFailed = new Device().SaveDumpData(data.IPAddress, dlg.SelectedPath);
                {
                    ErrorIcons eIcon;
                    if (bFailed)
                    {
                        eIcon = ErrorIcons.Succeeded;
                    }
                    else
                    {
                        eIcon = ErrorIcons.Failed;
                    }
                    SetCellImage(nRow, 0, GetImage(eIcon));

                    if (bFailed)
                    {
                        MessageBox.Show("Created 8 fatal error files in the directory supplied.", "S7-1200 Tool",
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        ShowConnectionFailedMessage();
                    }
                }

                Cursor = Cursors.Arrow;

            }
        }
        /// <summary>
        /// Returns true only for a selected row with a current device that is not read-only and has
        /// a nonzero IP. CanStopMode, CanDownload, CanUpload, CanResetToFactoryDefaults and
        /// CanBugCapture apply the same test.
        /// </summary>
        public virtual Boolean CanRunMode()
        {
            Boolean bValue;
            TreeData data = GetCurrentRowData();
            if (data != null)
            {
                if (!data.ReadOnly &&
                     data.IPAddress != 0)
                {
                    bValue = true;
                }
                else
                {
                    bValue = false;
                }
            }
            else
            {
                bValue = false;
            }
            return bValue;
        }
        public virtual Boolean CanStopMode()
        {
            Boolean bValue;
            TreeData data = GetCurrentRowData();
            if (data != null)
            {
                if (!data.ReadOnly &&
                      data.IPAddress != 0)
                {
                    bValue = true;
                }
                else
                {
                    bValue = false;
                }
            }
            else
            {
                bValue = false;
            }
            return bValue;
        }
        public virtual Boolean CanDownload()
        {
            Boolean bValue;
            TreeData data = GetCurrentRowData();
            if (data != null)
            {
                if (!data.ReadOnly &&
                      data.IPAddress != 0)
                {
                    bValue = true;
                }
                else
                {
                    bValue = false;
                }
            }
            else
            {
                bValue = false;
            }
            return bValue;
        }
        public virtual Boolean CanUpload()
        {
            Boolean bValue;
            TreeData data = GetCurrentRowData();
            if (data != null)
            {
                if (!data.ReadOnly &&
                      data.IPAddress != 0)
                {
                    bValue = true;
                }
                else
                {
                    bValue = false;
                }
            }
            else
            {
                bValue = false;
            }
            return bValue;
        }
        /// <summary>
        /// Needs only a device in the selected row; read-only or zero-address devices also qualify,
        /// since flashing goes by NIC and MAC.
        /// </summary>
        public virtual Boolean CanFlashLED()
        {
            return GetCurrentRowData() != null;
        }
        public virtual Boolean CanResetToFactoryDefaults()
        {
            Boolean bValue;
            TreeData data = GetCurrentRowData();
            if (data != null)
            {
                if (!data.ReadOnly &&
                      data.IPAddress != 0)
                {
                    bValue = true;
                }
                else
                {
                    bValue = false;
                }
            }
            else
            {
                bValue = false;
            }
            return bValue;
        }
        /// <summary>
        /// Import and export are always offered, even when the grid is empty.
        /// </summary>
        public virtual Boolean CanImport()
        {
            return true;
        }
        public virtual Boolean CanExport()
        {
            return true;
        }
        public virtual Boolean CanBugCapture()
        {
            Boolean bValue;
            TreeData data = GetCurrentRowData();
            if (data != null)
            {
                if (!data.ReadOnly &&
                      data.IPAddress != 0)
                {
                    bValue = true;
                }
                else
                {
                    bValue = false;
                }
            }
            else
            {
                bValue = false;
            }
            return bValue;
        }

        #endregion
        #region Properties - Declaration Section

        public event System.EventHandler NodeChanged;
        /// <summary>
        /// Copies the handler to a local before the null check so that an unsubscribe in between
        /// cannot null it between the check and the call.
        /// </summary>
        protected void raise_NodeChanged(Object sender, EventArgs e) {
            System.EventHandler temp = NodeChanged;
            if (temp != null) temp(sender, e);
        }
        public event System.EventHandler NodesChanged;
        protected void raise_NodesChanged(Object sender, EventArgs e) {
            System.EventHandler temp = NodesChanged;
            if (temp != null) temp(sender, e);
        }
        public event System.EventHandler MenuChanged;
        protected void raise_MenuChanged(Object sender, EventArgs e) {
            System.EventHandler temp = MenuChanged;
            if (temp != null) temp(sender, e);
        }

        /// <summary>
        /// GetImage uses these values as image list indices, so 0 to 4 must stay in the order of
        /// the images keyed StatusFailed, StatusSuccess, StatusYellow, StatusDefault and
        /// statusquestion.
        /// </summary>
        enum ErrorIcons
        {
            Failed = 0,
            Succeeded,
            Warning,
            Clear,
            QuestionMark
        };

        #endregion
        #region Private Member Functions - Implementation Section

        private String GetCellString(Int32 row, Int32 column)
        {
            return m_dataGridView.Rows[row].Cells[column].Value.ToString();
        }
        private void SetCellString(Int32 row, Int32 column, String value)
        {
            m_dataGridView.Rows[row].Cells[column].Value = value;
        }
        private Image GetCellImage(Int32 row, Int32 column)
        {
            return (Image)m_dataGridView.Rows[row].Cells[column].Value;
        }
        private void SetCellImage(Int32 row, Int32 column, Image value)
        {
            m_dataGridView.Rows[row].Cells[column].Value = value;
        }
        /// <summary>
        /// Builds the cells in the grid's column order (status, MAC, three current, three new) and
        /// tags the row with {dataOld, dataNew}. At least one must be non-null, since the MAC cell
        /// falls back to dataNew.
        /// </summary>
        private void AddRow(TreeData dataOld, TreeData dataNew)
        {
            DataGridViewRow row = new DataGridViewRow();
            Tools tool = new Tools(0);

            // Image column
            ErrorIcons icon;
            // A question mark marks a row with no partner on one side; the Update button skips
            // such rows.
            if (dataOld != null && dataNew != null)
            {
                icon = ErrorIcons.Clear;
            }
            else
            {
                icon = ErrorIcons.QuestionMark;
            }
            DataGridViewImageCell ImageCol = new DataGridViewImageCell();
            ImageCol.Value = GetImage(icon);
            row.Cells.Add(ImageCol);

            // MAC address
            DataGridViewTextBoxCell col1 = new DataGridViewTextBoxCell();
            if (dataOld != null)
                col1.Value = tool.ConvertMAC(dataOld.MACAddress);
            else
                col1.Value = tool.ConvertMAC(dataNew.MACAddress);
            row.Cells.Add(col1);

            // Current IP address
            DataGridViewTextBoxCell col2 = new DataGridViewTextBoxCell();
            if (dataOld != null)
                col2.Value = tool.ConvertIP(dataOld.IPAddress);
            else
                col2.Value = "";
            row.Cells.Add(col2);

            // Current Subnet Mask
            DataGridViewTextBoxCell col3 = new DataGridViewTextBoxCell();
            if (dataOld != null)
                col3.Value = tool.ConvertIP(dataOld.SubnetMask);
            else
                col3.Value = "";
            row.Cells.Add(col3);

            // Current Default Gateway
            DataGridViewTextBoxCell col4 = new DataGridViewTextBoxCell();
            if (dataOld != null)
                col4.Value = tool.ConvertIP(dataOld.DefaultGateway);
            else
                col4.Value = "";
            row.Cells.Add(col4);

            // New IP address
            DataGridViewTextBoxCell col5 = new DataGridViewTextBoxCell();
            if (dataNew != null)
                col5.Value = tool.ConvertIP(dataNew.IPAddress);
            else
                col5.Value = "";
            row.Cells.Add(col5);

            // New Subnet Mask
            DataGridViewTextBoxCell col6 = new DataGridViewTextBoxCell();
            if (dataNew != null)
                col6.Value = tool.ConvertIP(dataNew.SubnetMask);
            else
                col6.Value = "";
            row.Cells.Add(col6);

            // New Default Gateway
            DataGridViewTextBoxCell col7 = new DataGridViewTextBoxCell();
            if (dataNew != null)
                col7.Value = tool.ConvertIP(dataNew.DefaultGateway);
            else
                col7.Value = "";
            row.Cells.Add(col7);

            // The tag holds the same TreeData objects passed in, so later writes through the tag
            // change the entries of m_aData directly.
            TreeData[] list = new TreeData[2];
            list[0] = dataOld;
            list[1] = dataNew;
            row.Tag = list;
            m_dataGridView.Rows.Add(row);
        }
        /// <summary>
        /// Shows the wait cursor while the file is read, and resets it after any of the catches.
        /// </summary>
        private void LoadFile(String strfile, Boolean showErrors)
        {
            Cursor = Cursors.WaitCursor;

            try
            {
                m_aFileData = new List<TreeData>();

                if (File.Exists(strfile))
                {
                    Tools tools = new Tools(0);
                    String[] lines = System.IO.File.ReadAllLines(strfile);
                    for (int i = 0; i < lines.Length; i++)
                    {
                        String strItem = lines[i];

                        // Example: "# MAC, New IP, New Subnet, New Gateway" becomes empty and
                        // splits into one field, so it is skipped; "a, b, c, d # note" keeps "a,
                        // b, c, d " and yields four trimmed fields. Lines with more or fewer than
                        // four fields are ignored without a message.
                        Int32 strpos = strItem.IndexOf("#");
                        if (strpos >= 0)
                            strItem = strItem.Substring(0, strpos);

                        String[] items = strItem.Split(',');
                        if (items.Length == 4)
                        {
                            String strMAC = items[0].Trim();
                            String strIP = items[1].Trim();
                            String strMask = items[2].Trim();
                            String strGateway = items[3].Trim();
                            TreeData data = new TreeData();
                            // A parse failure raising FormatException or OverflowException ends
                            // the loop at that line; entries added before it stay in m_aFileData
                            // and the rest of the file is not read.
                            data.MACAddress = tools.ParseMAC(strMAC);
                            data.IPAddress = tools.ParseIP(strIP);
                            data.SubnetMask = tools.ParseIP(strMask);
                            data.DefaultGateway = tools.ParseIP(strGateway);
                            m_aFileData.Add(data);
                        }
                    }

                }
                else if (showErrors)
                {
                    // The message names RegSettings.IPConfigFile rather than strfile; every call
                    // in this file passes that same value.
                    MessageFormOk mf = new MessageFormOk("S7-1200 Tool",
                        String.Format("The file {0} does not exist.  Please browse for a new location",
                        RegSettings.IPConfigFile));
                    mf.ShowDialog();
                }
            }
            catch (System.FormatException)
            {
                MessageFormOk mf = new MessageFormOk("S7-1200 Tool",
                    "The current CSV file (" + strfile + ") has errors");
                mf.ShowDialog();
            }
            catch (System.OverflowException)
            {
                MessageFormOk mf = new MessageFormOk("S7-1200 Tool",
                    "The current CSV file (" + strfile + ") has errors");
                mf.ShowDialog();
            }
            catch (Exception exp)
            {
                String strHeader = "S7-1200 Tool";
                MessageBox.Show(exp.Message, strHeader, MessageBoxButtons.OK,
                       MessageBoxIcon.Information);
            }

            Cursor = Cursors.Default;
        }
        private Image GetImage(ErrorIcons icon)
        {
            return m_imageList.Images[(Int32)icon];
        }
        private void ShowConnectionFailedMessage()
        {
            MessageFormOk mf = new MessageFormOk("S7-1200 Tool", "An error occured while communicating with the CPU!  " +
                "Please make sure your Ethernet cable is attached and the CPU has power.");
            mf.ShowDialog();
        }

        /// <summary>
        /// Returns null both when nothing is selected and when the selected row came only from the
        /// file.
        /// </summary>
        private TreeData GetCurrentRowData()
        {
            TreeData data = null;
            if (m_dataGridView.SelectedRows.Count > 0)
            {
                int nRow = m_dataGridView.SelectedRows[0].Index;
                data = ((TreeData[])m_dataGridView.Rows[nRow].Tag)[0];
            }
            return data;
        }
        /// <summary>
        /// Columns 2 to 4 hold the current IP, subnet and gateway; the MAC cell and the new-value
        /// cells are left unchanged.
        /// </summary>
        private void UpdateRow(Int32 index, TreeData data)
        {
            Tools tool = new Tools(0);
            SetCellString(index, 2, tool.ConvertIP(data.IPAddress));
            SetCellString(index, 3, tool.ConvertIP(data.SubnetMask));
            SetCellString(index, 4, tool.ConvertIP(data.DefaultGateway));
        }
        /// <summary>
        /// Also overwrites the question marks placed by AddRow, so unpaired rows lose that marker
        /// until the grid is rebuilt or the Update button reaches them.
        /// </summary>
        private void ClearIcons()
        {
            for (Int32 i = 0; i < m_dataGridView.Rows.Count; i++)
            {
                SetCellImage(i, 0, GetImage(ErrorIcons.Clear));
            }
            m_dataGridView.Refresh();
        }

        #endregion
        #region Event Handling - Implementation Section

        private void m_buttonImport_Click(Object sender, EventArgs e)
        {
            Import();
        }
        private void m_buttonExport_Click(Object sender, EventArgs e)
        {
            Export();
        }
        private void NetworkProperties_Load(Object sender, EventArgs e)
        {
            // Clears the remembered path on every load; showErrors false keeps LoadFile from
            // reporting a missing file at this point.
            RegSettings.IPConfigFile = "";
            UpdateData(false);
        }
        private void m_buttonProcess_Click(Object sender, EventArgs e)
        {
            DialogResult res;
            MessageForm mf = new MessageForm("Update",
                "Are you sure you want to update all devices in this list?");
            res = mf.ShowDialog();
            if (res == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;
                ClearIcons();

                Device dev = new Device();
                dev.ClearArpCache();

                // show users the failures in the grid itself
                for (Int32 i = 0; i < m_dataGridView.Rows.Count; i++)
                {
                    TreeData[] list = (TreeData[])m_dataGridView.Rows[i].Tag;
                    TreeData dataOld = list[0];
                    TreeData dataNew = list[1];
                    // Each row is cleared and redrawn before its device work, so progress shows
                    // row by row while the UI thread is blocked.
                    SetCellImage(i, 0, GetImage(ErrorIcons.Clear));
                    m_dataGridView.Refresh();

                    if (dataOld != null && dataNew != null)
                    {
                        ErrorIcons icon;
                        icon = ErrorIcons.Failed;
                        // if we can't set the IP address via the raw command, we will attempt to change the
                        // IP address via the device if a connection can be established.
                        if (dev.SetIPFromMAC(dataOld.NameOfNIC, dataNew.MACAddress, dataNew.IPAddress,
                            dataNew.SubnetMask, dataNew.DefaultGateway))
                        {
                            // Copying the file values into dataOld updates the shared m_aData
                            // entry, which listeners can pick up after NodesChanged.
                            dataOld.MACAddress = dataNew.MACAddress;
                            dataOld.IPAddress = dataNew.IPAddress;
                            dataOld.SubnetMask = dataNew.SubnetMask;
                            dataOld.DefaultGateway = dataNew.DefaultGateway;
                            UpdateRow(i, dataOld);
                            icon = ErrorIcons.Succeeded;
                        }
                        else if (dataOld.IPAddress != 0 && dev.Connect(dataOld.IPAddress, false))
                        {
                            if (dev.GetCPUState() == CpuStateRun)
                            {
                                // Example: the wait polls GetCPUStateReq every 100 ms and gives up
                                // after 100 tries, about 10 seconds, then goes on to
                                // ChangeIPAddress whether or not the stop request has cleared.
                                if (dev.SetCPUStateReq(CpuRequestStop) == true)
                                {
                                    Int32 count = 0;
                                    for (;;)
                                    {
                                        if (dev.GetCPUStateReq() == CpuRequestNone)
                                            break;

                                        Thread.Sleep(100);
                                        count++;
                                        if (count >= 100)
                                            break;
                                    }
                                }
                            }

                            if (dev.ChangeIPAddress(dataNew.IPAddress,
                                dataNew.SubnetMask, dataNew.DefaultGateway))
                            {
                                dataOld.MACAddress = dataNew.MACAddress;
                                dataOld.IPAddress = dataNew.IPAddress;
                                dataOld.SubnetMask = dataNew.SubnetMask;
                                dataOld.DefaultGateway = dataNew.DefaultGateway;
                                UpdateRow(i, dataOld);
                                icon = ErrorIcons.Succeeded;
                            }

                            // Disconnect runs whether or not the address change worked.
                            dev.Disconnect();
                        }
                        SetCellImage(i, 0, GetImage(icon));
                    }
                    else
                    {
                        // Unpaired rows send nothing to any device and are marked with the
                        // question mark.
                        SetCellImage(i, 0, GetImage(ErrorIcons.QuestionMark));
                    }
                    m_dataGridView.Refresh();
                }
                
                // inform the parent view to update the tree and save the configuration
                raise_NodesChanged(this, EventArgs.Empty);
                // Both events fire after the loop even if every row failed, so listeners always
                // refresh after a confirmed update.
                raise_MenuChanged(this, EventArgs.Empty);
                Cursor = Cursors.Default;
            }
        }

        private void m_dataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Listeners recheck command availability whenever a cell gains focus.
            raise_MenuChanged(this, EventArgs.Empty);
        }

        private void m_dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Under Mono CellEnter runs before SelectedRows follows a click, so the menu is
            // refreshed again once the selection has changed.
            raise_MenuChanged(this, EventArgs.Empty);
        }

        #endregion
    }
}
