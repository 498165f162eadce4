using System;
using System.Windows.Forms;

namespace IPDiscovery
{
    /// <summary>
    /// Shows the program's title, the one the main window shows, and its version, with OK.
    /// </summary>
    internal class AboutForm : MessageFormOk
    {
        public AboutForm()
            : base("", "")
        {
            Form mainForm = Application.OpenForms["MainForm"];
            string strTitle = (mainForm != null) ? mainForm.Text : Application.ProductName;

            this.Text = "About " + strTitle;
            this.m_labelMessage.Text = strTitle + "\r\nVersion " + GetType().Assembly.GetName().Version;
        }
    }
}
