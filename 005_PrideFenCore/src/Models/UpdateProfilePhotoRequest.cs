/*
 * Request to set a user's profile photo: user id, image, image type.
 */
namespace PrideFen.Core.Models
{
    public class UpdateProfilePhotoRequest
    {
        public string UserId { get; set; }
        public string Image { get; set; }
        public string ImageType { get; set; }
    }
}
