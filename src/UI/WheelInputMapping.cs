/*
 * Dialog that sets which device input feeds each wheel speed, packing the four choices into one
 * 16-bit value with four bits per wheel.
 */
using System;
using System.Windows.Forms;

namespace TCSConfigurator.UI
{
    public partial class WheelInputMapping : Form
    {
        public WheelInputMapping()
        {
            InitializeComponent();
        }

        public ushort Value
        {
            get
            {
                // Packs rr into bits 12 to 15, rl into bits 8 to 11, fr into bits 4 to 7 and fl
                // into bits 0 to 3.
                ushort val = (ushort)(this.rr.Value << 4);
                val = (ushort)((val | this.rl.Value) << 4);
                val = (ushort)((val | this.fr.Value) << 4);
                val = (ushort)(val | this.fl.Value);
                return val;
            }
            set
            {
                // a0 a1 a2 a3
                // a3 a2 a1 a0

                this.rr.Value = (byte)((value >> 12) & 0xf);
                this.rl.Value = (byte)((value >> 8) & 0xf);
                this.fr.Value = (byte)((value >> 4) & 0xf);
                this.fl.Value = (byte)((value) & 0xf);
            }
        }

        private void buttonDefault_Click(object sender, EventArgs e)
        {
            // Decodes to fl = 1, fr = 2, rl = 4 and rr = 8.
            this.Value = 0x8421; // 1000 0100 0010 0001
        }
    }
}
