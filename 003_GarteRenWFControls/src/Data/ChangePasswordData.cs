/*
 * A value-type holder for four independent string properties with no validation, so nothing here
 * checks that NewPassword and NewPasswordConfirmed agree.
 */
namespace GarteRen.WF.Controls.Data
{
    public struct ChangePasswordData
    {
        #region Public Properties

        public string UserName
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

        public string NewPassword
        {
            get;
            set;
        }

        public string NewPasswordConfirmed
        {
            get;
            set;
        }

        #endregion // Public Properties
    }
}
