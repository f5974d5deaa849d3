using System.Collections.Generic;
using System.ComponentModel;
using GarteRen.LicenseManager.Business.LicenseManagerService;

namespace GarteRen.LicenseManager.Global
{
    /// <summary>
    /// The signed-in account, one for the application. The controllers share it, since the dialogs
    /// that they serve get no arguments.
    /// </summary>
    internal static class Session
    {
        #region Fields

        /// <summary>
        /// The accounts the signed-in account sees: the list keeps its instance, so bindings to it stay.
        /// </summary>
        private static readonly BindingList<Account> _accounts = new BindingList<Account>();

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the name of the signed-in account.
        /// </summary>
        internal static string AccountName { get; private set; }

        /// <summary>
        /// Gets or sets the password of the signed-in account.
        /// </summary>
        internal static string AccountPassword { get; set; }

        /// <summary>
        /// Gets the signed-in account, <see langword="null"/> when signed out.
        /// </summary>
        internal static Account Account { get; private set; }

        /// <summary>
        /// Gets the accounts the signed-in account sees.
        /// </summary>
        internal static BindingList<Account> Accounts
        {
            get { return _accounts; }
        }

        /// <summary>
        /// Gets a value indicating whether an account is signed in.
        /// </summary>
        internal static bool IsAuthenticated
        {
            get { return Account != null; }
        }

        /// <summary>
        /// Gets a value indicating whether the signed-in account is a root account.
        /// </summary>
        internal static bool IsRootAccount
        {
            get { return IsAuthenticated && Account.AccountType == AccountTypes.Root; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Keeps the signed-in account.
        /// </summary>
        internal static void SignIn(string accountName, string accountPassword, Account account, IEnumerable<Account> accounts)
        {
            AccountName = accountName;
            AccountPassword = accountPassword;
            Account = account;

            _accounts.RaiseListChangedEvents = false;
            _accounts.Clear();
            foreach (Account item in accounts)
                _accounts.Add(item);
            _accounts.RaiseListChangedEvents = true;
            _accounts.ResetBindings();
        }

        /// <summary>
        /// Forgets the signed-in account.
        /// </summary>
        internal static void SignOut()
        {
            AccountName = null;
            AccountPassword = null;
            Account = null;
            _accounts.Clear();
        }

        #endregion Methods
    }
}
