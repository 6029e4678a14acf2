/*
 * Attribute holding a salt, a reset-protection flag and a Mode, set once in the constructor and
 * read through get-only properties.
 */
using System;

namespace FieldForce.Core
{
    public class PasswordProtectionAttribute : Attribute
    {
        public PasswordProtectionAttribute(string salt = null, bool isResetProtectionEnabled = false, Mode mode = default)
        {
            Salt = salt;
            IsResetProtectionEnabled = isResetProtectionEnabled;
            Mode = mode;
        }

        public string Salt { get; }

        public bool IsResetProtectionEnabled { get; }

        public Mode Mode { get; }
    }
}
