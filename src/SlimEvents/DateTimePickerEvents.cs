/*
 * Handles DateTimePicker key presses: Enter becomes a Tab so focus moves on, and keys other than
 * backspace, period or digits turn the background white.
 */
using System.Windows.Forms;

namespace SlimEvents
{
    public class DateTimePickerEvents
    {
        public DateTimePickerEvents() { }

        public void KeyPress(object sender, KeyPressEventArgs e)
        {
            // The cast throws if this handler is attached to anything other than a DateTimePicker.
            DateTimePicker dtp = (DateTimePicker)sender;
            switch (e.KeyChar)
            {
                case ((char)Keys.Back):
                case ('.'):
                case ('0'):
                case ('1'):
                case ('2'):
                case ('3'):
                case ('4'):
                case ('5'):
                case ('6'):
                case ('7'):
                case ('8'):
                case ('9'):
                    break;

                // e.Handled is never set, so every key, Enter included, still reaches the picker.
                case ((char)Keys.Enter):
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                    break;

                default:
                    dtp.BackColor = System.Drawing.Color.White;
                    break;
            }
        }
    }
}
