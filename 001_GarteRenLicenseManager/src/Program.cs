/*
 * Starts the application. It first hooks a handler for unhandled exceptions on the UI thread and
 * turns on visual styles. BeforeRun then checks for another running instance and sets up language
 * and configuration. The main form opens only if BeforeRun returns true.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GarteRen.LicenseManager.Business;
using GarteRen.LicenseManager.Business.Controlers;
using Resources = GarteRen.LicenseManager.Properties.Resources;
using GarteRen.LicenseManager.Globalization;
using GarteRen.WF;
using GarteRen.WF.Windows.Forms;

namespace GarteRen.LicenseManager
{
    static class Program
    {        
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
            static void Main(string[] args)
        {
            //Exception
            RegisterUnhandledException();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // When BeforeRun returns false, for a second instance, Main ends without showing any
            // form.
            if (BeforeRun(args))
            {
                Application.Run(new FrmMain());
            }            
        }
        #region Exceptions
        /// <summary>
        /// Application.ThreadException covers only exceptions thrown in the Windows Forms message
        /// loop, not those on other threads.
        /// </summary>
        private static void RegisterUnhandledException()
        {
            Application.ThreadException += AppThreadException;
        }
        /// <summary>
        /// Shows a generic critical-error message and passes only the failing method (TargetSite)
        /// of the real exception, then pauses for one second.
        /// </summary>
        private static void AppThreadException(object sender, ThreadExceptionEventArgs e)
        {
            var ex = e.Exception;
            if (ex != null)
            {
                MessageService.ShowError(new Exception(Resources.Msg_Text_UnhandledException),
                    Resources.Msg_Caption_CriticalError, ex.TargetSite);

                Thread.Sleep(1000);
            }
        }
        #endregion Exceptions
        #region Before Run
        /// <summary>
        /// The process count includes the current process, so a count above one means another copy
        /// exists. Counting again after a second lets a copy that is just exiting drop out.
        /// </summary>
        private static bool BeforeRun(string[] args)
        {
            //выполняем проверку - запущена-ли программа уже.
            if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Application.ExecutablePath)).Length > 1)
            {
                Thread.Sleep(1000);
                //если до сих пор запущен процесс, то выводим сообщение   
                if (Process.GetProcessesByName(Assembly.GetExecutingAssembly().GetName().Name).Length > 1)
                {
                    MessageService.ShowInformation(string.Format(
                        Resources.Msg_Text_ApplicationIsAlreadyRunning, Application.ProductName));
                    return false; //закрываем программу
                }
            }
            // Stores the neutral culture name that was actually applied and saves the settings,
            // and only then hands them to Configuration.Instance, so the configuration sees the
            // updated LanguageCode.
            string currentCultureNeutralName = LanguageManager.SetResourcesLanguage(LanguageManager.GetLanguageCode());
            GarteRen.LicenseManager.Properties.Settings.Default.LanguageCode = currentCultureNeutralName;
            GarteRen.LicenseManager.Properties.Settings.Default.Save();
            Configuration.Instance(GarteRen.LicenseManager.Properties.Settings.Default);
            return true;
        }
        #endregion Before Run        
    }
}
