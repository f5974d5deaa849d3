namespace GarteRen.WF.Controls.Properties {
    /// <summary>
    ///   Клас ресурсу зі строгим вказуванням типів для пошуку локалізованих рядків тощо.
    /// </summary>
    // Цей клас був автоматично створений системою StronglyTypedResourceBuilder
    // з файлу ресурсів за допомогою такого інструменту, як ResGen або Visual Studio.
    // Щоб додати або видалити член, відредагуйте ваш файл .ResX, а потім перезапустіть ResGen
    // з параметром /str або перебудуйте свій проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ResourcesLang {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourcesLang() {
        }
        
        /// <summary>
        ///   Отримує кешований екземпляр ResourceManager, який використовується цим класом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GarteRen.WF.Controls.Properties.ResourcesLang", typeof(ResourcesLang).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перевизначає властивість CurrentUICulture поточного потоку для
        ///   всіх викликів пошуку ресурсів, що використовують цей клас ресурсів зі строгим вказуванням типів.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Отмена.
        /// </summary>
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Помощь.
        /// </summary>
        internal static string IAboutLanguage_ButtonHelpText {
            get {
                return ResourceManager.GetString("IAboutLanguage_ButtonHelpText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Хорошо.
        /// </summary>
        internal static string IAboutLanguage_ButtonOKText {
            get {
                return ResourceManager.GetString("IAboutLanguage_ButtonOKText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Copyright.
        /// </summary>
        internal static string IAboutLanguage_LabelCopyrightText {
            get {
                return ResourceManager.GetString("IAboutLanguage_LabelCopyrightText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Description.
        /// </summary>
        internal static string IAboutLanguage_LabelDescriptionText {
            get {
                return ResourceManager.GetString("IAboutLanguage_LabelDescriptionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на ProductName.
        /// </summary>
        internal static string IAboutLanguage_LabelProductNameText {
            get {
                return ResourceManager.GetString("IAboutLanguage_LabelProductNameText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на License.
        /// </summary>
        internal static string IAboutLanguage_LinkLicenseText {
            get {
                return ResourceManager.GetString("IAboutLanguage_LinkLicenseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Отмена.
        /// </summary>
        internal static string IActivationCodeLanguage_ButtonCancelText {
            get {
                return ResourceManager.GetString("IActivationCodeLanguage_ButtonCancelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Коппировать.
        /// </summary>
        internal static string IActivationCodeLanguage_ButtonCopyText {
            get {
                return ResourceManager.GetString("IActivationCodeLanguage_ButtonCopyText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Помощь.
        /// </summary>
        internal static string IActivationCodeLanguage_ButtonHelpText {
            get {
                return ResourceManager.GetString("IActivationCodeLanguage_ButtonHelpText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Хорошо.
        /// </summary>
        internal static string IActivationCodeLanguage_ButtonOKText {
            get {
                return ResourceManager.GetString("IActivationCodeLanguage_ButtonOKText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Вствить.
        /// </summary>
        internal static string IActivationCodeLanguage_ButtonPasteText {
            get {
                return ResourceManager.GetString("IActivationCodeLanguage_ButtonPasteText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Код активації.
        /// </summary>
        internal static string IActivationCodeLanguage_LabelActivationCodeText {
            get {
                return ResourceManager.GetString("IActivationCodeLanguage_LabelActivationCodeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Вставить код активации % s.
        /// </summary>
        internal static string IActivationCodeLanguage_LabelTitleText {
            get {
                return ResourceManager.GetString("IActivationCodeLanguage_LabelTitleText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Загрузить.
        /// </summary>
        internal static string IDownloaderLanguage_ButtonDownloadText {
            get {
                return ResourceManager.GetString("IDownloaderLanguage_ButtonDownloadText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Помощь.
        /// </summary>
        internal static string IDownloaderLanguage_ButtonHelpText {
            get {
                return ResourceManager.GetString("IDownloaderLanguage_ButtonHelpText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Description.
        /// </summary>
        internal static string IDownloaderLanguage_LabelDescriptionText {
            get {
                return ResourceManager.GetString("IDownloaderLanguage_LabelDescriptionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Загружено.
        /// </summary>
        internal static string IDownloaderLanguage_LabelDownloadedText {
            get {
                return ResourceManager.GetString("IDownloaderLanguage_LabelDownloadedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на ID.
        /// </summary>
        internal static string IDownloaderLanguage_LabelIdText {
            get {
                return ResourceManager.GetString("IDownloaderLanguage_LabelIdText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Имя.
        /// </summary>
        internal static string IDownloaderLanguage_LabelNameText {
            get {
                return ResourceManager.GetString("IDownloaderLanguage_LabelNameText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Верия.
        /// </summary>
        internal static string IDownloaderLanguage_LabelVersionText {
            get {
                return ResourceManager.GetString("IDownloaderLanguage_LabelVersionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Отмена.
        /// </summary>
        internal static string ILicenseLanguage_ButtonCancelText {
            get {
                return ResourceManager.GetString("ILicenseLanguage_ButtonCancelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Помощь.
        /// </summary>
        internal static string ILicenseLanguage_ButtonHelpText {
            get {
                return ResourceManager.GetString("ILicenseLanguage_ButtonHelpText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Хорошо.
        /// </summary>
        internal static string ILicenseLanguage_ButtonOKText {
            get {
                return ResourceManager.GetString("ILicenseLanguage_ButtonOKText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Печатать.
        /// </summary>
        internal static string ILicenseLanguage_ButtonPrintText {
            get {
                return ResourceManager.GetString("ILicenseLanguage_ButtonPrintText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Я принимаю все условия лицензионного контракта.
        /// </summary>
        internal static string ILicenseLanguage_RadioButtonAcceptLicenseText {
            get {
                return ResourceManager.GetString("ILicenseLanguage_RadioButtonAcceptLicenseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Я не принимаю все условия лицензионного контракта.
        /// </summary>
        internal static string ILicenseLanguage_RadioButtonNotAcceptLicenseText {
            get {
                return ResourceManager.GetString("ILicenseLanguage_RadioButtonNotAcceptLicenseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Отменить.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_ButtonCancelText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_ButtonCancelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Изменить пароль.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_ButtonConfirmText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_ButtonConfirmText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Проверить соединение.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_ButtonConnectionTestText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_ButtonConnectionTestText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Соединить.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_ButtonConnectText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_ButtonConnectText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Помощь.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_ButtonHelpText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_ButtonHelpText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Восстановить по-умолчанию.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_ButtonRestoreDefaultText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_ButtonRestoreDefaultText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Зашифровать соединение.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_CheckBoxEncryptConnectionText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_CheckBoxEncryptConnectionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Запомнить пароль.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_CheckBoxRememberPasswordText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_CheckBoxRememberPasswordText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на &lt;default&gt;.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_ComboBoxItemDefaultDatabaseText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_ComboBoxItemDefaultDatabaseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на &lt;default&gt;.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_ComboBoxItemDefaultProtocolText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_ComboBoxItemDefaultProtocolText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на &lt;поиск базы данных на сервере...&gt;.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_ComboBoxItemSearchDatabaseText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_ComboBoxItemSearchDatabaseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на &lt;поиск сервера...&gt;.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_ComboBoxItemSearchServerText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_ComboBoxItemSearchServerText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Байт.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_LabelBytesText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_LabelBytesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Подтвердить пароль.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_LabelConfirmPasswordText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_LabelConfirmPasswordText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Таймаут соединения.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_LabelConnectionTimeoutText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_LabelConnectionTimeoutText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Имя базы данных:.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_LabelDatabaseNameText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_LabelDatabaseNameText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Таймаут выполнении.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_LabelExecutionTimeoutText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_LabelExecutionTimeoutText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Логин:.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_LabelLoginText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_LabelLoginText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Размер пакета сети:.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_LabelNetworkPacketSizeText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_LabelNetworkPacketSizeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Сетевой протокол:.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_LabelNetworkProtocolText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_LabelNetworkProtocolText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Новый пароль.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_LabelNewPasswordText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_LabelNewPasswordText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Пароль:.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_LabelPasswordText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_LabelPasswordText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Профиль соединения:.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_LabelProfileText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_LabelProfileText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Секунды.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_LabelSecondsText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_LabelSecondsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Имя сервера:.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_LabelServerNameText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_LabelServerNameText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Дополнительные опции соединения.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_LabelTitleAdditionalConnectionOptionsText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_LabelTitleAdditionalConnectionOptionsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Смена пароля для соединения подключению к MSSQL серверу.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_LabelTitleChangePasswordDefaultText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_LabelTitleChangePasswordDefaultText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Пароль для учётной записи &apos;{0}&apos; устарел. Необходимо его поменять для продолжения.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_LabelTitleChangePasswordExpiredText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_LabelTitleChangePasswordExpiredText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Использовать SQL Server аутентификации.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_RadioButtonUseSqlAuthenticationText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_RadioButtonUseSqlAuthenticationText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Использовать Windows аутентификации.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_RadioButtonUseWindowsAuthenticationText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_RadioButtonUseWindowsAuthenticationText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Дополнительные опции.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_TabPageAdditionalConnectionOptionsText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_TabPageAdditionalConnectionOptionsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Смена пароля.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_TabPageChangePasswordText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_TabPageChangePasswordText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Опции соединения.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_TabPageConnectionOptionsText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_TabPageConnectionOptionsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Данные логина.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_TabPageLoginDataText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_TabPageLoginDataText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Добавить профайл.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_ToolStripButtonAddProfileToolTipText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_ToolStripButtonAddProfileToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Отменить.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_ToolStripButtonCancelSaveProfileToolTipText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_ToolStripButtonCancelSaveProfileToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Удалить профайл.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_ToolStripButtonRemoveProfileToolTipText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_ToolStripButtonRemoveProfileToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Сохранить профайл.
        /// </summary>
        internal static string ISqlConnectionDialogLanguage_ToolStripButtonSaveProfileToolTipText {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguage_ToolStripButtonSaveProfileToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Невозможно удалить профиль &apos;{0}&apos;.
        ///Невозможно найти профиль в INI файле..
        /// </summary>
        internal static string ISqlConnectionDialogLanguageMessages_MsgCanNotDeleteProfile {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguageMessages_MsgCanNotDeleteProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Невозможно изменить профиль &apos;{0}&apos;.
        ///Невозможно найти профиль в INI файле..
        /// </summary>
        internal static string ISqlConnectionDialogLanguageMessages_MsgCanNotModifyProfile {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguageMessages_MsgCanNotModifyProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Критичные для хост системы доступа к серверу или сетевым ресурсам были изменены.
        ///действительно желаете продолжить?.
        /// </summary>
        internal static string ISqlConnectionDialogLanguageMessages_MsgCredentialsChanged {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguageMessages_MsgCredentialsChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Вы действительно желаете удалить профайл: &quot;{0}&quot;?.
        /// </summary>
        internal static string ISqlConnectionDialogLanguageMessages_MsgDoYouWantDeleteProfile {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguageMessages_MsgDoYouWantDeleteProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Введите имя профиля для сохранения:.
        /// </summary>
        internal static string ISqlConnectionDialogLanguageMessages_MsgEnterProfileName {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguageMessages_MsgEnterProfileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Введите логін.
        /// </summary>
        internal static string ISqlConnectionDialogLanguageMessages_MsgLoginCannotEmpty {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguageMessages_MsgLoginCannotEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Введите новый пароль.
        /// </summary>
        internal static string ISqlConnectionDialogLanguageMessages_MsgNewPasswordCannotEmpty {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguageMessages_MsgNewPasswordCannotEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Новый пароль и подтверждение пароля не совпадают.
        ///проверьте правильность введённых данных..
        /// </summary>
        internal static string ISqlConnectionDialogLanguageMessages_MsgNewPasswordsNotMatch {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguageMessages_MsgNewPasswordsNotMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Профиль с именем &quot;{0}&quot; уже существует. Перезаписать?.
        /// </summary>
        internal static string ISqlConnectionDialogLanguageMessages_MsgProfileAlreadyExists {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguageMessages_MsgProfileAlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Введите имя сервера.
        /// </summary>
        internal static string ISqlConnectionDialogLanguageMessages_MsgServerNameCannotEmpty {
            get {
                return ResourceManager.GetString("ISqlConnectionDialogLanguageMessages_MsgServerNameCannotEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Отмена.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_ButtonCancelText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_ButtonCancelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Хорошо.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_ButtonOKText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_ButtonOKText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Принудительно применять срок действия пароля.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_CheckBoxEnforcePasswordExpirationText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_CheckBoxEnforcePasswordExpirationText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Принудительно использовать политики паролей.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_CheckBoxEnforcePasswordPolicyText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_CheckBoxEnforcePasswordPolicyText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Разрешить подключение к серверу.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_CheckBoxLoginEnabled {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_CheckBoxLoginEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Заблокировать.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_CheckBoxLoginLockedOut {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_CheckBoxLoginLockedOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Добавить.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_CheckBoxMapToCredentialAddText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_CheckBoxMapToCredentialAddText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Соотносится с учёткой.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_CheckBoxMapToCredentialWithText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_CheckBoxMapToCredentialWithText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Старый пароль:.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_CheckBoxOldPasswordText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_CheckBoxOldPasswordText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Разрешить подключатся к базам данных.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_CheckBoxPermissionToConnetToDatabase {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_CheckBoxPermissionToConnetToDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Пользователь должен сменить пароль после подключения.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_CheckBoxUserMustChangePasswordText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_CheckBoxUserMustChangePasswordText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Подтвердить пароль:.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_LabelConfirmPasswordText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_LabelConfirmPasswordText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на База данных по умолчанию:.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_LabelDefaultDatabaseText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_LabelDefaultDatabaseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Язык по умолчанию:.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_LabelDefaultLanguageText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_LabelDefaultLanguageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Имя учётной записи:.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_LabelLoginNameText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_LabelLoginNameText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Пароль:.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_LabelPasswordText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_LabelPasswordText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Сертификат с асимметричным ключём:.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_RadioButtonMappedToAsymmetricKeyText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_RadioButtonMappedToAsymmetricKeyText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Сертификат:.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_RadioButtonMappedToCertificateText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_RadioButtonMappedToCertificateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Аутентификация из SQL сервера.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_RadioButtonSqlAuthenticationText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_RadioButtonSqlAuthenticationText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Аутентификация из Windows.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_RadioButtonWindowsAuthenticationText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_RadioButtonWindowsAuthenticationText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Помощь.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_ToolStripButtonHelpText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_ToolStripButtonHelpText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Создание сценария - выхада.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_ToolStripButtonScriptReturnModeText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_ToolStripButtonScriptReturnModeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Создание сценария.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_ToolStripButtonScriptText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_ToolStripButtonScriptText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Основное.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_TreeNodeGeneralText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_TreeNodeGeneralText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Защищаемые объекты.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_TreeNodeSecurablesText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_TreeNodeSecurablesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Серверные роли.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_TreeNodeServerRolesText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_TreeNodeServerRolesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Сопоставление пользователя.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_TreeNodeUserMappingText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_TreeNodeUserMappingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на База данных.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_UserMappingDatabaseHeaderText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_UserMappingDatabaseHeaderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Роль базы данных соединения.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_UserMappingDatabaseRoleHeaderText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_UserMappingDatabaseRoleHeaderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Схема по умолчанию.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_UserMappingDefaultSchemaHeaderText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_UserMappingDefaultSchemaHeaderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Пользователь.
        /// </summary>
        internal static string ISqlLoginEditorLanguage_UserMappingUserHeaderText {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguage_UserMappingUserHeaderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Критичные для доступа к серверу или сетевым ресурсам данные должны отличатся.
        /// </summary>
        internal static string ISqlLoginEditorLanguageMessages_MsgCredentialsNamesCannotByTheSame {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguageMessages_MsgCredentialsNamesCannotByTheSame", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Введите имя учётной записи.
        /// </summary>
        internal static string ISqlLoginEditorLanguageMessages_MsgEnterCredentialName {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguageMessages_MsgEnterCredentialName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Введите логин.
        /// </summary>
        internal static string ISqlLoginEditorLanguageMessages_MsgEnterLoginName {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguageMessages_MsgEnterLoginName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Введите пароль.
        /// </summary>
        internal static string ISqlLoginEditorLanguageMessages_MsgEnterPassword {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguageMessages_MsgEnterPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Пароль и его подтверждения не совпадают.
        /// </summary>
        internal static string ISqlLoginEditorLanguageMessages_MsgPasswordsNotMatch {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguageMessages_MsgPasswordsNotMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Учётная запись будет разлочена, но пароль останется прежним.
        ///Хотите ли Вы изменить пароль?.
        /// </summary>
        internal static string ISqlLoginEditorLanguageMessages_MsgUnlockingAccountPassword {
            get {
                return ResourceManager.GetString("ISqlLoginEditorLanguageMessages_MsgUnlockingAccountPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Лин..
        /// </summary>
        internal static string ISqlScriptEditorLanguage_StatusLabelShortCharsText {
            get {
                return ResourceManager.GetString("ISqlScriptEditorLanguage_StatusLabelShortCharsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Кол..
        /// </summary>
        internal static string ISqlScriptEditorLanguage_StatusLabelShortColumnText {
            get {
                return ResourceManager.GetString("ISqlScriptEditorLanguage_StatusLabelShortColumnText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Лин..
        /// </summary>
        internal static string ISqlScriptEditorLanguage_StatusLabelShortLineText {
            get {
                return ResourceManager.GetString("ISqlScriptEditorLanguage_StatusLabelShortLineText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Мил..
        /// </summary>
        internal static string ISqlScriptEditorLanguage_StatusLabelShortMillisecondsText {
            get {
                return ResourceManager.GetString("ISqlScriptEditorLanguage_StatusLabelShortMillisecondsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Позиция..
        /// </summary>
        internal static string ISqlScriptEditorLanguage_StatusLabelShortPositionText {
            get {
                return ResourceManager.GetString("ISqlScriptEditorLanguage_StatusLabelShortPositionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Скорость:.
        /// </summary>
        internal static string ISqlScriptEditorLanguage_StatusLabelSpeedText {
            get {
                return ResourceManager.GetString("ISqlScriptEditorLanguage_StatusLabelSpeedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Отменить выполнение запроса.
        /// </summary>
        internal static string ISqlScriptEditorLanguage_ToolStripButtonCancelQueryToolTipText {
            get {
                return ResourceManager.GetString("ISqlScriptEditorLanguage_ToolStripButtonCancelQueryToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Подсветка синтаксиса.
        /// </summary>
        internal static string ISqlScriptEditorLanguage_ToolStripButtonColorizeSyntaxToolTipText {
            get {
                return ResourceManager.GetString("ISqlScriptEditorLanguage_ToolStripButtonColorizeSyntaxToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Закомментировать выделенный текст.
        /// </summary>
        internal static string ISqlScriptEditorLanguage_ToolStripButtonCommentToolTipText {
            get {
                return ResourceManager.GetString("ISqlScriptEditorLanguage_ToolStripButtonCommentToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Соединиться с MSSQL сервером.
        /// </summary>
        internal static string ISqlScriptEditorLanguage_ToolStripButtonConnectToolTipText {
            get {
                return ResourceManager.GetString("ISqlScriptEditorLanguage_ToolStripButtonConnectToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Уменшить отступ.
        /// </summary>
        internal static string ISqlScriptEditorLanguage_ToolStripButtonDecreaseIndentToolTipText {
            get {
                return ResourceManager.GetString("ISqlScriptEditorLanguage_ToolStripButtonDecreaseIndentToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Отсоединиться от сервера.
        /// </summary>
        internal static string ISqlScriptEditorLanguage_ToolStripButtonDisconnectToolTipText {
            get {
                return ResourceManager.GetString("ISqlScriptEditorLanguage_ToolStripButtonDisconnectToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Запрос на выполнение текущего сценария.
        /// </summary>
        internal static string ISqlScriptEditorLanguage_ToolStripButtonExecuteText {
            get {
                return ResourceManager.GetString("ISqlScriptEditorLanguage_ToolStripButtonExecuteText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Увеличить отступ.
        /// </summary>
        internal static string ISqlScriptEditorLanguage_ToolStripButtonIncreaseIndentToolTipText {
            get {
                return ResourceManager.GetString("ISqlScriptEditorLanguage_ToolStripButtonIncreaseIndentToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Открыть файл.
        /// </summary>
        internal static string ISqlScriptEditorLanguage_ToolStripButtonOpenFileToolTipText {
            get {
                return ResourceManager.GetString("ISqlScriptEditorLanguage_ToolStripButtonOpenFileToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Распознать ошибки в запросе.
        /// </summary>
        internal static string ISqlScriptEditorLanguage_ToolStripButtonParseToolTipText {
            get {
                return ResourceManager.GetString("ISqlScriptEditorLanguage_ToolStripButtonParseToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Сохранить как.
        /// </summary>
        internal static string ISqlScriptEditorLanguage_ToolStripButtonSaveAsToolTipText {
            get {
                return ResourceManager.GetString("ISqlScriptEditorLanguage_ToolStripButtonSaveAsToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Сохранить.
        /// </summary>
        internal static string ISqlScriptEditorLanguage_ToolStripButtonSaveToolTipText {
            get {
                return ResourceManager.GetString("ISqlScriptEditorLanguage_ToolStripButtonSaveToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Убрать комментарии выделенному текст.
        /// </summary>
        internal static string ISqlScriptEditorLanguage_ToolStripButtonUncommentToolTipText {
            get {
                return ResourceManager.GetString("ISqlScriptEditorLanguage_ToolStripButtonUncommentToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Запрос:.
        /// </summary>
        internal static string ISqlScriptEditorLanguage_ToolStripLabelQueryTypeText {
            get {
                return ResourceManager.GetString("ISqlScriptEditorLanguage_ToolStripLabelQueryTypeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Атрибуты.
        /// </summary>
        internal static string IWindowsExplorerLanguage_ColumnHeaderAttributesText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_ColumnHeaderAttributesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Дата обновления.
        /// </summary>
        internal static string IWindowsExplorerLanguage_ColumnHeaderDateModifiedText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_ColumnHeaderDateModifiedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Свободное место.
        /// </summary>
        internal static string IWindowsExplorerLanguage_ColumnHeaderFreeSpaceText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_ColumnHeaderFreeSpaceText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Имя.
        /// </summary>
        internal static string IWindowsExplorerLanguage_ColumnHeaderNameText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_ColumnHeaderNameText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Размер.
        /// </summary>
        internal static string IWindowsExplorerLanguage_ColumnHeaderSizeText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_ColumnHeaderSizeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Тип.
        /// </summary>
        internal static string IWindowsExplorerLanguage_ColumnHeaderTypeText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_ColumnHeaderTypeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Новая папка.
        /// </summary>
        internal static string IWindowsExplorerLanguage_DefaultNameForNewFolder {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_DefaultNameForNewFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Новый текстовой документ.
        /// </summary>
        internal static string IWindowsExplorerLanguage_DefaultNameForNewTextDocument {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_DefaultNameForNewTextDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Компьютеры в сети.
        /// </summary>
        internal static string IWindowsExplorerLanguage_GroupNameNetworkComputer {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_GroupNameNetworkComputer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Неопознан.
        /// </summary>
        internal static string IWindowsExplorerLanguage_GroupNameUnidentified {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_GroupNameUnidentified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Свернуть.
        /// </summary>
        internal static string IWindowsExplorerLanguage_MenuItemCollapseText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_MenuItemCollapseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Копировать.
        /// </summary>
        internal static string IWindowsExplorerLanguage_MenuItemCopyText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_MenuItemCopyText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Создать ссылку.
        /// </summary>
        internal static string IWindowsExplorerLanguage_MenuItemCreateShortcutText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_MenuItemCreateShortcutText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Вырезать.
        /// </summary>
        internal static string IWindowsExplorerLanguage_MenuItemCutText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_MenuItemCutText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Удалить.
        /// </summary>
        internal static string IWindowsExplorerLanguage_MenuItemDeleteText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_MenuItemDeleteText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Очистить корзину.
        /// </summary>
        internal static string IWindowsExplorerLanguage_MenuItemEmptyRecycleBin {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_MenuItemEmptyRecycleBin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Восстановить все элементы.
        /// </summary>
        internal static string IWindowsExplorerLanguage_MenuItemEmptyRestore {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_MenuItemEmptyRestore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Развернуть.
        /// </summary>
        internal static string IWindowsExplorerLanguage_MenuItemExpandText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_MenuItemExpandText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Папка.
        /// </summary>
        internal static string IWindowsExplorerLanguage_MenuItemFolderText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_MenuItemFolderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Новый.
        /// </summary>
        internal static string IWindowsExplorerLanguage_MenuItemNewText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_MenuItemNewText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Открыть.
        /// </summary>
        internal static string IWindowsExplorerLanguage_MenuItemOpenText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_MenuItemOpenText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Вставить.
        /// </summary>
        internal static string IWindowsExplorerLanguage_MenuItemPasteText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_MenuItemPasteText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Свойства.
        /// </summary>
        internal static string IWindowsExplorerLanguage_MenuItemPropertiesText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_MenuItemPropertiesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Обновить.
        /// </summary>
        internal static string IWindowsExplorerLanguage_MenuItemRefreshText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_MenuItemRefreshText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Переименовать.
        /// </summary>
        internal static string IWindowsExplorerLanguage_MenuItemRenameText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_MenuItemRenameText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Текстовой документ.
        /// </summary>
        internal static string IWindowsExplorerLanguage_MenuItemTextDocumentText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_MenuItemTextDocumentText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Назад.
        /// </summary>
        internal static string IWindowsExplorerLanguage_ToolStripButtonBackToolTipText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_ToolStripButtonBackToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Удалить ссылку на текущую папку.
        /// </summary>
        internal static string IWindowsExplorerLanguage_ToolStripButtonDeleteRecentPathToolTipText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_ToolStripButtonDeleteRecentPathToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Удалить файл, папку или ссылку.
        /// </summary>
        internal static string IWindowsExplorerLanguage_ToolStripButtonDeleteToolTipText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_ToolStripButtonDeleteToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Вперед.
        /// </summary>
        internal static string IWindowsExplorerLanguage_ToolStripButtonForwardToolTipText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_ToolStripButtonForwardToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Сгруппировать по.
        /// </summary>
        internal static string IWindowsExplorerLanguage_ToolStripButtonGroupByToolTipText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_ToolStripButtonGroupByToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Добавить папку.
        /// </summary>
        internal static string IWindowsExplorerLanguage_ToolStripButtonNewFolderToolTipText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_ToolStripButtonNewFolderToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Добавить текстовой документ.
        /// </summary>
        internal static string IWindowsExplorerLanguage_ToolStripButtonNewTextDocumentToolTipText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_ToolStripButtonNewTextDocumentToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Обновить.
        /// </summary>
        internal static string IWindowsExplorerLanguage_ToolStripButtonRefreshToolTipText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_ToolStripButtonRefreshToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Вверх.
        /// </summary>
        internal static string IWindowsExplorerLanguage_ToolStripButtonUpPathToolTipText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_ToolStripButtonUpPathToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Элементы.
        /// </summary>
        internal static string IWindowsExplorerLanguage_ToolStripLabelElementsText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_ToolStripLabelElementsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Перемещение.
        /// </summary>
        internal static string IWindowsExplorerLanguage_ToolStripLabelNavigatorText {
            get {
                return ResourceManager.GetString("IWindowsExplorerLanguage_ToolStripLabelNavigatorText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на English.
        /// </summary>
        internal static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на {0} ({1}).
        /// </summary>
        internal static string ListViewFresh_Msg_GroupName {
            get {
                return ResourceManager.GetString("ListViewFresh_Msg_GroupName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Пошук локалізованого рядка, схожого на Проводник.
        /// </summary>
        internal static string WindowsExplorer_Msg_Caption_WindowsExplorer {
            get {
                return ResourceManager.GetString("WindowsExplorer_Msg_Caption_WindowsExplorer", resourceCulture);
            }
        }
    }
}
