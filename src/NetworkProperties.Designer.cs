namespace IPDiscovery
{
    partial class NetworkProperties
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetworkProperties));
            this.m_dataGridView = new System.Windows.Forms.DataGridView();
            this.m_columnStatusTest = new System.Windows.Forms.DataGridViewImageColumn();
            this.m_columnMAC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_columnCurrentIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_columnCurrentSubnet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_columnCurrentGateway = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_columnNewIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_ColumnNewSubnet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_ColumnNewGateway = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.m_buttonExport = new System.Windows.Forms.Button();
            this.m_buttonImport = new System.Windows.Forms.Button();
            this.m_buttonProcess = new System.Windows.Forms.Button();
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridView)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_dataGridView
            // 
            this.m_dataGridView.AllowUserToAddRows = false;
            this.m_dataGridView.AllowUserToDeleteRows = false;
            this.m_dataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.m_dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_columnStatusTest,
            this.m_columnMAC,
            this.m_columnCurrentIP,
            this.m_columnCurrentSubnet,
            this.m_columnCurrentGateway,
            this.m_columnNewIP,
            this.m_ColumnNewSubnet,
            this.m_ColumnNewGateway});
            this.m_dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dataGridView.Location = new System.Drawing.Point(0, 57);
            this.m_dataGridView.MultiSelect = false;
            this.m_dataGridView.Name = "m_dataGridView";
            this.m_dataGridView.ReadOnly = true;
            this.m_dataGridView.RowHeadersVisible = false;
            this.m_dataGridView.RowHeadersWidth = 30;
            this.m_dataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.m_dataGridView.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.m_dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_dataGridView.Size = new System.Drawing.Size(675, 289);
            this.m_dataGridView.TabIndex = 1;
            this.m_dataGridView.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_dataGridView_CellEnter);
            this.m_dataGridView.SelectionChanged += new System.EventHandler(this.m_dataGridView_SelectionChanged);
            // 
            // m_columnStatusTest
            // 
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(1, 2, 0, 0);
            dataGridViewCellStyle2.NullValue = null;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.m_columnStatusTest.DefaultCellStyle = dataGridViewCellStyle2;
            this.m_columnStatusTest.HeaderText = "";
            this.m_columnStatusTest.Name = "m_columnStatusTest";
            this.m_columnStatusTest.ReadOnly = true;
            this.m_columnStatusTest.Width = 18;
            // 
            // m_columnMAC
            // 
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_columnMAC.DefaultCellStyle = dataGridViewCellStyle4;
            this.m_columnMAC.HeaderText = "MAC";
            this.m_columnMAC.Name = "m_columnMAC";
            this.m_columnMAC.ReadOnly = true;
            // 
            // m_columnCurrentIP
            // 
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_columnCurrentIP.DefaultCellStyle = dataGridViewCellStyle3;
            this.m_columnCurrentIP.HeaderText = "IP";
            this.m_columnCurrentIP.Name = "m_columnCurrentIP";
            this.m_columnCurrentIP.ReadOnly = true;
            this.m_columnCurrentIP.Width = 90;
            // 
            // m_columnCurrentSubnet
            // 
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_columnCurrentSubnet.DefaultCellStyle = dataGridViewCellStyle6;
            this.m_columnCurrentSubnet.HeaderText = "Subnet Mask";
            this.m_columnCurrentSubnet.Name = "m_columnCurrentSubnet";
            this.m_columnCurrentSubnet.ReadOnly = true;
            this.m_columnCurrentSubnet.Width = 90;
            // 
            // m_columnCurrentGateway
            // 
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_columnCurrentGateway.DefaultCellStyle = dataGridViewCellStyle7;
            this.m_columnCurrentGateway.HeaderText = "Gateway";
            this.m_columnCurrentGateway.Name = "m_columnCurrentGateway";
            this.m_columnCurrentGateway.ReadOnly = true;
            this.m_columnCurrentGateway.Width = 90;
            // 
            // m_columnNewIP
            // 
            this.m_columnNewIP.HeaderText = "New IP";
            this.m_columnNewIP.Name = "m_columnNewIP";
            this.m_columnNewIP.ReadOnly = true;
            this.m_columnNewIP.Width = 90;
            // 
            // m_ColumnNewSubnet
            // 
            this.m_ColumnNewSubnet.HeaderText = "New Subnet";
            this.m_ColumnNewSubnet.Name = "m_ColumnNewSubnet";
            this.m_ColumnNewSubnet.ReadOnly = true;
            this.m_ColumnNewSubnet.Width = 90;
            // 
            // m_ColumnNewGateway
            // 
            this.m_ColumnNewGateway.HeaderText = "New Gateway";
            this.m_ColumnNewGateway.Name = "m_ColumnNewGateway";
            this.m_ColumnNewGateway.ReadOnly = true;
            this.m_ColumnNewGateway.Width = 90;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 346);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(675, 35);
            this.panel1.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.m_buttonExport);
            this.panel2.Controls.Add(this.m_buttonImport);
            this.panel2.Controls.Add(this.m_buttonProcess);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(427, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(248, 35);
            this.panel2.TabIndex = 0;
            // 
            // m_buttonExport
            // 
            this.m_buttonExport.Location = new System.Drawing.Point(87, 6);
            this.m_buttonExport.Name = "m_buttonExport";
            this.m_buttonExport.Size = new System.Drawing.Size(75, 23);
            this.m_buttonExport.TabIndex = 1;
            this.m_buttonExport.Text = "Export...";
            this.m_buttonExport.UseVisualStyleBackColor = true;
            this.m_buttonExport.Click += new System.EventHandler(this.m_buttonExport_Click);
            // 
            // m_buttonImport
            // 
            this.m_buttonImport.Location = new System.Drawing.Point(6, 6);
            this.m_buttonImport.Name = "m_buttonImport";
            this.m_buttonImport.Size = new System.Drawing.Size(75, 23);
            this.m_buttonImport.TabIndex = 0;
            this.m_buttonImport.Text = "Import...";
            this.m_buttonImport.UseVisualStyleBackColor = true;
            this.m_buttonImport.Click += new System.EventHandler(this.m_buttonImport_Click);
            // 
            // m_buttonProcess
            // 
            this.m_buttonProcess.Location = new System.Drawing.Point(168, 6);
            this.m_buttonProcess.Name = "m_buttonProcess";
            this.m_buttonProcess.Size = new System.Drawing.Size(75, 23);
            this.m_buttonProcess.TabIndex = 2;
            this.m_buttonProcess.Text = "Update";
            this.m_buttonProcess.UseVisualStyleBackColor = true;
            this.m_buttonProcess.Click += new System.EventHandler(this.m_buttonProcess_Click);
            // 
            // m_imageList
            // 
            this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
            this.m_imageList.TransparentColor = System.Drawing.Color.White;
            this.m_imageList.Images.SetKeyName(0, "StatusFailed.bmp");
            this.m_imageList.Images.SetKeyName(1, "StatusSuccess.bmp");
            this.m_imageList.Images.SetKeyName(2, "StatusYellow.bmp");
            this.m_imageList.Images.SetKeyName(3, "StatusDefault.bmp");
            this.m_imageList.Images.SetKeyName(4, "statusquestion.bmp");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(409, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "This table will allow several IP Addresses to be changed at one time using a *.cs" +
                "v file.";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(675, 57);
            this.panel3.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(10, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Network Mapping";
            // 
            // NetworkProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_dataGridView);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Name = "NetworkProperties";
            this.Size = new System.Drawing.Size(675, 381);
            this.Load += new System.EventHandler(this.NetworkProperties_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_dataGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView m_dataGridView;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button m_buttonProcess;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button m_buttonImport;
        private System.Windows.Forms.Button m_buttonExport;
        private System.Windows.Forms.ImageList m_imageList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewImageColumn m_columnStatusTest;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_columnMAC;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_columnCurrentIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_columnCurrentSubnet;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_columnCurrentGateway;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_columnNewIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_ColumnNewSubnet;
        private System.Windows.Forms.DataGridViewTextBoxColumn m_ColumnNewGateway;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label2;
    }
}
