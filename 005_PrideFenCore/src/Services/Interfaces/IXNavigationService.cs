/*
 * Extends MVVM Light's INavigationService with Present, DismissAll and Exit, plus a settable
 * LastUsedPageKey string kept alongside the inherited navigation calls.
 */
using GalaSoft.MvvmLight.Views;

namespace PrideFen.Core.Services.Interfaces
{
    public interface IXNavigationService : INavigationService
    {
        void Present(string pageKey, object parameter = null, bool modalOnTopOfModal = false);

        void DismissAll(bool dismissTwoModal = false);

        void Exit();

        /// <summary>
        /// The last used page.
        /// </summary>
        string LastUsedPageKey { get; set; }
    }
}
