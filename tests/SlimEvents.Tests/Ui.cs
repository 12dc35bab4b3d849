using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SlimEvents.Tests
{
    /// <summary>
    /// Runs a form with Application.Run and takes one step a timer tick; the form is closed after the last step.
    /// </summary>
    static class Ui
    {
        public static void Run(Form form, params Action[] steps)
        {
            // Invariant culture keeps "," and "." fixed, so formats give "1,234.50" on any
            // machine.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Exception error = null;
            int next = 0;
            // 150 ms between steps gives queued SendKeys input time to be handled before the next
            // step asserts.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                try
                {
                    // One step per tick. The tick after the last step closes the form, which ends
                    // Application.Run.
                    if (next < steps.Length)
                        steps[next++]();
                    else
                        form.Close();
                }
                catch (Exception ex)
                {
                    // A failure skips the remaining steps, so the next tick closes the form. The
                    // exception is rethrown after the loop with its original stack trace.
                    error = ex;
                    next = steps.Length;
                }
            };
            // Starting on Shown means the first step runs once the handles exist and the form is
            // visible.
            form.Shown += (s, e) => timer.Start();
            Application.Run(form);
            timer.Dispose();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Hands a window message to the control the way the message loop dispatches it,
        /// for input that SendKeys can't make under Mono: a mouse click, or Escape, which has no X key code there.
        /// </summary>
        public static void Message(Control control, int msg, int wParam, int lParam)
        {
            Message m = System.Windows.Forms.Message.Create(control.Handle, msg, (IntPtr)wParam, (IntPtr)lParam);
            // WndProc is protected, so it is invoked through reflection.
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { m });
        }

        /// <summary>A form holding the controls in this order, each one a tab stop.</summary>
        public static Form FormWith(params Control[] controls)
        {
            Form form = new Form();
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            panel.Controls.AddRange(controls);
            form.Controls.Add(panel);
            return form;
        }
    }
}
