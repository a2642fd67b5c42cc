using System;

namespace PrideFen.Core.Gateways.Models.Auth
{
    /// <summary>
    /// Returned by the LoginAsync overloads and by UpdateAsync, carrying the access token.
    /// </summary>
    public class AuthResponse
    {
        public String AccessToken { get; set; }
    }
}
