/*
 * Data-contract field kinds numbered from 1, ValidationCode 1 through PasswordNumber 10, so a
 * value of 0 matches no member; each member has EnumMember, so data contracts serialize it by
 * name.
 */
using System;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Enumerators
{
    [DataContract(Namespace = "")]
    public enum FieldType
    {
        [EnumMember]
        ValidationCode = 1,
        [EnumMember]
        Number,
        [EnumMember]
        Text,
        [EnumMember]
        Date,
        [EnumMember]
        Decimal,
        [EnumMember]
        Money,
        [EnumMember]
        Logic,
        [EnumMember]
        Location,
        [EnumMember]
        PasswordText,
        [EnumMember]
        PasswordNumber
    }
}
