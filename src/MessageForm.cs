/*
 * A fixed-size dialog with a message label and Yes and No buttons. Their DialogResult values end
 * ShowDialog; Enter chooses Yes and Escape chooses No. MessageFormOk keeps this layout, hides No
 * and moves Yes into its place as OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IPDiscovery
{
    /// <summary>
    /// Asks a question: ShowDialog answers Yes or No.
    /// </summary>
    internal class MessageForm : Form
    {
        /// <summary>
        /// Protected so subclasses such as AboutForm can replace the text after the base
        /// constructor has run.
        /// </summary>
        protected Label m_labelMessage;
        protected Button m_buttonYes;
        protected Button m_buttonNo;

        public MessageForm(string strTitle, string strMessage)
        {
            InitializeComponent();
            this.Text = strTitle;
            this.m_labelMessage.Text = strMessage;
        }

        private void InitializeComponent()
        {
            this.m_labelMessage = new Label();
            this.m_buttonYes = new Button();
            this.m_buttonNo = new Button();
            this.SuspendLayout();
            // 
            // m_labelMessage
            // 
            this.m_labelMessage.Location = new Point(12, 12);
            this.m_labelMessage.Name = "m_labelMessage";
            this.m_labelMessage.Size = new Size(380, 64);
            this.m_labelMessage.TabIndex = 0;
            // 
            // m_buttonYes
            // 
            this.m_buttonYes.DialogResult = DialogResult.Yes;
            this.m_buttonYes.Location = new Point(236, 84);
            this.m_buttonYes.Name = "m_buttonYes";
            this.m_buttonYes.Size = new Size(75, 23);
            this.m_buttonYes.TabIndex = 1;
            this.m_buttonYes.Text = "&Yes";
            this.m_buttonYes.UseVisualStyleBackColor = true;
            // 
            // m_buttonNo
            // 
            this.m_buttonNo.DialogResult = DialogResult.No;
            this.m_buttonNo.Location = new Point(317, 84);
            this.m_buttonNo.Name = "m_buttonNo";
            this.m_buttonNo.Size = new Size(75, 23);
            this.m_buttonNo.TabIndex = 2;
            this.m_buttonNo.Text = "&No";
            this.m_buttonNo.UseVisualStyleBackColor = true;
            // 
            // MessageForm
            // 
            this.AcceptButton = this.m_buttonYes;
            this.CancelButton = this.m_buttonNo;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(404, 119);
            this.Controls.Add(this.m_labelMessage);
            this.Controls.Add(this.m_buttonYes);
            this.Controls.Add(this.m_buttonNo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Shows a message: ShowDialog answers OK.
    /// </summary>
    internal class MessageFormOk : MessageForm
    {
        public MessageFormOk(string strTitle, string strMessage)
            : base(strTitle, strMessage)
        {
            this.m_buttonNo.Visible = false;
            this.m_buttonYes.Location = this.m_buttonNo.Location;
            this.m_buttonYes.DialogResult = DialogResult.OK;
            this.m_buttonYes.Text = "OK";
            // With No hidden, Escape also closes the dialog, answering OK.
            this.CancelButton = this.m_buttonYes;
        }
    }

    /// <summary>
    /// Tells that communication using a password was cancelled or invalid: ShowDialog answers OK.
    /// </summary>
    internal class PasswordCancel : MessageFormOk
    {
        public PasswordCancel(string strTitle, string strMessage)
            : base(strTitle, strMessage)
        {
        }
    }
}
