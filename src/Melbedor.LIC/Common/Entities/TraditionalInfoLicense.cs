namespace Renlaza.LIC.Common.Entities
{
    /// <summary>
    /// Información de la licencia de un producto
    /// </summary>
    public class TraditionalInfoLicense
    {
        /// <summary>Indica si la licencia es válida.</summary>
        public bool IsValid { get; set; }

        /// <summary>Serial del producto.</summary>
        public string Serial { get; set; }

        /// <summary>Clave de activación CD Key.</summary>
        public string CDKey { get; set; }
    }
}
