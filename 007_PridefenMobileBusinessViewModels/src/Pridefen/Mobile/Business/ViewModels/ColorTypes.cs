/*
 * Data-contract enum of three color modes with explicit values Color 0, BlackAndWhite 1 and Gray
 * 2.
 */
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels
{
    [DataContract(Namespace = "")]
    public enum ColorTypes
    {
        [EnumMember]
        Color = 0,
        [EnumMember]
        BlackAndWhite = 1,
        [EnumMember]
        Gray = 2
    }
}
