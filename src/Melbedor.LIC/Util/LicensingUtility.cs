using System;

namespace Renlaza.LIC.Util
{
    /// <summary>
    /// Utilidades de licenciamiento
    /// </summary>
    public static class LicensingUtility
    {
        /// <summary>Valida que el usuario y la contraseña no estén vacíos.</summary>
        public static void ValidateUser(string username, string password)
        {
            // Username is checked first, so when both are blank the exception names username. Null
            // throws ArgumentNullException.
            ArgumentException.ThrowIfNullOrWhiteSpace(username);
            ArgumentException.ThrowIfNullOrWhiteSpace(password);
        }
    }
}
