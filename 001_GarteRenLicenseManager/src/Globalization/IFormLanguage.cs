/*
 * Declares four language-refresh operations a form can expose, grouped by kind of control.
 */
namespace GarteRen.LicenseManager.Globalization
{
    interface IFormLanguage
    {
        void RefreshLanguage();
        void RefreshLanguageUserControls();
        void RefreshLanguageSystemControls();
        void RefreshLanguageLocalizable();
    }
}
