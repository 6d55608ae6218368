// Stand-in for the licence component, which is not in the project. It grants no licence, so
// LicenseManager.Validate refuses every type that names it with a LicenseException.
using System;
using System.ComponentModel;

namespace LicenseProviders
{
    public class LicenseKeyProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            return null;
        }
    }
}
