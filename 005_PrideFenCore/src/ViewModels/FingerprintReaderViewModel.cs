/*
 * Declares a view model for a fingerprint reader page that has no state, commands or behaviour of
 * its own beyond what the XViewModel base supplies.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Net.Http;
using System.Net.Http.Headers;
using PrideFen.Core.Managers;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using PrideFen.Core.Helpers;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;
using Newtonsoft.Json;

namespace PrideFen.Core.ViewModels
{
    public class FingerprintReaderViewModel : XViewModel
    {
        public FingerprintReaderViewModel()
        {
            
        }
    }
}
