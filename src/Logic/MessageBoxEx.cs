/*
 * Three overloads pass straight through to MessageBox.Show, so callers have one place for message
 * boxes. Only the owner overloads tie the box to a given window.
 */
using System.Windows.Forms;

namespace TCSConfigurator.Logic
{
    /// <summary>
    /// Shows a MessageBox over its owner.
    /// </summary>
    public static class MessageBoxEx
    {
        /// <summary>
        /// Without an owner, MessageBox.Show parents the box to the active window.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(owner, text, caption, buttons);
        }

        /// <summary>
        /// FirmwareUpdate uses this overload to show success or failure with a matching icon.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
