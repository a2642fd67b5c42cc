using System;

namespace PrideFen.Droid
{
    /// <summary>
    /// Arguments of ScreenChangedEventHandler: the event only says that the screen changed, so it
    /// carries no data.
    /// </summary>
    public class ScreenChangedEventArgs : EventArgs
    {
        public ScreenChangedEventArgs()
        {
        }
    }
}
