/*
 * Holds a user's identity, contact and locale values. Every setter is private and the class
 * declares no constructor or method, so other code can read these values but cannot assign them
 * directly. TimeZone is typed as plain Object.
 */
using System;

namespace PrideFen.Core.Entities
{
    public class UserEntity
    {
        public String Id { get; private set; }

        public String Culture { get; private set; }

        public Boolean IsFreemium { get; private set; }

        public Boolean IsReset { get; private set; }

        public String Name { get; private set; }

        public Object TimeZone { get; private set; }

        public String UserPhotoUrl { get; private set; }

        public String UserName { get; private set; }

        public String Email { get; private set; }

        public String MobileNumber { get; private set; }

        public String Country { get; private set; }

        public String Region { get; private set; }
    }
}
