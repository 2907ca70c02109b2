using System;
using System.Windows.Forms;

namespace TCSConfigurator.Logic
{
    public static class NumericUpDownExtension
    {
        public static void SetValueSafe(this NumericUpDown nud, int value)
        {
            SetValueSafe(nud, (decimal)value);
        }

        /// <summary>
        /// Clamps the value into Minimum..Maximum, since Value throws outside that range.
        /// </summary>
        public static void SetValueSafe(this NumericUpDown nud, decimal value)
        {
            nud.Value = Math.Min(nud.Maximum, Math.Max(nud.Minimum, value));
        }
    }
}
