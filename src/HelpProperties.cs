/*
 * Shows the text of Readme.txt, read from the folder that holds the program's assembly, in a
 * read-only multiline text box that fills the control. SetData and each command method do nothing,
 * and each Can method returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace IPDiscovery
{
    /// <summary>
    /// The Readme node's view: the text of Readme.txt beside the program. It offers no commands.
    /// </summary>
    internal class HelpProperties : UserControl, IDataProperties, ICommands, IUpdateCommands
    {
        private TextBox m_textBoxReadme;

        public HelpProperties()
        {
            InitializeComponent();
            // Set after InitializeComponent, so the view fills whatever panel it is placed in.
            Dock = DockStyle.Fill;

            // The path comes from the assembly's location rather than the working directory. A
            // missing file makes ReadAllLines throw, so the constructor fails.
            string strFile = Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "Readme.txt");
            // ReadAllLines accepts any line ending, and rejoining with "\r\n" gives the breaks a
            // multiline TextBox shows.
            m_textBoxReadme.Text = String.Join("\r\n", File.ReadAllLines(strFile));
        }

        private void InitializeComponent()
        {
            this.m_textBoxReadme = new TextBox();
            this.SuspendLayout();
            // 
            // m_textBoxReadme
            // 
            this.m_textBoxReadme.Dock = DockStyle.Fill;
            this.m_textBoxReadme.Multiline = true;
            this.m_textBoxReadme.Name = "m_textBoxReadme";
            this.m_textBoxReadme.ReadOnly = true;
            this.m_textBoxReadme.ScrollBars = ScrollBars.Vertical;
            this.m_textBoxReadme.TabIndex = 0;
            // 
            // HelpProperties
            // 
            this.Controls.Add(this.m_textBoxReadme);
            this.Name = "HelpProperties";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The Readme node has no data to show.
        /// </summary>
        public virtual void SetData(List<TreeData> aData) { }

        public virtual void RunMode() { }
        public virtual void StopMode() { }
        public virtual void Download() { }
        public virtual void Upload() { }
        public virtual void FlashLED() { }
        public virtual void ResetToFactoryDefaults() { }
        public virtual void Import() { }
        public virtual void Export() { }
        public virtual void BugCapture() { }

        public virtual bool CanRunMode() { return false; }
        public virtual bool CanStopMode() { return false; }
        public virtual bool CanDownload() { return false; }
        public virtual bool CanUpload() { return false; }
        public virtual bool CanFlashLED() { return false; }
        public virtual bool CanResetToFactoryDefaults() { return false; }
        public virtual bool CanImport() { return false; }
        public virtual bool CanExport() { return false; }
        public virtual bool CanBugCapture() { return false; }
    }
}
