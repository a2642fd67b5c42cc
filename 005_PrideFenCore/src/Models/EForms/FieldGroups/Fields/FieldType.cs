/*
 * Field data types numbered 0 to 15 in declaration order, with Default at 0. Inserting a member
 * shifts every later number.
 */
namespace PrideFen.Core.Models.EForms.FieldGroups.Fields
{
    public enum FieldType
    {
        Default,
        ValidationCode,
        Number,
        Text,
        Date,
        Decimal,
        Money,
        Logic,
        Location,
        PasswordText,
        PasswordNumber,
        Phone,
        Barcode,
        Email,
        Simple,
        Link
    }
}
