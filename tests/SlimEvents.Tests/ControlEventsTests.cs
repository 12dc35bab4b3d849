/*
 * Checks with real focus and key input that the check box, date picker and form handlers move
 * focus on Enter and arrow keys, recolour a checked box and close the form on Escape. Each test
 * builds a form with Ui.FormWith and passes steps to Ui.Run. The steps run one timer tick apart,
 * so each key is handled before the next step asserts.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace SlimEvents.Tests
{
    public class ControlEventsTests
    {
        [Fact]
        public void CheckBoxTurnsBlueWhenCheckedAndMovesOnWithEnterAndBackWithUp()
        {
            CheckboxEvents cbEvents = new CheckboxEvents();
            TextBox before = new TextBox(), after = new TextBox();
            CheckBox checkBox = new CheckBox();
            checkBox.CheckedChanged += cbEvents.checkBox_CheckedChanged;
            checkBox.KeyDown += cbEvents.checkBox_KeyDown;
            Ui.Run(Ui.FormWith(before, checkBox, after),
                () => { checkBox.Focus(); SendKeys.Send(" "); },
                () => { Assert.True(checkBox.Checked); Assert.Equal(Color.Blue, checkBox.ForeColor); SendKeys.Send("{ENTER}"); },
                () => { Assert.True(after.Focused); checkBox.Focus(); SendKeys.Send("{UP}"); },
                () => Assert.True(before.Focused));
        }

        [Fact]
        public void DateTimePickerMovesOnWithEnter()
        {
            DateTimePicker picker = new DateTimePicker();
            TextBox after = new TextBox();
            picker.KeyPress += new DateTimePickerEvents().KeyPress;
            Ui.Run(Ui.FormWith(picker, after),
                () => { picker.Focus(); SendKeys.Send("{ENTER}"); },
                () => Assert.True(after.Focused));
        }

        [Fact]
        public void EscapeClosesTheForm()
        {
            TextBox box = new TextBox();
            Form form = Ui.FormWith(box);
            new FormEvents(form, true);
            bool stillOpen = false;
            // 0x100 is WM_KEYDOWN. If Escape closes the form, Application.Run returns before the
            // second step runs, so stillOpen stays false.
            Ui.Run(form, () => Ui.Message(box, 0x100, (int)Keys.Escape, 0), () => stillOpen = true);
            Assert.False(stillOpen);
        }
    }
}
