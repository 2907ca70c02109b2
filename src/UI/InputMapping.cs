/*
 * A caption plus four radio buttons whose single selection is read and written as a byte. Each
 * button's CheckedChanged runs UncheckOther to clear the rest, Value maps FL, FR, RL, RR to 1, 2,
 * 4, 8, and InternalTitle reads and writes the caption.
 */
using System;
using System.Windows.Forms;
using System.Resources;

namespace TCSConfigurator.UI
{
	 public partial class InputMapping : UserControl
	 {
		public InputMapping()
		{
			InitializeComponent();
		}

		private void rb_CheckedChanged(object sender, EventArgs e)
		{
			UncheckOther(sender as RadioButton);
		}

		private void UncheckOther(RadioButton checkedButton)
		{
			// Only a button turning on clears the others; each cleared button re-enters this
			// handler with Checked false and stops here.
			if (checkedButton.Checked)
			{
				if (rbFL != checkedButton)
				{
					rbFL.Checked = false;
				}

				if (rbFR != checkedButton)
				{
					rbFR.Checked = false;
				}

				if (rbRL != checkedButton)
				{
					rbRL.Checked = false;
				}

				if (rbRR != checkedButton)
				{
					rbRR.Checked = false;
				}
			}
		}

		public byte Value
		{
			get
			{
				byte retVal = 0;
				try
				{
					if (rbRR.Checked)
					{
						retVal += 8;
					}
					if (rbRL.Checked)
					{
						retVal += 4;
					}
					if (rbFR.Checked)
					{
						retVal += 2;
					}
					if (rbFL.Checked)
					{
						retVal += 1;
					}
				}
				catch
				{

				}
				return retVal;
			}

			set
			{
				// Values other than 1, 2, 4 or 8, such as 0 or 3, leave every button unchecked, so
				// the getter then returns 0.
				rbRR.Checked = value == 8;
				rbRL.Checked = value == 4;
				rbFR.Checked = value == 2;
				rbFL.Checked = value == 1;
			}
		}

		public string InternalTitle
		{
			get
			{
				return label1.Text;
			}
			set
			{
				label1.Text = value;
			}
		}
	 }
}
