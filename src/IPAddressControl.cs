/*
 * Four borderless text boxes hold one octet each. The control lays them out in equal quarters of
 * its width and paints the dots between them. Every change to a field, whether typed, pasted or
 * set by Text or SetAddressBytes, passes through Field_TextChanged, which keeps only digits up to
 * 255. That filter lets GetAddressBytes parse each field as a byte.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace S71200IPControls
{
	/// <summary>
	/// Entry of an IPv4 address in four fields separated by dots. Each field keeps only digits
	/// from 0 to 255, and an empty field reads as 0.
	/// </summary>
	internal class IPAddressControl : UserControl
	{
		private TextBox[] m_aFields;
		private bool m_bAllowInternalTab;
		private bool m_bAutoHeight;

		// ------------------------------------------------------------------------
		public IPAddressControl()
		{
			m_aFields = new TextBox[4];
			for(int i = 0; i < m_aFields.Length; i++) {
				TextBox textBox = new TextBox();
				textBox.BorderStyle = BorderStyle.None;
				// MaxLength only limits typing; pasted or assigned text can be longer, which is
				// why Field_TextChanged checks the length again.
				textBox.MaxLength = 3;
				textBox.TextAlign = HorizontalAlignment.Center;
				textBox.TextChanged += new EventHandler(this.Field_TextChanged);
				m_aFields[i] = textBox;
			}
			Controls.AddRange(m_aFields);
		}

		// ------------------------------------------------------------------------
		public bool AllowInternalTab
		{
			get { return m_bAllowInternalTab; }
			set { m_bAllowInternalTab = value; }
		}

		// ------------------------------------------------------------------------
		public bool AutoHeight
		{
			get { return m_bAutoHeight; }
			set { m_bAutoHeight = value; }
		}

		// ------------------------------------------------------------------------
		public bool ReadOnly
		{
			// Reads the first field only, because the setter gives all four fields the same value.
			get { return m_aFields[0].ReadOnly; }
			set {
				foreach(TextBox textBox in m_aFields) {
					textBox.ReadOnly = value;
				}
			}
		}

		// ------------------------------------------------------------------------
		/// <summary>
		/// The four fields joined by dots, so "..." is an empty address.
		/// </summary>
		public override string Text
		{
			get { return String.Join(".", Array.ConvertAll(m_aFields, f => f.Text)); }
			set {
				// Null reads as empty. "10.0.0" fills three fields and leaves the fourth empty,
				// and parts past the fourth are dropped. Each part is then filtered, so "300"
				// shows as 255.
				string[] astrParts = (value ?? "").Split('.');
				for(int i = 0; i < m_aFields.Length; i++) {
					m_aFields[i].Text = (i < astrParts.Length) ? astrParts[i] : "";
				}
			}
		}

		// ------------------------------------------------------------------------
		public void SetAddressBytes(byte[] bytes)
		{
			// bytes needs at least four entries, or indexing throws.
			for(int i = 0; i < m_aFields.Length; i++) {
				m_aFields[i].Text = bytes[i].ToString();
			}
		}

		// ------------------------------------------------------------------------
		public byte[] GetAddressBytes()
		{
			byte[] bytes = new byte[m_aFields.Length];
			for(int i = 0; i < m_aFields.Length; i++) {
				// After the filter, a field is empty or holds digits from 0 to 255, so Byte.Parse
				// succeeds.
				bytes[i] = (m_aFields[i].Text.Length == 0) ? (byte)0 : Byte.Parse(m_aFields[i].Text);
			}
			return bytes;
		}

		// ------------------------------------------------------------------------
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);

			// Each field takes a quarter of the width, less room for the dot after it.
			int nWidth = ClientSize.Width / m_aFields.Length;
			for(int i = 0; i < m_aFields.Length; i++) {
				// Width 100 gives slots of 25 pixels: field 0 at x 1 and field 1 at x 26, each 19
				// pixels wide.
				m_aFields[i].SetBounds(i * nWidth + 1, 2, nWidth - 6, ClientSize.Height - 2);
			}
		}

		// ------------------------------------------------------------------------
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			int nWidth = ClientSize.Width / m_aFields.Length;
			for(int i = 1; i < m_aFields.Length; i++) {
				// Uses the same slot width as OnLayout, so the three dots follow the fields after
				// a resize; for width 100 they sit at x 19, 44 and 69.
				e.Graphics.DrawString(".", Font, SystemBrushes.WindowText, i * nWidth - 6, 1);
			}
		}

		// ------------------------------------------------------------------------
		private void Field_TextChanged(object sender, EventArgs e)
		{
			// Typed or pasted text keeps its digits only, and a number over 255 becomes 255.
			TextBox textBox = (TextBox)sender;
			string strDigits = new string(Array.FindAll(textBox.Text.ToCharArray(), Char.IsDigit));
			// The length test runs before Int32.Parse, so a long pasted number cannot overflow it.
			// "1a2" becomes "12", and "300" becomes "255".
			if(strDigits.Length > 3 || (strDigits.Length > 0 && Int32.Parse(strDigits) > 255)) {
				strDigits = "255";
			}
			// Setting Text raises TextChanged again. The second pass finds nothing to change, so
			// this comparison ends the recursion.
			if(strDigits != textBox.Text) {
				textBox.Text = strDigits;
			}
		}
	}
}
