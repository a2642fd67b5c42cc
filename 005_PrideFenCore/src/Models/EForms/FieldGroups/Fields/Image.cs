namespace PrideFen.Core.Models.EForms.FieldGroups.Fields
{
    /// <summary>
    /// An image of a form or field. The server sends the bytes in "Image"; on the client an image
    /// stored in the form folder is known by its file Name, with the bytes left null.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class Image
    {
        public byte[] image;
        public string Name;
        public string MimeType;

        /// <summary>
        /// False when the capture flagged the picture as poor or fraudulent.
        /// </summary>
        public bool GoodStatus;

        /// <summary>
        /// Bounds of the card found in the picture, as the capture screen reports them.
        /// </summary>
        public int[] cardBoundBox;

        public Image()
        {
        }
    }
}
