/*
 * Response of bool built from a value or an Error, plus an AccessToken set apart from both
 * constructors.
 */
using System;

namespace PrideFen.Core.Gateways.Models.Auth
{
    public class AuthResponse : Response<bool>
    {
        public String AccessToken { get; set; }

        public AuthResponse(bool pData) : base(pData) { }

        public AuthResponse(Exceptions.Error pError) : base(pError) { }
    }
}
