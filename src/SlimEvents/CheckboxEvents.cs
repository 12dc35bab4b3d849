using System;
using System.Windows.Forms;

namespace SlimEvents
{
    /// <summary>
    /// Holds no state, so one instance can serve as the handler target for several check boxes.
    /// </summary>
    public class CheckboxEvents
    {
        public CheckboxEvents()
        { }

        /// <summary>
        /// change the color when got checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException unless the handler is attached to a CheckBox.
            CheckBox cb = (CheckBox)sender;

            if (cb.Checked)
            {
                cb.ForeColor = System.Drawing.Color.Blue;
            }
            else
            {
                cb.ForeColor = System.Drawing.Color.Blue;
            }
        }

        /// <summary>
        /// Handle keydown with enter or arrow up
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void checkBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus forward and Up moves it back, by simulating Tab and Shift+Tab.
            if (e.KeyCode == Keys.Return)
            {
                System.Windows.Forms.SendKeys.Send("{Tab}");
            }
            else if (e.KeyCode == Keys.Up)
            {
                System.Windows.Forms.SendKeys.Send("+{Tab}");
            }
        }
    }
}
