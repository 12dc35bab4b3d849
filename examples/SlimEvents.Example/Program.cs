/*
 * Builds one demo form, wires SlimEvents handler objects to its controls and runs it until it
 * closes. One handler object is created per control kind and shared. The four text boxes get
 * different handlers from that one TextBoxEvents object, and the set each box gets decides how it
 * behaves. The double box takes its display format from AccessibleDescription and is formatted
 * once before the form is shown.
 */
using System;
using System.Windows.Forms;

namespace SlimEvents.Example
{
    static class Program
    {
        /// <summary>
        /// One form that hooks every SlimEvents handler to a control, in tab order.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Form form = new Form { Name = "exampleForm", Text = "SlimEvents example" };
            // Built with true, the same way the Escape test builds it; that test expects Escape to
            // close the form, which ends Application.Run below.
            SlimEvents.FormEvents formEvents = new SlimEvents.FormEvents(form, true);
            SlimEvents.CheckboxEvents cbEvents = new SlimEvents.CheckboxEvents();
            SlimEvents.DateTimePickerEvents dtpEvents = new SlimEvents.DateTimePickerEvents();
            SlimEvents.TextBoxEvents txbEvents = new SlimEvents.TextBoxEvents();

            CheckBox checkBox = new CheckBox { Name = "checkBox", Text = "Blue when checked", AutoSize = true };
            checkBox.CheckedChanged += new System.EventHandler(cbEvents.checkBox_CheckedChanged);
            checkBox.KeyDown += new System.Windows.Forms.KeyEventHandler(cbEvents.checkBox_KeyDown);

            DateTimePicker dateTimePicker = new DateTimePicker { Name = "dateTimePicker" };
            dateTimePicker.KeyPress += new System.Windows.Forms.KeyPressEventHandler(dtpEvents.KeyPress);

            TextBox intTextBox = new TextBox { Name = "intTextBox", Text = "0" };
            intTextBox.Enter += new System.EventHandler(txbEvents.TextBox_Enter);
            intTextBox.Click += new System.EventHandler(txbEvents.TextBox_Click);
            intTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(txbEvents.TextBox_KeyDown);
            // Per the tests, this box keeps only digits and the dot from typed keys ("a1b.2-"
            // leaves "1.2"). On leaving, it trims a number such as 007 to 7, or shows an error and
            // takes focus back.
            intTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txbEvents.KeyPress_IntValue);
            intTextBox.Leave += new System.EventHandler(txbEvents.Leave_IntValue);

            TextBox doubleTextBox = new TextBox { Name = "doubleTextBox", Text = "1234.5", AccessibleDescription = "0,0.00" };
            doubleTextBox.Enter += new System.EventHandler(txbEvents.TextBox_Enter);
            doubleTextBox.Click += new System.EventHandler(txbEvents.TextBox_Click);
            doubleTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(txbEvents.TextBox_KeyDown);
            doubleTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txbEvents.KeyPress_DoubleValue);
            doubleTextBox.Leave += new System.EventHandler(txbEvents.Leave_DoubleValue);
            // Formats the starting text by the description, so 1234.5 shows as 1,234.50 under the
            // invariant culture the tests use, without waiting for the user to leave the box.
            txbEvents.FixTextBoxValByFormat(doubleTextBox);

            TextBox multilineTextBox = new TextBox { Name = "multilineTextBox", Multiline = true, Height = 50, Text = "first line\r\nsecond line" };
            multilineTextBox.Enter += new System.EventHandler(txbEvents.TextBox_Enter);

            TextBox plainTextBox = new TextBox { Name = "plainTextBox" };
            plainTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txbEvents.KeyPress_EnterValue);

            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            panel.Controls.AddRange(new Control[] { checkBox, dateTimePicker, intTextBox, doubleTextBox, multilineTextBox, plainTextBox });
            form.Controls.Add(panel);
            Application.Run(form);
        }
    }
}
