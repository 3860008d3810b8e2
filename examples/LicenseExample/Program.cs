// Uso: LicenseExample USER PASSWORD PRODUCTID VERSION SERIAL ENTRANCEKEY
using System;
using Renlaza.LIC.Business.Facade;
using Renlaza.LIC.Common.Entities;

// Runs the licensing calls in order from the six command-line arguments: it validates the user,
// checks before activation, derives the CD key, activates, checks again both ways, then
// round-trips the serial through the cypher. Any exception, such as too few arguments or a
// non-numeric product ID, prints its message and exits with 1.
try
{
    var manager = new LicenseManager();
    manager.ValidateUser(args[0], args[1]);
    int productID = int.Parse(args[2]);
    string version = args[3], serial = args[4], entranceKey = args[5];
    void Print(string check, TraditionalInfoLicense info) =>
        Console.WriteLine($"{check}: {(info.IsValid ? "valid" : "not valid")}, serial {info.Serial}, CD key {info.CDKey}");
    Print("Before activation", manager.TraditionalCheckLicense(productID, version));
    // CheckLicense recomputes the CD key from the entrance key and version, so it has to be
    // derived from the same pair here to match.
    string cdKey = manager.TraditionalGetCDKey(entranceKey, version);
    Console.WriteLine("License: " + manager.SetLicenese(productID, serial, version, cdKey));
    Print("TraditionalCheckLicense", manager.TraditionalCheckLicense(productID, version));
    Print("CheckLicense", manager.CheckLicense(productID, version, serial, entranceKey));
    string cyphered = manager.Cypher(serial, version);
    Console.WriteLine($"Cypher: {cyphered}\nDeCypher: {manager.DeCypher(cyphered, version)}");
    return 0;
}
catch (Exception e)
{
    Console.WriteLine("Error: " + e.Message);
    return 1;
}
