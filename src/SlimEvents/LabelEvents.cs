/*
 * Declares LabelEvents, a class with no members or behavior.
 */
using System.Windows.Forms;

namespace SlimEvents
{
    public class LabelEvents
    {
    }
}
