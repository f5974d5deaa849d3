/*
 * A mutable struct with four string auto-properties and no validation; nothing here compares
 * NewPassword with NewPasswordConfirmed, and a default instance holds null in all four.
 */
namespace GarteRen.WF.Data
{
    /// <summary>
    /// Struktura danych służących do zmiany rekordu w tabeli MSSQL
    /// </summary>
    public struct ChangePasswordData
    {
        #region Public Properties

        /// <summary>
        /// Nazwa użytkownika bazy danych
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Assigning the struct copies this reference along with the other three.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Hasło użytkownika bazy danych
        /// </summary>
        public string NewPassword { get; set; }

        /// <summary>
        /// Hasło użytkownika bazy danych
        /// </summary>
        public string NewPasswordConfirmed { get; set; }

        #endregion Public Properties
    }
}
