/*
 * A marker attribute with two flags, AllMembers and Conditional, which are set by name where it is
 * applied.
 */
using System;
#pragma warning disable 1591

namespace PrideFen.Core
{
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }
}
