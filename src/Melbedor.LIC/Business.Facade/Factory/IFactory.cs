using Renlaza.LIC.Common.Interfaces;

/// <summary>
/// Interface have the responsibility of providing a signature to Instantation logic by Service and WS strategies
/// This class and the subclasses can be wrapped in a simple factory
/// </summary>
public interface IFactory
{
    /// <summary>
    /// Method that return an instance of Renlaza.LIC.Common.Interfaces.ILicenseManager
    /// </summary>
    ILicenseManager CreateLicenseManager();

}
