/*
 * Plain data holders for the result of an authorization-rule check. The result pairs an
 * app-version warning with a telephony-data validation, which carries a violation message, a
 * help-desk number, the rule and the mobile devices allowed by IMEI and ICCID. The version warning
 * holds a message, a direct-link flag and keyed title placeholders.
 */
using System.Collections.Generic;

namespace PrideFen.Core.Models
{
    public class AuthRuleValidationResult
    {
        public VersionValidation AppVersionWarning;
        public TelephonyDataValidation TelephonyDataValidation;
    }

    public class TelephonyDataValidation
    {
        public string RuleViolationMessage;
        public string HelpDeskNumber;
        public VellabexAuthRule Rule;
        public List<VellabexMobileDevices> AuthorizedMobileDevices;
    }

    public class VellabexMobileDevices
    {
        public string Imei { get; set; }
        public string Iccid { get; set; }
    }

    public class VersionValidation
    {
        public string Message { get; set; }
        public bool IsdirectLink { get; set; }
        /// <summary>
        /// Each entry pairs a Key with a TitleContent holding a Text and a Content string.
        /// </summary>
        public TitleP[] TitlePlaceholders;
    }

    public class TitleP
    {
        public string Key;
        public TitleContent Placeholder;
    }

    public class TitleContent
    {
        public string Text { get; set; }
        public string Content { get; set; }
    }
}
