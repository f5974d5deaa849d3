/*
 * Gathers what a SQL login editor control exposes: texts, messages, visibility flags and Connect
 * methods through its base interfaces, plus images, splitter position and rename permission.
 */
#region using

using System.Drawing;

#endregion using

namespace GarteRen.WF.Controls
{
    public interface ISqlLoginEditor : ISqlLoginEditorLanguage, ISqlLoginEditorLanguageMessages, ISqlScriptEditorLanguage, ISqlLoginEditorVisible, ISqlLoginEditorConnection
    {
        Image TitleImage { get; set; }
        Image ScriptImage { get; set; }
        Image ScriptReturnModeImage { get; set; }
        Image HelpImage { get; set; }
        Image SearchLoginImage { get; set; }
        int SplitterDistance { get; set; }
        bool CanRenameLogin { get; set; }
        /// <summary>
        /// These three have no setter, so callers can only read them.
        /// </summary>
        string LoginName { get; }
        bool IsNewLogin { get; }
        LoginEditorViewModes ViewMode { get; }
    }
}
