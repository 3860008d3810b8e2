/*
 * Creates a new in-process license-rules instance on each call, which the facade's constructor
 * uses.
 */
using Renlaza.LIC.Common.Interfaces;
using Renlaza.LIC.Business.Rules;

/// <summary>
/// Local factory class
/// </summary>
public class LocalFactory : IFactory
{

    public LocalFactory() { }

    #region IFactory Members

    public Renlaza.LIC.Common.Interfaces.ILicenseManager CreateLicenseManager()
    {
        // Resolves to the imported Rules type, not the facade class of the same name.
        return new LicenseManager();
    }

    #endregion
}
