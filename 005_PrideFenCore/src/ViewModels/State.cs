namespace PrideFen.Core.ViewModels
{
    /// <summary>
    /// Predefined States
    /// </summary>
    public enum State
    {
        /// <summary>
        /// Visual states shared by list items. Normal is the default value of the enum.
        /// </summary>
        Normal,
        Selected,
        Unseen,
        Error,
        Warning
    }
}
