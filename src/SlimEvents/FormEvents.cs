/*
 * Lets Escape close a form: the constructor stores the form, sets KeyPreview and subscribes
 * Form_KeyDown, which closes that form on Escape.
 */
using System.Windows.Forms;

namespace SlimEvents
{
    public class FormEvents
    {
        private Form MyForm;

        public FormEvents(Form _MyForm, bool keyPreview)
        {
            MyForm = _MyForm;
            // Without KeyPreview, keys pressed in child controls do not reach Form_KeyDown.
            MyForm.KeyPreview = keyPreview;
            MyForm.KeyDown += new System.Windows.Forms.KeyEventHandler(Form_KeyDown);
        }

        public void Form_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {

            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            { // close with esc
                MyForm.Close();
            }
        }
    }
}
