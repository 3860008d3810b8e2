using Renlaza.LIC.Common.Entities;
using Renlaza.LIC.Common.Interfaces;

namespace Renlaza.LIC.Business.Facade
{
    /// <summary>
    /// Clase fachada y única para interactuar con el modulo de negocio de validaciones de licencia
    /// </summary>
    public class LicenseManager
    {

        #region Declaración de Variables
        /// <summary>
        /// instancia de control de licencia
        /// </summary>
        ILicenseManager module;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor de la clase Fachada
        /// </summary>
        public LicenseManager()
        {
            //Creo la instancia de licencia
            module = new LocalFactory().CreateLicenseManager();
        }
        #endregion

        #region Metodos Publicos

        /// <summary>
        /// Obtiene el "tradicional" licencia con base a la llave de entrada que nos da el vendedor del producto.
        /// </summary>
        /// <param name="entranceKey">Parametro EntranceKey.</param>
        /// <param name="productversion">Parametro productversion.</param>
        /// <returns>Retorna el código tradicional en bas 64</returns>
        public string TraditionalGetCDKey(string entranceKey, string productversion)
        {
            // Every method delegates to the one module built by LocalFactory in the constructor,
            // so swapping the factory changes the behaviour of the whole facade.
            return module.TraditionalGetCDKey(entranceKey, productversion);
        }

        /// <summary>
        /// Cuando se tiene el codigo de llave (CDKey) de un producto y su numero de serie (Serial) se puede lograr activar el producto y añadirlo al archivo idls.
        /// </summary>
        /// <param name="productID">Parametro productID.</param>
        /// <param name="serial">Parametro serial.</param>
        /// <param name="productversion">Parametro productversion.</param>
        /// <param name="CDKey">Parametro CDKey.</param>
        public void TraditionalSetLicenese(int productID, string serial, string productversion, string CDKey)
        {
            // Unlike SetLicenese below, this returns nothing, so callers get no license string
            // back from the traditional path.
            module.TraditionalSetLicenese(productID, serial, productversion, CDKey);
        }

        /// <summary>Añade la licencia a el archivo.idls partiendo del IdProducto,serial y clave de activación.</summary>
        /// <param name="intProductID">id del producto.</param>
        /// <param name="Serial">Serial del producto.</param>
        /// <param name="productversion">versión del producto.</param>
        /// <param name="CdKey">Clave de activación CD Key</param>
        /// <returns>Retorna el la licencia en formato base 64.</returns>
        public string SetLicenese(int intProductID, string Serial, string productversion, string CdKey)
        {
            // The facade name SetLicenese forwards to module.SetLicense; renaming either side
            // needs matching changes to its callers.
            return module.SetLicense(intProductID, Serial, productversion, CdKey);
        }

        /// <summary>
        /// Verifica la licencia de un producto.
        /// </summary>
        /// <param name="ProductID">id del producto.</param>
        /// <param name="productversion">versión del producto.</param>
        /// <returns>Retorna la información de la licencia del producto.</returns>
        public TraditionalInfoLicense TraditionalCheckLicense(int ProductID, string productversion)
        {
            return module.TraditionalCheckLicense(ProductID, productversion);
        }

        /// <summary>
        /// Verifica la licencia de un producto.
        /// </summary>
        /// <param name="ProductID">id del producto.</param>
        /// <param name="productversion">versión del producto.</param>
        /// <param name="serial">numero de serial del producto.</param>
        /// <param name="EntranceKey">Llave de entrada.</param>
        /// <returns>Retorna la información de la licencia del producto.</returns>
        public TraditionalInfoLicense CheckLicense(int ProductID, string productversion, string serial, string EntranceKey)
        {
            // Returns the same TraditionalInfoLicense type as TraditionalCheckLicense, but also
            // passes the serial and entrance key through to the module.
            return module.CheckLicense(ProductID, productversion, serial, EntranceKey);
        }
        
        /// <summary>
        /// Valida los datos de autenticación del usuario.
        /// </summary>
        /// <param name="username">Nombre de usuario.</param>
        /// <param name="password">Constraseña.</param>
        public void ValidateUser(string username, string password)
        {
            // This is the only method that bypasses module and calls the static utility directly,
            // so the factory choice has no effect on user validation. No result is returned here.
            Util.LicensingUtility.ValidateUser(username, password);
        }

        /// <summary>
        /// Codifica una cadena de texto
        /// </summary>
        /// <param name="RegularString">Cadena de texto a codificar.</param>
        /// <param name="publickey">Public key.</param>
        /// <returns>Cadena codificada</returns>
        public string Cypher(string RegularString, string publickey)
        {
            // The key is passed through unchanged; the facade does no encoding of its own.
            return module.Cypher(RegularString, publickey);
        }
        
        /// <summary>
        /// Decodifica una cadena de texto.
        /// </summary>
        /// <param name="CypheredString">Cadena de texto a decodificar</param>
        /// <param name="publickey">Public key.</param>
        /// <returns>Cadena decodificada</returns>
        public string DeCypher(string CypheredString, string publickey)
        {
            return module.DeCypher(CypheredString, publickey);
        }

        #endregion

    }
}
