/*
 * An external app with id, description, title and a polymorphic Configuration.
 */
using PrideFen.Core.Models.EForms.FieldGroups.Configurations;

namespace PrideFen.Core.Models
{
    [Preserve(AllMembers = true)]
    public class ExternalApp
    {
        public string ExternalAppID;
        public string Description;
        public string Title;
        public Configuration Configuration;
    }
}
