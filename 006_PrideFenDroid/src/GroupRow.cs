/*
 * Pairs the title, value and error widgets built for one form InputGroup with that group. The
 * group is fixed when the row is constructed.
 */
using Android.Views;
using Android.Widget;
using PrideFen.Core.Forms;

namespace PrideFen.Droid
{
    public class GroupRow
    {
        public TextView TitleTextView { get; set; }
        public EditText ValueEditText { get; set; }
        public TextView ErrorTextView { get; set; }
        public InputGroup InputGroup { get; private set; }

        public GroupRow(InputGroup inputGroup)
        {
            InputGroup = inputGroup;
        }
    }
}
