using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Enumerators
{
    /// <summary>
    /// Values run from zero for the left little finger to nine for the right thumb.
    /// </summary>
    [DataContract(Namespace = "")]
    public enum FingerType
    {
        /// <summary>
        /// Sol Serçe Parmağı
        /// </summary>
        [EnumMember]
        L1 = 0,
        /// <summary>
        /// Sol Yüzük Parmağı
        /// </summary>
        [EnumMember]
        L2,
        /// <summary>
        /// Sol Orta Parmak
        /// </summary>
        [EnumMember]
        L3,
        /// <summary>
        /// Sol İşaret Parmağı
        /// </summary>
        [EnumMember]
        L4,
        /// <summary>
        /// Sol Başparmak
        /// </summary>
        [EnumMember]
        L5,
        /// <summary>
        /// Sağ Serçe Parmağı
        /// </summary>
        [EnumMember]
        R1,
        /// <summary>
        /// Sağ Yüzük Parmağı
        /// </summary>
        [EnumMember]
        R2,
        /// <summary>
        /// Sağ Orta Parmak
        /// </summary>
        [EnumMember]
        R3,
        /// <summary>
        /// Sağ İşaret Parmağı
        /// </summary>
        [EnumMember]
        R4,
        /// <summary>
        /// Sağ Başparmak
        /// </summary>
        [EnumMember]
        R5
    }
}
