/*
 * Contract for licensing rules: a CD key is the entrance key cyphered with the version, activation
 * adds a line to the license file, and checks read the last matching line, with CheckLicense also
 * comparing serial and recomputed CD key.
 */
using Renlaza.LIC.Common.Entities;

namespace Renlaza.LIC.Common.Interfaces
{
    /// <summary>
    /// Contrato del modulo de negocio de validaciones de licencia
    /// </summary>
    public interface ILicenseManager
    {
        string TraditionalGetCDKey(string entranceKey, string productversion);
        void TraditionalSetLicenese(int productID, string serial, string productversion, string CDKey);
        string SetLicense(int productID, string serial, string productversion, string CdKey);
        TraditionalInfoLicense TraditionalCheckLicense(int productID, string productversion);
        TraditionalInfoLicense CheckLicense(int productID, string productversion, string serial, string entranceKey);
        string Cypher(string RegularString, string publickey);
        string DeCypher(string CypheredString, string publickey);
    }
}
