using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Renlaza.LIC.Common.Entities;
using Renlaza.LIC.Common.Interfaces;

namespace Renlaza.LIC.Business.Rules
{
    /// <summary>
    /// Reglas de licencia; una licencia por línea del archivo idls
    /// </summary>
    public class LicenseManager : ILicenseManager
    {
        #region Declaración de Variables
        /// <summary>Archivo de licencias</summary>
        static readonly string licenseFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "License.idls");
        #endregion

        #region ILicenseManager Members

        /// <summary>Codifica la llave de entrada con la versión.</summary>
        public string TraditionalGetCDKey(string entranceKey, string productversion)
        {
            return Cypher(entranceKey, productversion);
        }

        /// <summary>Activa el producto en el archivo idls.</summary>
        public void TraditionalSetLicenese(int productID, string serial, string productversion, string CDKey)
        {
            SetLicense(productID, serial, productversion, CDKey);
        }

        /// <summary>Añade la licencia al archivo idls y la retorna en base 64.</summary>
        public string SetLicense(int productID, string serial, string productversion, string CdKey)
        {
            // Fields go in the order ID|version|serial|CD key, and the reader splits them by
            // position. Base 64 keeps each license on one line, e.g. "1|1.0|S-1|key" is encoded
            // whole.
            string license = Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Join("|", productID, productversion, serial, CdKey)));
            // Appends and never rewrites, so a reactivation leaves the older lines behind and the
            // check takes the last one.
            File.AppendAllText(licenseFile, license + Environment.NewLine);
            return license;
        }

        /// <summary>Verifica la licencia con la última línea del producto y versión.</summary>
        public TraditionalInfoLicense TraditionalCheckLicense(int productID, string productversion)
        {
            // A missing file gives no lines and an invalid result. A line that is not base 64
            // throws FormatException.
            string[] fields = (File.Exists(licenseFile) ? File.ReadAllLines(licenseFile) : new string[0])
                .Select(line => Encoding.UTF8.GetString(Convert.FromBase64String(line)).Split('|'))
                .LastOrDefault(f => f[0] == productID.ToString() && f[1] == productversion);
            // Serial and CDKey stay null when nothing matched.
            return new TraditionalInfoLicense { IsValid = fields != null, Serial = fields?[2], CDKey = fields?[3] };
        }

        /// <summary>Verifica la licencia con su serial y llave de entrada.</summary>
        public TraditionalInfoLicense CheckLicense(int productID, string productversion, string serial, string entranceKey)
        {
            TraditionalInfoLicense info = TraditionalCheckLicense(productID, productversion);
            // Rebuilds the CD key from the entrance key and compares strings. This works only
            // because Cypher gives the same output for the same input and key.
            info.IsValid = info.IsValid && info.Serial == serial && info.CDKey == TraditionalGetCDKey(entranceKey, productversion);
            return info;
        }

        /// <summary>Codifica una cadena con AES y la retorna en base 64.</summary>
        public string Cypher(string RegularString, string publickey)
        {
            // ECB uses no IV, so the output is deterministic. PKCS7 pads to whole 16-byte blocks:
            // "texto" (5 bytes) becomes 16 bytes, or 24 base-64 characters.
            using (Aes aes = CreateAes(publickey))
                return Convert.ToBase64String(aes.EncryptEcb(Encoding.UTF8.GetBytes(RegularString), PaddingMode.PKCS7));
        }

        /// <summary>Decodifica una cadena en base 64 cifrada con AES.</summary>
        public string DeCypher(string CypheredString, string publickey)
        {
            // A wrong key usually fails the padding check and throws CryptographicException.
            using (Aes aes = CreateAes(publickey))
                return Encoding.UTF8.GetString(aes.DecryptEcb(Convert.FromBase64String(CypheredString), PaddingMode.PKCS7));
        }

        #endregion

        #region Metodos Privados
        /// <summary>Crea el cifrador AES con el SHA-256 de la llave pública.</summary>
        static Aes CreateAes(string publickey)
        {
            Aes aes = Aes.Create();
            // SHA-256 always yields 32 bytes, an AES-256 key from a key string of any length.
            aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(publickey));
            return aes;
        }
        #endregion
    }
}
