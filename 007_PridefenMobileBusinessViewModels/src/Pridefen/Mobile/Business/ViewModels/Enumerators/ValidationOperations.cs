using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Enumerators
{
    /// <summary>
    /// Numbering starts at one; zero matches no comparison.
    /// </summary>
    [DataContract(Namespace = "")]
    public enum ValidationOperations
    {
        /// <summary>
        /// Equal
        /// </summary>
        [EnumMember]
        Equal = 1,
        /// <summary>
        /// NotEqual
        /// </summary>
        [EnumMember]
        NotEqual,
        /// <summary>
        /// Bigger
        /// </summary>
        [EnumMember]
        Bigger,
        /// <summary>
        /// Smaller
        /// </summary>
        [EnumMember]
        Smaller,
        /// <summary>
        /// BiggerOrEqual
        /// </summary>
        [EnumMember]
        BiggerEqual,
        /// <summary>
        /// SmallerOrEqual
        /// </summary>
        [EnumMember]
        SmallerEqual
    }
}
