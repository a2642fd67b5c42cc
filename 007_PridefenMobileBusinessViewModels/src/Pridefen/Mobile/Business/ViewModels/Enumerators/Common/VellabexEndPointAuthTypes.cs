/*
 * Flags enum whose implicit values make None 0, Basic 1 and NTML 2, so combining Basic and NTML
 * gives 3, and None means no flag set.
 */
using System;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Enumerators.Common
{
    [Flags]
    [DataContract(Namespace = "")]
    public enum VellabexEndPointAuthTypes
    {
        [EnumMember]
        None,
        /// <summary>
        /// Basic
        /// </summary>
        [EnumMember]
        Basic,
        /// <summary>
        /// Ntlm - Windows
        /// </summary>
        [EnumMember]
        NTML
    }
}
