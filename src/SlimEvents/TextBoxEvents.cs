using System;
using System.Windows.Forms;

namespace SlimEvents
{
    /// <summary>
    /// Stateless handlers that act on the sender; each casts it to TextBox and throws
    /// InvalidCastException for any other control.
    /// </summary>
    public class TextBoxEvents
    {
        /// <summary>
        /// Called <see cref="TextBox"/> get focus <br/>
        /// Select ALL the text for easy char Replace <br/>
        /// In case of Multiline=false
        /// <code>
        /// SlimEvents.TextBoxEvents txbEvents = new TextBoxEvents();
        /// TextBox1.Enter += new System.EventHandler(this.txbEvents.TextBox_Enter);
        /// </code>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void TextBox_Enter(object sender, EventArgs e)
        {
            TextBox txb = (TextBox)sender;
            // Single-line boxes get their whole text selected so typing replaces it; multiline
            // boxes get the caret at the end with no selection.
            if (txb.Multiline == false)
            {
                txb.SelectionStart = 0;
                txb.SelectAll();
            }
            else if (txb.Multiline == true)
            {
                txb.SelectionStart = txb.TextLength;
                txb.SelectionLength = 0;
                // Keeps any selection from being drawn once the box loses focus.
                txb.HideSelection = true;
            }
        }

        /// <summary>
        /// Handle keydown with arrow up or down <br/>
        /// In case of Multiline=false
        /// <code>
        /// SlimEvents.TextBoxEvents txbEvents = new SlimEvents.TextBoxEvents();
        ///TextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler (this.txbEvents.TextBox_KeyDown);
        /// </code>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox txb = (TextBox)sender;
            // Arrow keys are left alone in multiline boxes, where they move between lines.
            if (txb.Multiline == false)
            {
                if (e.KeyCode == Keys.Down)
                {
                    System.Windows.Forms.SendKeys.Send("{Tab}");
                }
                else if (e.KeyCode == Keys.Up)
                {
                    System.Windows.Forms.SendKeys.Send("+{Tab}");
                }
            }
        }

        /// <summary>
        /// Handle keypress to clear only ".0-9"<br/>
        /// In case of Multiline=false
        /// <code>
        /// SlimEvents.TextBoxEvents txbEvents = new TextBoxEvents();
        ///TextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbEvents.KeyPress_IntValue);
        /// </code>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void KeyPress_IntValue(object sender, KeyPressEventArgs e)
        {
            TextBox txb = (TextBox)sender;
            // ReadOnly serves only as a scratch "reject this key" flag and is restored at the end,
            // so the box's own setting survives.
            bool tmp_ReadOnly = txb.ReadOnly;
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
                    txb.ReadOnly = false;
                    break;

                // Enter leaves ReadOnly untouched, so on a read-only box the key is also marked
                // handled.
                case ((char)Keys.Enter):
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                    break;

                default:
                    txb.ReadOnly = true;
                    txb.BackColor = System.Drawing.Color.White;
                    break;
            }
            // Handled true stops the TextBox from inserting the character.
            e.Handled = txb.ReadOnly;
            txb.ReadOnly = tmp_ReadOnly;
        }

        /// <summary>
        /// Handle keypress to clear only "-.0-9"<br/>
        /// In case of Multiline=false
        /// <code>
        /// SlimEvents.TextBoxEvents txbEvents = new TextBoxEvents();
        ///TextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbEvents.KeyPress_DoubleValue);
        /// </code>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void KeyPress_DoubleValue(object sender, KeyPressEventArgs e)
        {
            TextBox txb = (TextBox)sender;
            bool tmp_ReadOnly = txb.ReadOnly;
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
                    txb.ReadOnly = false;
                    break;

                case ((char)Keys.Enter):
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                    break;

                default:
                    txb.ReadOnly = true;
                    txb.BackColor = System.Drawing.Color.White;
                    break;
            }
            // A minus is accepted only while the text holds none, whatever the caret position.
            if (e.KeyChar.ToString().Equals("-") == true)
            {
                if (txb.Text.Contains("-") == true)
                {
                    txb.ReadOnly = true;
                    txb.BackColor = System.Drawing.Color.White;
                }
                else
                    txb.ReadOnly = false;
            }
            // Overrides the digit branch above, so a second dot is rejected.
            if (e.KeyChar.ToString().Equals(".") == true)
            {
                if (txb.Text.Contains(".") == true)
                {
                    txb.ReadOnly = true;
                    txb.BackColor = System.Drawing.Color.White;
                }
                else
                    txb.ReadOnly = false;
            }

            e.Handled = txb.ReadOnly;
            txb.ReadOnly = tmp_ReadOnly;
        }

        public void KeyPress_EnterValue(object sender, KeyPressEventArgs e)
        {
            // Only Enter is acted on; every other key passes through and is not marked handled.
            if (e.KeyChar == (char)Keys.Enter)
                System.Windows.Forms.SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// Validate if value is an Int number, if not focus this textbox.
        /// <code>
        ///TextBox1.Leave += new System.EventHandler(this.txbEvents.Leave_IntValue);
        /// </code>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Leave_IntValue(object sender, EventArgs e)
        {
            TextBox txb = (TextBox)sender;
            int d = 0;
            // On failure focus returns to the box so the value must be corrected; on success the
            // text is rewritten in canonical form, e.g. "007" or " 42 " becomes "7" or "42".
            if (!int.TryParse(txb.Text, out d))
            {
                MessageBox.Show("ערך לא נומרי! נסה/י שוב.", "ערך נומרי", MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                txb.Focus();
            }
            else
            {
                txb.Text = string.Format("{0}", d);
            }
        }

        /// <summary>
        /// Validate if empty and change to 0.00.
        /// Validate if value is a Double number, if not focus this textbox.
        /// <code>
        /// TextBox1.Leave += new System.EventHandler(this.txbEvents.Leave_DoubleValue);
        /// </code>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Leave_DoubleValue(object sender, EventArgs e)
        {
            TextBox txb = (TextBox)sender;
            double d;
            // A blank box becomes "0" first, so leaving it empty never shows the error box and
            // yields "0.00" by default.
            if (txb.Text == "")
            {
                txb.Text = "0";
            }
            d = 0.0d;
            if (!double.TryParse(txb.Text, out d))
            {
                MessageBox.Show("ערך לא נומרי! נסה/י שוב.", "ערך נומרי", MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                txb.Focus();
            }
            else
            {
                // AccessibleDescription holds a custom numeric format; "0,0.00" turns 1234.5 into
                // "1,234.50". Without it two decimals are used, so 2.5 becomes "2.50". Separators
                // follow the current culture.
                if (txb.AccessibleDescription != null)
                    txb.Text = string.Format("{0:" + txb.AccessibleDescription.Trim() + "}", d);
                else
                    txb.Text = string.Format("{0:0.00}", d);

            }
        }

        /// <summary>
        /// Select Text ALL when mouse click <br/>
        /// For next time that writing only new value -- In case of Multiline=false<br/>
        /// <code>
        /// SlimEvents.TextBoxEvents txbEvents = new TextBoxEvents();
        /// TextBox1.Click += new System.EventHandler(this.txbEvents.TextBox_Click);
        /// </code>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void TextBox_Click(object sender, EventArgs e)
        {
            TextBox txb = (TextBox)sender;
            double d = 0.0d;
            // Click selects everything only for a single-line box whose text parses as a number
            // and whose AccessibleDescription is set and is not "text".
            if (txb.Multiline == false)
            {
                if (txb.Text.Length > 0)
                {
                    if (double.TryParse(txb.Text, out d))
                    {
                        if (txb.AccessibleDescription != null)
                        {
                            if (txb.AccessibleDescription != "text")
                            {
                                txb.SelectAll();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Format value to new Text.  Where in Accessible Description set the format like "0,0.00"
        /// </summary>
        /// <param name="txb"></param>
        public void FixTextBoxValByFormat(TextBox txb)
        {
            double d = 0.0d;

            // Does nothing when no format is set or the text does not parse, leaving the text as
            // typed.
            if (txb.AccessibleDescription != null)
            {
                if (double.TryParse(txb.Text, out d))
                    txb.Text = string.Format("{0:" + txb.AccessibleDescription + "}", d);
            }
        }


    }
}
