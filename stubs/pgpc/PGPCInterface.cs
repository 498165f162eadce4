// Stand-in for the PG/PC Interface program, which can't be had here. It lets the user choose
// one of the adapters named in the stations stand-in's file and writes it, with the type
// TCP/IP, as the tool's own access point (S7IPTOOL) under the LogNames registry key, where
// Module1.SyncS7Online reads it; the default access point's key (S7ONLINE) is made if missing.
// Cancel changes nothing.
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Stubs;

namespace PGPCInterface
{
    /// <summary>
    /// Lists each adapter once, in the order the station file first names it, and selects the
    /// first; OK writes the choice under HKEY_LOCAL_MACHINE and then closes the dialog.
    /// </summary>
    internal class PGPCInterfaceForm : Form
    {
        private const string c_strLogNames = "Software\\Siemens\\SINEC\\LogNames";

        private Label m_labelAdapter;
        private ListBox m_listBoxAdapters;
        private Button m_buttonOK;
        private Button m_buttonCancel;

        [STAThread]
        static void Main()
        {
            Application.Run(new PGPCInterfaceForm());
        }

        public PGPCInterfaceForm()
        {
            InitializeComponent();

            foreach (Station station in StationNetwork.Load())
            {
                if (!m_listBoxAdapters.Items.Contains(station.Adapter))
                {
                    m_listBoxAdapters.Items.Add(station.Adapter);
                }
            }
            m_listBoxAdapters.SelectedIndex = 0;
        }

        private void InitializeComponent()
        {
            this.m_labelAdapter = new Label();
            this.m_listBoxAdapters = new ListBox();
            this.m_buttonOK = new Button();
            this.m_buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // m_labelAdapter
            // 
            this.m_labelAdapter.AutoSize = true;
            this.m_labelAdapter.Location = new Point(12, 12);
            this.m_labelAdapter.Name = "m_labelAdapter";
            this.m_labelAdapter.TabIndex = 0;
            this.m_labelAdapter.Text = "Interface parameter assignment used (TCP/IP):";
            // 
            // m_listBoxAdapters
            // 
            this.m_listBoxAdapters.Location = new Point(12, 32);
            this.m_listBoxAdapters.Name = "m_listBoxAdapters";
            this.m_listBoxAdapters.Size = new Size(300, 95);
            this.m_listBoxAdapters.TabIndex = 1;
            // 
            // m_buttonOK
            // 
            this.m_buttonOK.Location = new Point(156, 136);
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_buttonOK.Size = new Size(75, 23);
            this.m_buttonOK.TabIndex = 2;
            this.m_buttonOK.Text = "OK";
            this.m_buttonOK.Click += new EventHandler(this.m_buttonOK_Click);
            // 
            // m_buttonCancel
            // 
            this.m_buttonCancel.Location = new Point(237, 136);
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.Size = new Size(75, 23);
            this.m_buttonCancel.TabIndex = 3;
            this.m_buttonCancel.Text = "Cancel";
            this.m_buttonCancel.Click += new EventHandler(this.m_buttonCancel_Click);
            // 
            // PGPCInterfaceForm
            // 
            this.AcceptButton = this.m_buttonOK;
            this.CancelButton = this.m_buttonCancel;
            this.ClientSize = new Size(324, 171);
            this.Controls.Add(this.m_labelAdapter);
            this.Controls.Add(this.m_listBoxAdapters);
            this.Controls.Add(this.m_buttonOK);
            this.Controls.Add(this.m_buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PGPCInterfaceForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Set PG/PC Interface";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void m_buttonOK_Click(object sender, EventArgs e)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(c_strLogNames + "\\S7IPTOOL"))
            {
                key.SetValue("LogDevice", m_listBoxAdapters.SelectedItem.ToString());
                key.SetValue("CP_TYPE", "TCP/IP");
            }
            Registry.LocalMachine.CreateSubKey(c_strLogNames + "\\S7ONLINE").Close();
            Close();
        }

        private void m_buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
