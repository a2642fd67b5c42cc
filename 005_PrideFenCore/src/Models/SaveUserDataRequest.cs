/*
 * User profile fields to save: id, name, email, phone, country, region, language.
 */
namespace PrideFen.Core.Models
{
    public class SaveUserDataRequest
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public string Country { get; set; }
        public string Region { get; set; }
        public string Language { get; set; }
    }
}
