namespace GarteRen.WF.Controls.Data.SqlClient
{
    /// <summary>
    /// Numbers of the SQL Server errors that the controls answer themselves.
    /// </summary>
    internal enum SqlErrorNumbersEnum
    {
        /// <summary>Login failed: the password of the account has expired.</summary>
        PasswordAccountExpired = 18487,
        /// <summary>Login failed: the password of the account must be changed.</summary>
        PasswordAccountMustChanged = 18488
    }
}
