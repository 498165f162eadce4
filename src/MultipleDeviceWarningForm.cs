using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IPDiscovery
{
    /// <summary>
    /// Form that shows a warning that multiple devices have been discovered with the same IP Address.
    /// </summary>
    /// <remarks>
    /// This form is shown when two or more devices with the same IP Address are detected.
    /// This form explains that if all the devices are required to be connected in a connnected 
    /// Ethernet Network then they must each be assigned unique IP Addresses, and that the
    /// S7-1200 Tool must be directly connected to each CPU to change its IP Address.
    /// </remarks>
    internal class MultipleDeviceWarningForm : Form
    {
        /// <summary>
        /// Its text is set only in the Load handler and must fit the fixed 413 by 110 area.
        /// </summary>
        private Label m_labelMessage;
        private PictureBox pictureBox1;
        /// <summary>
        /// Its DialogResult of OK closes the form when it is shown with ShowDialog, so no click
        /// handler is needed.
        /// </summary>
        private Button m_buttonOK;
        private Container components;

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public MultipleDeviceWarningForm()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Releases the resources used by the form.
        /// </summary>
        /// <param name="disposing">
        /// True to release both managed and unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Called even when disposing is false, so the base Form still releases its own
            // resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The picture is read from the form's resources under the key "pictureBox1.Image", so
        /// renaming pictureBox1 means renaming that resource key too.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MultipleDeviceWarningForm));
            this.m_labelMessage = new Label();
            this.pictureBox1 = new PictureBox();
            this.m_buttonOK = new Button();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // m_labelMessage
            // 
            this.m_labelMessage.Location = new Point(56, 12);
            this.m_labelMessage.Name = "m_labelMessage";
            this.m_labelMessage.Size = new Size(413, 110);
            this.m_labelMessage.TabIndex = 5;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(38, 37);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // m_buttonOK
            // 
            this.m_buttonOK.DialogResult = DialogResult.OK;
            this.m_buttonOK.Location = new Point(202, 128);
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_buttonOK.Size = new Size(75, 23);
            this.m_buttonOK.TabIndex = 4;
            this.m_buttonOK.Text = "OK";
            this.m_buttonOK.UseVisualStyleBackColor = true;
            // 
            // MultipleDeviceWarningForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(478, 159);
            this.Controls.Add(this.m_labelMessage);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.m_buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultipleDeviceWarningForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Multiple Devices Detected with Same IP Address";
            this.Load += new EventHandler(this.MultipleDeviceWarningForm_Load);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Method that is called when the form has loaded.
        /// </summary>
        /// <param name="sender">
        /// The instance of the object that raised the event.  This is not used in the method.
        /// </param>
        /// <param name="e">
        /// The arguments related to the event.  These are not used in the method.
        /// </param>
        private void MultipleDeviceWarningForm_Load(object sender, EventArgs e)
        {
            // Set the message to display.
            m_labelMessage.Text = "In an Ethernet Network, all connected devices must have a " +
                "unique IP Address to avoid communication collisions." +
                "\n\nIf you have multiple CPUs with the same IP Address, you must directly connect " +
                "the S7-1200 Tool to each CPU to properly change the IP address." +
                "\n\nOnce each CPU has a unique IP address, the CPUs may be connected in an Ethernet Network.";
        }

    }
}
