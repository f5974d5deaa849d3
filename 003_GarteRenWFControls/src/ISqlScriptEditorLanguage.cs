/*
 * Read-only texts of a SQL script editor: toolbar tooltips for connecting, disconnecting, opening,
 * saving, cancelling, parsing, commenting, indenting and colouring syntax, and the short status
 * captions for chars, line, position, column, milliseconds and speed.
 */
#region using


#endregion using

namespace GarteRen.WF.Controls
{
    public interface ISqlScriptEditorLanguage
    {
        string ToolStripButtonConnectToolTipText { get; }
        string ToolStripButtonDisconnectToolTipText { get; }
        string ToolStripButtonOpenFileToolTipText { get; }
        string ToolStripButtonSaveToolTipText { get; }
        string ToolStripButtonSaveAsToolTipText { get; }
        /// <summary>
        /// Unlike their neighbours, the execute button and the query type label take visible
        /// captions, not tooltips.
        /// </summary>
        string ToolStripButtonExecuteText { get; }
        string ToolStripButtonCancelQueryToolTipText { get; }
        string ToolStripButtonParseToolTipText { get; }
        string ToolStripButtonCommentToolTipText { get; }
        string ToolStripButtonUncommentToolTipText { get; }
        string ToolStripButtonDecreaseIndentToolTipText { get; }
        string ToolStripButtonIncreaseIndentToolTipText { get; }
        string ToolStripButtonColorizeSyntaxToolTipText { get; }
        string ToolStripLabelQueryTypeText { get; }

        string StatusLabelShortCharsText { get; }
        string StatusLabelShortLineText { get; }
        string StatusLabelShortPositionText { get; }
        string StatusLabelShortColumnText { get; }
        string StatusLabelShortMillisecondsText { get; }
        string StatusLabelSpeedText { get; }
    }
}
