/*
 * Exercises the facade license manager against the License.idls file in the application directory.
 * Each test starts with no file, activates through SetLicenese or TraditionalSetLicenese, then
 * asserts through both check methods. The tests also check blank-credential rejection, the CD key
 * round trip and the cypher's behavior with a wrong key.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Renlaza.LIC.Business.Facade;
using Xunit;

public class LicenseManagerTests
{
    static readonly string licenseFile = Path.Combine(AppContext.BaseDirectory, "License.idls");
    readonly LicenseManager manager = new LicenseManager();

    /// <summary>
    /// xUnit builds a new instance per test, so deleting here gives every test an empty license
    /// file and no activations left over from other tests.
    /// </summary>
    public LicenseManagerTests() => File.Delete(licenseFile);

    void AssertActivated(int productID, string serial, string cdKey)
    {
        // Both checks use version 1.0 and entrance key ENTRADA, so callers must activate with a CD
        // key derived from that pair.
        foreach (var info in new[] { manager.TraditionalCheckLicense(productID, "1.0"), manager.CheckLicense(productID, "1.0", serial, "ENTRADA") })
        {
            Assert.True(info.IsValid);
            Assert.Equal(serial, info.Serial);
            Assert.Equal(cdKey, info.CDKey);
        }
    }

    [Fact]
    public void ValidateUserAcceptsUserAndPassword() => manager.ValidateUser("ana", "secreto");

    /// <summary>
    /// ParamName shows which argument failed: whitespace-only user name, then empty password.
    /// </summary>
    [Theory]
    [InlineData(" ", "secreto", "username")]
    [InlineData("ana", "", "password")]
    public void ValidateUserRejectsBlank(string username, string password, string parameter) =>
        Assert.Equal(parameter, Assert.Throws<ArgumentException>(() => manager.ValidateUser(username, password)).ParamName);

    [Fact]
    public void CDKeyDecyphersToEntranceKey() =>
        Assert.Equal("ENTRADA", manager.DeCypher(manager.TraditionalGetCDKey("ENTRADA", "1.0"), "1.0"));

    [Fact]
    public void SetLiceneseWritesLicenseFile()
    {
        string cdKey = manager.TraditionalGetCDKey("ENTRADA", "1.0");
        string license = manager.SetLicenese(1, "S-1", "1.0", cdKey);
        Assert.Contains(license, File.ReadAllLines(licenseFile));
        AssertActivated(1, "S-1", cdKey);
    }

    [Fact]
    public void TraditionalSetLiceneseKeepsLastActivation()
    {
        string cdKey = manager.TraditionalGetCDKey("ENTRADA", "1.0");
        manager.TraditionalSetLicenese(2, "S-viejo", "1.0", cdKey);
        // The later activation of the same product and version must win over the earlier line.
        manager.TraditionalSetLicenese(2, "S-2", "1.0", cdKey);
        AssertActivated(2, "S-2", cdKey);
        // An activation for version 1.0 does not validate version 2.0.
        Assert.False(manager.TraditionalCheckLicense(2, "2.0").IsValid);
    }

    [Fact]
    public void NeverActivatedProductIsNotValid()
    {
        Assert.False(manager.TraditionalCheckLicense(3, "1.0").IsValid);
        Assert.False(manager.CheckLicense(3, "1.0", "S-3", "ENTRADA").IsValid);
    }

    [Fact]
    public void CheckLicenseRejectsWrongSerialOrEntranceKey()
    {
        manager.TraditionalSetLicenese(4, "S-4", "1.0", manager.TraditionalGetCDKey("ENTRADA", "1.0"));
        // A wrong serial, then a wrong entrance key, each make the license not valid on their own.
        Assert.False(manager.CheckLicense(4, "1.0", "OTRO", "ENTRADA").IsValid);
        Assert.False(manager.CheckLicense(4, "1.0", "S-4", "OTRA").IsValid);
    }

    [Fact]
    public void CypherRoundTripsAndWrongKeyThrows()
    {
        string cyphered = manager.Cypher("texto", "clave");
        // The same text and key always give the same cyphertext.
        Assert.Equal(cyphered, manager.Cypher("texto", "clave"));
        Assert.Equal("texto", manager.DeCypher(cyphered, "clave"));
        // Decyphering with another key must throw rather than return text.
        Assert.ThrowsAny<CryptographicException>(() => manager.DeCypher(cyphered, "otra"));
    }
}
