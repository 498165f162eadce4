using System;
using System.Drawing;
using System.Windows.Forms;

namespace IPDiscovery
{
    /// <summary>
    /// Shows the program's title, the one the main window shows, and its version.
    /// </summary>
    internal class AboutForm : Form
    {
        private Label m_labelTitle;
        private Label m_labelVersion;
        private Button m_buttonOK;

        public AboutForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.m_labelTitle = new Label();
            this.m_labelVersion = new Label();
            this.m_buttonOK = new Button();
            this.SuspendLayout();
            // 
            // m_labelTitle
            // 
            this.m_labelTitle.AutoSize = true;
            this.m_labelTitle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_labelTitle.Location = new Point(12, 12);
            this.m_labelTitle.Name = "m_labelTitle";
            this.m_labelTitle.TabIndex = 0;
            // 
            // m_labelVersion
            // 
            this.m_labelVersion.AutoSize = true;
            this.m_labelVersion.Location = new Point(12, 36);
            this.m_labelVersion.Name = "m_labelVersion";
            this.m_labelVersion.TabIndex = 1;
            // 
            // m_buttonOK
            // 
            this.m_buttonOK.DialogResult = DialogResult.OK;
            this.m_buttonOK.Location = new Point(197, 64);
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_buttonOK.Size = new Size(75, 23);
            this.m_buttonOK.TabIndex = 2;
            this.m_buttonOK.Text = "OK";
            this.m_buttonOK.UseVisualStyleBackColor = true;
            // 
            // AboutForm
            // 
            this.AcceptButton = this.m_buttonOK;
            this.CancelButton = this.m_buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 99);
            this.Controls.Add(this.m_labelTitle);
            this.Controls.Add(this.m_labelVersion);
            this.Controls.Add(this.m_buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.AboutForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            Form mainForm = Application.OpenForms["MainForm"];
            string strTitle = (mainForm != null) ? mainForm.Text : Application.ProductName;

            this.Text = "About " + strTitle;
            this.m_labelTitle.Text = strTitle;
            this.m_labelVersion.Text = "Version " + GetType().Assembly.GetName().Version;
        }
    }
}
