/*
 * Drives TextBoxEvents handlers through real forms to pin down what each one does to selection,
 * focus and text. Each test attaches only the handlers under test, and Ui.Run plays its steps one
 * timer tick apart, so typed keys and focus changes settle before the next step asserts. Leave
 * handlers that reject input open a message box; the tests read it as the active form and dismiss
 * it with Enter. Number formatting is checked under the invariant culture that Ui.Run sets.
 */
using System.Windows.Forms;
using Xunit;

namespace SlimEvents.Tests
{
    public class TextBoxEventsTests
    {
        /// <summary>
        /// Shared by every test in the class, but xUnit makes a new class instance per test, so
        /// each test gets its own handler object.
        /// </summary>
        readonly TextBoxEvents txbEvents = new TextBoxEvents();

        [Fact]
        public void EnterSelectsAllOfASingleLineBoxAndPutsTheCaretAtTheEndOfAMultilineOne()
        {
            TextBox start = new TextBox();
            TextBox single = new TextBox { Text = "123" };
            TextBox multi = new TextBox { Multiline = true, Text = "one\r\ntwo" };
            single.Enter += txbEvents.TextBox_Enter;
            multi.Enter += txbEvents.TextBox_Enter;
            // The caret is put inside "123" first, so a selection length of 3 after Tab can only
            // come from TextBox_Enter.
            Ui.Run(Ui.FormWith(start, single, multi),
                () => { start.Focus(); single.Select(1, 0); SendKeys.Send("{TAB}"); },
                () => { Assert.Equal(3, single.SelectionLength); SendKeys.Send("{TAB}"); },
                () => { Assert.Equal(multi.TextLength, multi.SelectionStart); Assert.Equal(0, multi.SelectionLength); });
        }

        [Fact]
        public void DownMovesToTheNextControlAndUpToThePreviousOneInASingleLineBoxOnly()
        {
            TextBox before = new TextBox(), box = new TextBox(), multi = new TextBox { Multiline = true }, after = new TextBox();
            box.KeyDown += txbEvents.TextBox_KeyDown;
            multi.KeyDown += txbEvents.TextBox_KeyDown;
            // The second Down checks that the handler moves no focus out of a multiline box.
            Ui.Run(Ui.FormWith(before, box, multi, after),
                () => { box.Focus(); SendKeys.Send("{DOWN}"); },
                () => { Assert.True(multi.Focused); SendKeys.Send("{DOWN}"); },
                () => { Assert.True(multi.Focused); box.Focus(); SendKeys.Send("{UP}"); },
                () => Assert.True(before.Focused));
        }

        [Fact]
        public void EnterValueMovesToTheNextControl()
        {
            TextBox box = new TextBox(), after = new TextBox();
            box.KeyPress += txbEvents.KeyPress_EnterValue;
            Ui.Run(Ui.FormWith(box, after),
                () => { box.Focus(); SendKeys.Send("{ENTER}"); },
                () => Assert.True(after.Focused));
        }

        [Fact]
        public void IntAndDoubleBoxesTakeOnlyTheirKeys()
        {
            TextBox intBox = new TextBox(), doubleBox = new TextBox(), readOnlyBox = new TextBox { ReadOnly = true, Text = "5" };
            intBox.KeyPress += txbEvents.KeyPress_IntValue;
            doubleBox.KeyPress += txbEvents.KeyPress_DoubleValue;
            readOnlyBox.KeyPress += txbEvents.KeyPress_IntValue;
            // As the asserts trace it, "a1b.2-" leaves "1.2" in the int box. "-3.4.-x" leaves
            // "-3.4", so a second dot, a later minus and letters are all dropped. The read-only
            // box keeps 5.
            Ui.Run(Ui.FormWith(intBox, doubleBox, readOnlyBox),
                () => { intBox.Focus(); SendKeys.Send("a1b.2-"); },
                () => { doubleBox.Focus(); SendKeys.Send("-3.4.-x"); },
                () => { readOnlyBox.Focus(); SendKeys.Send("12"); },
                () => { Assert.Equal("1.2", intBox.Text); Assert.Equal("-3.4", doubleBox.Text); Assert.Equal("5", readOnlyBox.Text); });
        }

        [Fact]
        public void LeavingAnIntBoxTrimsTheNumberOrShowsTheErrorAndRefocuses()
        {
            TextBox box = new TextBox { Text = "007" }, after = new TextBox();
            box.Leave += txbEvents.Leave_IntValue;
            string errorBox = null;
            // Tabbing out of 007 trims it to 7. Then 12a fails, the error box becomes the active
            // form, and after Enter dismisses it, focus is back in the box with the text kept.
            Ui.Run(Ui.FormWith(box, after),
                () => { box.Focus(); SendKeys.Send("{TAB}"); },
                () => { Assert.Equal("7", box.Text); box.Text = "12a"; box.Focus(); SendKeys.Send("{TAB}"); },
                () => { errorBox = Form.ActiveForm.Text; SendKeys.Send("{ENTER}"); },
                () => { Assert.True(box.Focused); Assert.Equal("12a", box.Text); });
            Assert.Equal("ערך נומרי", errorBox);
        }

        [Fact]
        public void LeavingADoubleBoxFormatsByItsDescriptionOrShowsTheErrorAndRefocuses()
        {
            TextBox empty = new TextBox(), formatted = new TextBox { Text = "1234.5", AccessibleDescription = "0,0.00" }, after = new TextBox();
            empty.Leave += txbEvents.Leave_DoubleValue;
            formatted.Leave += txbEvents.Leave_DoubleValue;
            string errorBox = null;
            // Two Tabs leave both boxes: the empty one, which has no description, becomes 0.00,
            // and the formatted one becomes 1,234.50. Then x is rejected just as 12a is in the int
            // test.
            Ui.Run(Ui.FormWith(empty, formatted, after),
                () => { empty.Focus(); SendKeys.Send("{TAB}{TAB}"); },
                () => { Assert.Equal("0.00", empty.Text); Assert.Equal("1,234.50", formatted.Text); formatted.Text = "x"; formatted.Focus(); SendKeys.Send("{TAB}"); },
                () => { errorBox = Form.ActiveForm.Text; SendKeys.Send("{ENTER}"); },
                () => { Assert.True(formatted.Focused); Assert.Equal("x", formatted.Text); });
            Assert.Equal("ערך נומרי", errorBox);
        }

        [Fact]
        public void FixTextBoxValByFormatFormatsByTheDescriptionOnly()
        {
            TextBox formatted = new TextBox { Text = "1234.5", AccessibleDescription = "0,0.00" }, plain = new TextBox { Text = "1234.5" };
            TextBox empty = new TextBox { Text = "", AccessibleDescription = "0,0.00" };
            // Unlike Leave_DoubleValue, which turns an empty box into 0.00, this call leaves empty
            // text empty and leaves a box without a description unchanged.
            Ui.Run(Ui.FormWith(formatted, plain, empty), () => { txbEvents.FixTextBoxValByFormat(formatted); txbEvents.FixTextBoxValByFormat(plain); txbEvents.FixTextBoxValByFormat(empty); });
            Assert.Equal("1,234.50", formatted.Text);
            Assert.Equal("1234.5", plain.Text);
            Assert.Equal("", empty.Text);
        }

        [Fact]
        public void ClickSelectsAllOfANumberWhenTheDescriptionIsNotText()
        {
            TextBox number = new TextBox { Text = "12.5", AccessibleDescription = "0.00" };
            TextBox text = new TextBox { Text = "12.5", AccessibleDescription = "text" };
            TextBox plain = new TextBox { Text = "12.5" };
            foreach (TextBox box in new[] { number, text, plain })
                box.Click += txbEvents.TextBox_Click;
            // Only the number box, whose description is a format rather than "text", should get
            // its whole text selected; 4 is the length of "12.5".
            Ui.Run(Ui.FormWith(number, text, plain),
                () => { foreach (TextBox box in new[] { number, text, plain }) Click(box); },
                () =>
                {
                    Assert.Equal(4, number.SelectionLength);
                    Assert.Equal(0, text.SelectionLength);
                    Assert.Equal(0, plain.SelectionLength);
                });
        }

        /// <summary>
        /// Clicks through WndProc because SendKeys makes no mouse input. The caret is moved to the
        /// end first, so any selection seen afterwards was made by the Click handler.
        /// </summary>
        static void Click(TextBox box)
        {
            box.Focus();
            box.Select(box.TextLength, 0);
            Ui.Message(box, 0x201, 1, 0x00050005); // WM_LBUTTONDOWN at (5, 5)
            Ui.Message(box, 0x202, 0, 0x00050005); // WM_LBUTTONUP
        }
    }
}
