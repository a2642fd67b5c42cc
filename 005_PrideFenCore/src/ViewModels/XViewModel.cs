/*
 * Base view model that adds a title with change notice, an optional screen name and a string
 * dictionary. It starts or stops a TrackerManager event for that name when the screen appears or
 * disappears, but only in subclasses that override TrackTime to return true.
 */
#region

using System.Collections.Generic;
using GalaSoft.MvvmLight;
using Xlytics;

#endregion

namespace PrideFen.Core.ViewModels
{
    public class XViewModel : ViewModelBase
    {
        private readonly string _modelViewName;
        private Dictionary<string, string> _data;
        private string _title;

        internal Dictionary<string, string> Data
        {
            get
            {
                // Creates an empty dictionary on first read, so Data never returns null.
                return _data ?? (_data = new Dictionary<string, string>());
            }
            set
            {
                _data = value;
            }
        }

        /// <summary>
        /// Flag if screen should track how much time the user spent on it
        /// </summary>
        public virtual bool TrackTime
        {
            get
            {
                return false;
            }
        }

        public virtual string Title
        {
            get
            {
                return _title;
            }
            set
            {
                if (Set(() => Title, ref _title, value)) RaisePropertyChanged(() => Title);
            }
        }

        /// <summary>
        /// Both arguments are optional; a subclass that passes neither tracks under a null name.
        /// </summary>
        public XViewModel(string viewModelName = null, Dictionary<string, string> data = null)
        {
            _modelViewName = viewModelName;
            _data = data;
        }

        /// <summary>
        /// Screen has appeared. Start tracking
        /// </summary>
        public virtual void ViewAppeared()
        {
            if (TrackTime)
            {
                // Passes the backing field, not Data, so the dictionary is null here unless one
                // was given to the constructor or Data was read or assigned first.
                TrackerManager.StartTrackingEvent(_modelViewName, _data);
            }
        }

        /// <summary>
        /// Screen has disappeared. Stop tracking
        /// </summary>
        public virtual void ViewDisappeared()
        {
            if (TrackTime)
            {
                TrackerManager.StopTrackingEvent(_modelViewName);
            }
        }
    }
}
