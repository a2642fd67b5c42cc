/*
 * Data-contract orientation choice: Auto is 0, the default, then Portrait 1 and Landscape 2.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Enumerators
{
    [DataContract(Namespace = "")]
    public enum DeviceOrientation
    {
        [EnumMember]
        Auto = 0,
        [EnumMember]
        Portrait,
        [EnumMember]
        Landscape
    }
}
