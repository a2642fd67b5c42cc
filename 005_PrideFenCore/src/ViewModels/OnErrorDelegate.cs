/*
 * Declares an internal callback taking two keyword strings and an error message.
 */
using GalaSoft.MvvmLight.Messaging;

namespace PrideFen.Core.ViewModels
{
    internal delegate void OnErrorDelegate(string keyword1, string keyword2, string errorMessage);
}
