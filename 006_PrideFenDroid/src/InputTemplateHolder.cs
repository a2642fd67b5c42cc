using PrideFen.Core.Forms.FormInputs;

namespace PrideFen.Droid
{
    /// <summary>
    /// Wraps an input template so it can be a view's Tag, which has to be a Java object. Two
    /// holders are equal when they wrap the same template, so a new holder for a template finds
    /// the view tagged with it through FindViewWithTag.
    /// </summary>
    public class InputTemplateHolder : Java.Lang.Object
    {
        public InputTemplateHolder(InputTemplate inputTemplate)
        {
            InputTemplate = inputTemplate;
        }

        public InputTemplate InputTemplate { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as InputTemplateHolder;
            if (other == null)
            {
                return false;
            }

            return ReferenceEquals(InputTemplate, other.InputTemplate);
        }

        public override int GetHashCode()
        {
            return InputTemplate == null ? 0 : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(InputTemplate);
        }
    }
}
