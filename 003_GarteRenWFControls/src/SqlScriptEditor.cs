/*
 * Hosts a T-SQL script in a RichTextBox and routes every toolbar button through one click handler
 * that calls the public methods. Execute creates the cancellation source that Cancel reads. It
 * offers the script to ExecuteClick and, when no handler takes it, runs the batches on Connection
 * itself, then stores the time and speed that RefreshStatus shows. Connection is either given by
 * the owner or opened through ConnectByDialog, and _ownConnection decides whether the editor
 * disposes it. Line edits rewrite the whole text and colour it again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System.Windows.Forms;
using GarteRen.WF.Controls.SQLCommandParser;
using GarteRen.WF.Windows.Forms;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// A T-SQL editor: shows a script with its keywords coloured (SqlKeys through SqlBuilderRanges),
    /// opens and saves it, comments and indents lines, asks its owner for a CREATE or ALTER script
    /// (GetQueryClick), and executes or parses it batch by batch (GO) on Connection unless an
    /// ExecuteClick handler does.
    /// </summary>
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    public sealed class SqlScriptEditor : UserControlBase, ISqlScriptEditorLanguage
    {
        #region Fields

        /// <summary>
        /// The grip is hidden, so the toolbar items cannot be dragged out of their fixed order.
        /// </summary>
        private readonly ToolStrip tsEditor = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
        private readonly ToolStripButton tsbConnect = new ToolStripButton { Image = Properties.Resources.login_16x16, DisplayStyle = ToolStripItemDisplayStyle.Image };
        private readonly ToolStripButton tsbDisconnect = new ToolStripButton { Image = Properties.Resources.remove_16x16, DisplayStyle = ToolStripItemDisplayStyle.Image, Enabled = false };
        private readonly ToolStripSeparator tssConnect = new ToolStripSeparator();
        private readonly ToolStripButton tsbOpenFile = new ToolStripButton { Image = Properties.Resources.folder_close_16x16, DisplayStyle = ToolStripItemDisplayStyle.Image };
        private readonly ToolStripButton tsbSave = new ToolStripButton { Image = Properties.Resources.save_16x16, DisplayStyle = ToolStripItemDisplayStyle.Image };
        private readonly ToolStripButton tsbSaveAs = new ToolStripButton { Image = Properties.Resources.save_16x16, Text = "...", DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
        private readonly ToolStripSeparator tssFile = new ToolStripSeparator();
        /// <summary>
        /// Shows text only; its caption comes from ToolStripButtonExecuteText, which the
        /// constructor sets.
        /// </summary>
        private readonly ToolStripButton tsbExecute = new ToolStripButton { DisplayStyle = ToolStripItemDisplayStyle.Text };
        private readonly ToolStripButton tsbParse = new ToolStripButton { Text = "\u2713", DisplayStyle = ToolStripItemDisplayStyle.Text };
        private readonly ToolStripButton tsbCancelQuery = new ToolStripButton { Image = Properties.Resources.remove_16x16, DisplayStyle = ToolStripItemDisplayStyle.Image, Enabled = false };
        private readonly ToolStripSeparator tssExecute = new ToolStripSeparator();
        private readonly ToolStripLabel tslQueryType = new ToolStripLabel();
        /// <summary>
        /// Fixed at 80 pixels with AutoSize off; it holds the QueryTypes values, and it can only be
        /// set to one of them because of DropDownList.
        /// </summary>
        private readonly ToolStripComboBox tscbQueryType = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, AutoSize = false, Width = 80 };
        private readonly ToolStripSeparator tssQueryType = new ToolStripSeparator();
        private readonly ToolStripButton tsbComment = new ToolStripButton { Text = "--", DisplayStyle = ToolStripItemDisplayStyle.Text };
        private readonly ToolStripButton tsbUncomment = new ToolStripButton { Text = "\u00AC--", DisplayStyle = ToolStripItemDisplayStyle.Text };
        private readonly ToolStripButton tsbDecreaseIndent = new ToolStripButton { Text = "\u21E4", DisplayStyle = ToolStripItemDisplayStyle.Text };
        private readonly ToolStripButton tsbIncreaseIndent = new ToolStripButton { Text = "\u21E5", DisplayStyle = ToolStripItemDisplayStyle.Text };
        private readonly ToolStripButton tsbColorizeSyntax = new ToolStripButton { Image = Properties.Resources.refresh_16x16, DisplayStyle = ToolStripItemDisplayStyle.Image };
        /// <summary>
        /// With WordWrap off, the line numbers from GetLineFromCharIndex count real lines, so they
        /// match the entries of Lines that ChangeSelectedLines and RefreshStatus rely on.
        /// AcceptsTab lets Tab type a tab character instead of moving focus.
        /// </summary>
        private readonly RichTextBox rtbScript = new RichTextBox { Dock = DockStyle.Fill, WordWrap = false, AcceptsTab = true, DetectUrls = false, BorderStyle = BorderStyle.None };
        private readonly StatusStrip ssEditor = new StatusStrip();
        /// <summary>
        /// Spring lets the info label take the free width, which pushes the counters to the right
        /// end of the strip.
        /// </summary>
        private readonly ToolStripStatusLabel tsslInfo = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ToolStripStatusLabel tsslSpeed = new ToolStripStatusLabel();
        private readonly ToolStripStatusLabel tsslMilliseconds = new ToolStripStatusLabel();
        private readonly ToolStripStatusLabel tsslChars = new ToolStripStatusLabel();
        private readonly ToolStripStatusLabel tsslLine = new ToolStripStatusLabel();
        private readonly ToolStripStatusLabel tsslColumn = new ToolStripStatusLabel();
        private readonly ToolStripStatusLabel tsslPosition = new ToolStripStatusLabel();

        /// <summary>
        /// Prefixes for the status counters; each setter below calls RefreshStatus so a changed
        /// prefix shows at once.
        /// </summary>
        private string _statusLabelShortCharsText = "Ch.";
        private string _statusLabelShortLineText = "Ln.";
        private string _statusLabelShortColumnText = "Col.";
        private string _statusLabelShortPositionText = "Pos.";
        private string _statusLabelShortMillisecondsText = "ms.";
        private string _statusLabelSpeedText = "Speed:";
        /// <summary>
        /// Kept in fields because the connect text is also reused as the connect dialog title and
        /// as the error message when no connection is set.
        /// </summary>
        private string _toolStripButtonConnectToolTipText;
        private string _toolStripButtonDisconnectToolTipText;
        /// <summary>
        /// Set by Execute and shown by RefreshStatus. The speed is batches per second, and it
        /// changes only when the editor ran the batches itself; otherwise the value from an earlier
        /// run stays.
        /// </summary>
        private long _milliseconds;
        private double _speed;
        /// <summary>
        /// True only after ConnectByDialog opened the connection; in that case the Connection
        /// setter and Dispose close it.
        /// </summary>
        private bool _ownConnection;
        private string _fileName;
        /// <summary>
        /// Not null only while Execute runs, so Cancel does nothing outside a run.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        #endregion
        #region Constructors

        public SqlScriptEditor()
            : base(typeof(ISqlScriptEditorLanguage))
        {
            // Index 0 is Create, which matches the DefaultValue declared on QueryType.
            tscbQueryType.Items.AddRange(new object[] { QueryTypes.Create, QueryTypes.Alter });
            tscbQueryType.SelectedIndex = 0;
            // The order of this array is the order the items appear on the toolbar.
            tsEditor.Items.AddRange(new ToolStripItem[]
            {
                tsbConnect, tsbDisconnect, tssConnect, tsbOpenFile, tsbSave, tsbSaveAs, tssFile, tsbExecute, tsbParse, tsbCancelQuery, tssExecute,
                tslQueryType, tscbQueryType, tssQueryType, tsbComment, tsbUncomment, tsbDecreaseIndent, tsbIncreaseIndent, tsbColorizeSyntax
            });
            ssEditor.Items.AddRange(new ToolStripItem[] { tsslInfo, tsslSpeed, tsslMilliseconds, tsslChars, tsslLine, tsslColumn, tsslPosition });
            rtbScript.Font = new Font(FontFamily.GenericMonospace, 10f);

            // Docking is laid out from the last added control to the first. So the status strip
            // and toolbar take their edges first, and the script box, added first, fills what is
            // left.
            Controls.Add(rtbScript);
            Controls.Add(tsEditor);
            Controls.Add(ssEditor);

            // Only buttons get Btn_Click; the label, separators and combo box are skipped, and the
            // combo box has its own handler below.
            foreach (ToolStripItem item in tsEditor.Items.OfType<ToolStripButton>())
            {
                item.Click += Btn_Click;
            }

            tscbQueryType.SelectedIndexChanged += tscbQueryType_SelectedIndexChanged;
            // Both events refresh the counters, so caret moves and typing keep line, column and
            // length current.
            rtbScript.SelectionChanged += (sender, e) => RefreshStatus();
            rtbScript.TextChanged += (sender, e) => RefreshStatus();

            // Set through the properties so that both the backing fields and the toolbar items get
            // the text.
            ToolStripButtonConnectToolTipText = Properties.ResourcesLang.ISqlScriptEditorLanguage_ToolStripButtonConnectToolTipText;
            ToolStripButtonDisconnectToolTipText = Properties.ResourcesLang.ISqlScriptEditorLanguage_ToolStripButtonDisconnectToolTipText;
            ToolStripButtonOpenFileToolTipText = Properties.ResourcesLang.ISqlScriptEditorLanguage_ToolStripButtonOpenFileToolTipText;
            ToolStripButtonSaveToolTipText = Properties.ResourcesLang.ISqlScriptEditorLanguage_ToolStripButtonSaveToolTipText;
            ToolStripButtonSaveAsToolTipText = Properties.ResourcesLang.ISqlScriptEditorLanguage_ToolStripButtonSaveAsToolTipText;
            ToolStripButtonExecuteText = Properties.ResourcesLang.ISqlScriptEditorLanguage_ToolStripButtonExecuteText;
            ToolStripButtonParseToolTipText = Properties.ResourcesLang.ISqlScriptEditorLanguage_ToolStripButtonParseToolTipText;
            ToolStripButtonCancelQueryToolTipText = Properties.ResourcesLang.ISqlScriptEditorLanguage_ToolStripButtonCancelQueryToolTipText;
            ToolStripLabelQueryTypeText = Properties.ResourcesLang.ISqlScriptEditorLanguage_ToolStripLabelQueryTypeText;
            ToolStripButtonCommentToolTipText = Properties.ResourcesLang.ISqlScriptEditorLanguage_ToolStripButtonCommentToolTipText;
            ToolStripButtonUncommentToolTipText = Properties.ResourcesLang.ISqlScriptEditorLanguage_ToolStripButtonUncommentToolTipText;
            ToolStripButtonDecreaseIndentToolTipText = Properties.ResourcesLang.ISqlScriptEditorLanguage_ToolStripButtonDecreaseIndentToolTipText;
            ToolStripButtonIncreaseIndentToolTipText = Properties.ResourcesLang.ISqlScriptEditorLanguage_ToolStripButtonIncreaseIndentToolTipText;
            ToolStripButtonColorizeSyntaxToolTipText = Properties.ResourcesLang.ISqlScriptEditorLanguage_ToolStripButtonColorizeSyntaxToolTipText;
            // Fills the status labels before the user types anything.
            RefreshStatus();
        }

        #endregion
        #region Events

        /// <summary>
        /// Asks the owner for the script of QueryType (SqlScriptEditorQueryTypeEventArgs.Query);
        /// true when it gave one.
        /// </summary>
        [Category("SqlScriptEditor")]
        public event Func<object, SqlScriptEditorQueryTypeEventArgs, Task<bool>> GetQueryClick;

        /// <summary>
        /// Runs or parses the script; a handler that returns true has done it, else the editor
        /// runs the batches on Connection.
        /// </summary>
        [Category("SqlScriptEditor")]
        public event Func<object, SqlScriptEditorExecuteEventArgs, Task<bool>> ExecuteClick;

        #endregion
        #region Public properties

        /// <summary>
        /// The open connection on which the script runs.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SqlConnection Connection
        {
            // Returns whatever was last assigned, whether the owner set it or ConnectByDialog
            // opened it.
            get { return _connection; }
            set
            {
                // Only a connection the editor opened itself is disposed. Assigning the same
                // instance again keeps it alive.
                if (_ownConnection && _connection != null && _connection != value)
                {
                    _connection.Dispose();
                }

                _connection = value;
                // Any assignment gives ownership to the caller; ConnectByDialog sets the flag back
                // to true after it assigns.
                _ownConnection = false;
                // Connect is enabled only when there is no connection, and disconnect only when
                // there is one.
                tsbConnect.Enabled = value == null;
                tsbDisconnect.Enabled = value != null;
            }
        }
        private SqlConnection _connection;

        /// <summary>
        /// The text of the script; set, it is shown coloured.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Script
        {
            get { return rtbScript.Text; }
            set
            {
                // Null becomes an empty string, so the script box never holds null text.
                rtbScript.Text = value ?? "";
                // Every assignment colours the whole text again, which also applies to GetQuery
                // and OpenFile.
                ColorizeSyntax();
            }
        }

        /// <summary>
        /// Setting this from code raises SelectedIndexChanged, but that handler asks for a script
        /// only when the combo box has focus.
        /// </summary>
        [Category("SqlScriptEditor")]
        [DefaultValue(QueryTypes.Create)]
        public QueryTypes QueryType
        {
            get { return (QueryTypes)tscbQueryType.SelectedItem; }
            set { tscbQueryType.SelectedItem = value; }
        }

        /// <summary>
        /// Whether the scripts asked for test the existence of their objects (IF [NOT] EXISTS).
        /// </summary>
        [Category("SqlScriptEditor")]
        [DefaultValue(false)]
        public bool IncludeExists { get; set; }

        /// <summary>
        /// The file the script was opened from or last saved to.
        /// </summary>
        [Browsable(false)]
        public string FileName
        {
            get { return _fileName; }
        }

        #endregion
        #region Visible properties

        /// <summary>
        /// Available removes the item from the layout whatever the parent's visibility is, so the
        /// getter reports the real setting.
        /// </summary>
        [Category("SqlScriptEditor - Visible")]
        [DefaultValue(true)]
        public bool VisibleToolStripButtonConnect
        {
            get { return tsbConnect.Available; }
            // The connect button, the disconnect button and their separator are hidden or shown
            // together; the getter reads only the connect button.
            set { tsbConnect.Available = tsbDisconnect.Available = tssConnect.Available = value; }
        }

        [Category("SqlScriptEditor - Visible")]
        [DefaultValue(true)]
        public bool VisibleToolStripButtonOpenFile
        {
            get { return tsbOpenFile.Available; }
            set { tsbOpenFile.Available = value; }
        }

        [Category("SqlScriptEditor - Visible")]
        [DefaultValue(true)]
        public bool VisibleToolStripButtonExecute
        {
            get { return tsbExecute.Available; }
            set { tsbExecute.Available = value; }
        }

        [Category("SqlScriptEditor - Visible")]
        [DefaultValue(true)]
        public bool VisibleToolStripButtonParse
        {
            get { return tsbParse.Available; }
            set { tsbParse.Available = value; }
        }

        [Category("SqlScriptEditor - Visible")]
        [DefaultValue(true)]
        public bool VisibleToolStripButtonCancelQuery
        {
            get { return tsbCancelQuery.Available; }
            set { tsbCancelQuery.Available = value; }
        }

        [Category("SqlScriptEditor - Visible")]
        [DefaultValue(true)]
        public bool VisibleToolStripLabelQueryType
        {
            get { return tslQueryType.Available; }
            // The label, the combo box and their separator are switched together.
            set { tslQueryType.Available = tscbQueryType.Available = tssQueryType.Available = value; }
        }

        [Category("SqlScriptEditor - Visible")]
        [DefaultValue(true)]
        public bool VisibleStatusLabelSpeed
        {
            get { return tsslSpeed.Available; }
            set { tsslSpeed.Available = value; }
        }

        [Category("SqlScriptEditor - Visible")]
        [DefaultValue(true)]
        public bool VisibleStatusSizingGrip
        {
            get { return ssEditor.SizingGrip; }
            set { ssEditor.SizingGrip = value; }
        }

        #endregion
        #region ISqlScriptEditorLanguage

        /// <summary>
        /// Unlike most of the following properties, this one and the disconnect text keep their own
        /// field as well as setting the button.
        /// </summary>
        [Category("SqlScriptEditor - Language")]
        public string ToolStripButtonConnectToolTipText
        {
            get { return _toolStripButtonConnectToolTipText; }
            // The chained assignment stores the text and puts it on the button in one statement.
            set { _toolStripButtonConnectToolTipText = tsbConnect.ToolTipText = value; }
        }

        [Category("SqlScriptEditor - Language")]
        public string ToolStripButtonDisconnectToolTipText
        {
            get { return _toolStripButtonDisconnectToolTipText; }
            set { _toolStripButtonDisconnectToolTipText = tsbDisconnect.ToolTipText = value; }
        }

        [Category("SqlScriptEditor - Language")]
        public string ToolStripButtonOpenFileToolTipText
        {
            get { return tsbOpenFile.ToolTipText; }
            set { tsbOpenFile.ToolTipText = value; }
        }

        [Category("SqlScriptEditor - Language")]
        public string ToolStripButtonSaveToolTipText
        {
            get { return tsbSave.ToolTipText; }
            set { tsbSave.ToolTipText = value; }
        }

        [Category("SqlScriptEditor - Language")]
        public string ToolStripButtonSaveAsToolTipText
        {
            get { return tsbSaveAs.ToolTipText; }
            set { tsbSaveAs.ToolTipText = value; }
        }

        [Category("SqlScriptEditor - Language")]
        public string ToolStripButtonExecuteText
        {
            get { return tsbExecute.Text; }
            set { tsbExecute.Text = value; }
        }

        [Category("SqlScriptEditor - Language")]
        public string ToolStripButtonParseToolTipText
        {
            get { return tsbParse.ToolTipText; }
            set { tsbParse.ToolTipText = value; }
        }

        [Category("SqlScriptEditor - Language")]
        public string ToolStripButtonCancelQueryToolTipText
        {
            get { return tsbCancelQuery.ToolTipText; }
            set { tsbCancelQuery.ToolTipText = value; }
        }

        [Category("SqlScriptEditor - Language")]
        public string ToolStripLabelQueryTypeText
        {
            get { return tslQueryType.Text; }
            set { tslQueryType.Text = value; }
        }

        [Category("SqlScriptEditor - Language")]
        public string ToolStripButtonCommentToolTipText
        {
            get { return tsbComment.ToolTipText; }
            set { tsbComment.ToolTipText = value; }
        }

        [Category("SqlScriptEditor - Language")]
        public string ToolStripButtonUncommentToolTipText
        {
            get { return tsbUncomment.ToolTipText; }
            set { tsbUncomment.ToolTipText = value; }
        }

        [Category("SqlScriptEditor - Language")]
        public string ToolStripButtonDecreaseIndentToolTipText
        {
            get { return tsbDecreaseIndent.ToolTipText; }
            set { tsbDecreaseIndent.ToolTipText = value; }
        }

        [Category("SqlScriptEditor - Language")]
        public string ToolStripButtonIncreaseIndentToolTipText
        {
            get { return tsbIncreaseIndent.ToolTipText; }
            set { tsbIncreaseIndent.ToolTipText = value; }
        }

        [Category("SqlScriptEditor - Language")]
        public string ToolStripButtonColorizeSyntaxToolTipText
        {
            get { return tsbColorizeSyntax.ToolTipText; }
            set { tsbColorizeSyntax.ToolTipText = value; }
        }

        [Category("SqlScriptEditor - Language")]
        public string StatusLabelShortCharsText
        {
            get { return _statusLabelShortCharsText; }
            // Each status prefix setter redraws the counters straight away.
            set { _statusLabelShortCharsText = value; RefreshStatus(); }
        }

        [Category("SqlScriptEditor - Language")]
        public string StatusLabelShortLineText
        {
            get { return _statusLabelShortLineText; }
            set { _statusLabelShortLineText = value; RefreshStatus(); }
        }

        [Category("SqlScriptEditor - Language")]
        public string StatusLabelShortColumnText
        {
            get { return _statusLabelShortColumnText; }
            set { _statusLabelShortColumnText = value; RefreshStatus(); }
        }

        [Category("SqlScriptEditor - Language")]
        public string StatusLabelShortPositionText
        {
            get { return _statusLabelShortPositionText; }
            set { _statusLabelShortPositionText = value; RefreshStatus(); }
        }

        [Category("SqlScriptEditor - Language")]
        public string StatusLabelShortMillisecondsText
        {
            get { return _statusLabelShortMillisecondsText; }
            set { _statusLabelShortMillisecondsText = value; RefreshStatus(); }
        }

        [Category("SqlScriptEditor - Language")]
        public string StatusLabelSpeedText
        {
            get { return _statusLabelSpeedText; }
            set { _statusLabelSpeedText = value; RefreshStatus(); }
        }

        #endregion
        #region Public methods

        /// <summary>
        /// Asks the owner (GetQueryClick) for the script of the query type and shows it; false when
        /// nobody gave one.
        /// </summary>
        public async Task<bool> GetQuery(QueryTypes queryType, bool exists)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null.
            Func<object, SqlScriptEditorQueryTypeEventArgs, Task<bool>> handler = GetQueryClick;
            if (handler == null)
            {
                return false;
            }

            // The token source lives only until the handler's task completes and is then disposed,
            // so a handler must not keep it.
            using (CancellationTokenSource cancellationTokenSource = new CancellationTokenSource())
            {
                SqlScriptEditorQueryTypeEventArgs e = new SqlScriptEditorQueryTypeEventArgs(queryType, exists, cancellationTokenSource);
                // A false result or a null Query leaves the current script unchanged.
                if (!await handler(this, e) || e.Query == null)
                {
                    return false;
                }

                // Going through Script colours the new text.
                Script = e.Query;
                tsslInfo.Text = e.StatusInfo;
                return true;
            }
        }

        /// <summary>
        /// Executes (parse false) or parses the script: through ExecuteClick, or batch by batch on
        /// Connection. Cancel stops it.
        /// </summary>
        public async Task Execute(bool parse)
        {
            // A fresh source for each run; Cancel acts on this one until the finally block clears
            // it.
            _cancellationTokenSource = new CancellationTokenSource();
            // The args take the script text as it is now; UIExecuting then makes the box read-only
            // for the run.
            SqlScriptEditorExecuteEventArgs e = new SqlScriptEditorExecuteEventArgs(Script, parse, _cancellationTokenSource);
            Stopwatch stopwatch = Stopwatch.StartNew();
            // Disables execute, parse, open and query type, so the toolbar cannot start a second
            // run while this one is going.
            UIExecuting(true);

            try
            {
                Func<object, SqlScriptEditorExecuteEventArgs, Task<bool>> handler = ExecuteClick;
                // A handler that returns false falls back to the editor running the batches
                // itself.
                if (handler == null || !await handler(this, e))
                {
                    int batches = await ExecuteBatches(e);
                    // For example, 4 batches in 0.5 s give 8/s. The 0.001 floor avoids dividing by
                    // zero: 3 batches in no measurable time give 3000/s.
                    _speed = batches / Math.Max(stopwatch.Elapsed.TotalSeconds, 0.001);
                }

                // Reached only when the run succeeds; after an exception or a cancel the previous
                // info text stays.
                tsslInfo.Text = e.StatusInfo;
            }
            finally
            {
                // Time is recorded even for failed or cancelled runs.
                stopwatch.Stop();
                _milliseconds = stopwatch.ElapsedMilliseconds;
                // Disposing and clearing the source makes any later Cancel a no-op.
                _cancellationTokenSource.Dispose();
                _cancellationTokenSource = null;
                // Re-enables the toolbar and editing, then shows the new time and speed.
                UIExecuting(false);
                RefreshStatus();
            }
        }

        /// <summary>
        /// Stops the running execution.
        /// </summary>
        public void Cancel()
        {
            // Does nothing when no run is active or a cancel was already asked for.
            if (_cancellationTokenSource != null && !_cancellationTokenSource.IsCancellationRequested)
            {
                _cancellationTokenSource.Cancel();
            }
        }

        /// <summary>
        /// Colours the keywords, strings and comments of the script.
        /// </summary>
        public void ColorizeSyntax()
        {
            // Saved because each Select below moves the user's selection.
            int selectionStart = rtbScript.SelectionStart;
            int selectionLength = rtbScript.SelectionLength;
            // Paired with ResumeDrawing in the finally block, so an exception from the range
            // search cannot leave drawing suspended.
            this.SuspendDrawing();

            try
            {
                // Each range is selected by its Index and Length and given its colour. Text not
                // covered by any range keeps the colour it already had.
                foreach (SQLCommandParser.Range range in SqlBuilderRanges.GetAllRanges(rtbScript.Text, false))
                {
                    rtbScript.Select(range.Index, range.Length);
                    rtbScript.SelectionColor = ColorDefinitions.GetColor(range.Color);
                }
            }
            finally
            {
                // Puts back the caret and selection that were saved before colouring.
                rtbScript.Select(selectionStart, selectionLength);
                this.ResumeDrawing();
            }
        }

        /// <summary>
        /// Puts "--" before each selected line (comment true) or takes it away.
        /// </summary>
        public void CommentSelectedLines(bool comment)
        {
            // Commenting adds "--" at column 0, before any indent, and does so even if the line is
            // already commented. Uncommenting removes the first "--" after the leading whitespace.
            ChangeSelectedLines(line => comment ? "--" + line : RemovePrefix(line, "--"));
        }

        /// <summary>
        /// Indents each selected line by one tab (increase true) or takes one indent away.
        /// </summary>
        public void IndentSelectedLines(bool increase)
        {
            // Decreasing removes one leading tab if there is one, else up to four leading spaces.
            // For example, six spaces lose four, two spaces lose two, and an unindented line stays
            // unchanged because Substring(0) is taken.
            ChangeSelectedLines(line => increase ? "\t" + line : (line.StartsWith("\t") ? line.Substring(1) : line.Substring(Math.Min(4, line.Length - line.TrimStart(' ').Length))));
        }

        #endregion
        #region Private methods

        private async Task<int> ExecuteBatches(SqlScriptEditorExecuteEventArgs e)
        {
            // The connect text becomes the error message, and Btn_Click shows it to the user.
            if (Connection == null)
            {
                throw new InvalidOperationException(ToolStripButtonConnectToolTipText);
            }

            // The batches come from the event args; the returned count is what the speed is
            // computed from.
            List<string> batches = e.GetBatches(true, e.Parse);
            CancellationToken token = e.CancellationToken.Token;

            // PARSEONLY makes SQL Server check syntax without running anything. It is a session
            // setting on the connection, so the finally block below must turn it off again.
            if (e.Parse)
            {
                await ExecuteBatch("SET PARSEONLY ON", token);
            }

            try
            {
                foreach (string batch in batches)
                {
                    await ExecuteBatch(batch, token);
                }
            }
            finally
            {
                if (e.Parse)
                {
                    // Uses CancellationToken.None so the reset still runs after a cancel; without
                    // it the connection would stay in parse-only mode for later runs.
                    await ExecuteBatch("SET PARSEONLY OFF", CancellationToken.None);
                }
            }

            // Reached only when every batch finished; a failure or cancel propagates the exception
            // instead.
            return batches.Count;
        }

        private async Task ExecuteBatch(string batch, CancellationToken token)
        {
            using (SqlCommand command = Connection.CreateCommand())
            {
                command.CommandText = batch;
                // A timeout of 0 means no limit, so only the token can stop a long batch.
                command.CommandTimeout = 0;
                // Any rows the batch returns are discarded; only success or an exception matters.
                await command.ExecuteNonQueryAsync(token);
            }
        }

        private static string RemovePrefix(string line, string prefix)
        {
            // TrimStart removes all leading whitespace. For example, "\t--a" trims to "--a", and
            // the result is "\t" followed by "a". A line without the prefix comes back unchanged.
            string trimmed = line.TrimStart();
            return trimmed.StartsWith(prefix) ? line.Substring(0, line.Length - trimmed.Length) + trimmed.Substring(prefix.Length) : line;
        }

        private void ChangeSelectedLines(Func<string, string> change)
        {
            int first = rtbScript.GetLineFromCharIndex(rtbScript.SelectionStart);
            int last = rtbScript.GetLineFromCharIndex(rtbScript.SelectionStart + Math.Max(0, rtbScript.SelectionLength - 1));
            string[] lines = rtbScript.Lines;

            // Empty text has no lines to change.
            if (lines.Length == 0)
            {
                return;
            }

            // The bound on lines.Length keeps the loop within the array.
            for (int i = first; i <= last && i < lines.Length; i++)
            {
                lines[i] = change(lines[i]);
            }

            // Replacing the whole text clears the colours, so the text is coloured again right
            // after.
            rtbScript.Text = string.Join("\n", lines);
            ColorizeSyntax();
            // Selects the changed lines from the start of the first to the end of the last,
            // leaving out the final newline; if the last line is the end of the text, the
            // selection runs to TextLength.
            int start = rtbScript.GetFirstCharIndexFromLine(first);
            int end = last + 1 < lines.Length ? rtbScript.GetFirstCharIndexFromLine(last + 1) - 1 : rtbScript.TextLength;
            rtbScript.Select(start, Math.Max(0, end - start));
        }

        private void UIExecuting(bool executing)
        {
            // Open and query type are locked as well, because both would replace the script during
            // a run.
            tsbExecute.Enabled = tsbParse.Enabled = tsbOpenFile.Enabled = tscbQueryType.Enabled = !executing;
            tsbCancelQuery.Enabled = executing;
            // Read-only stops typing during a run; the script sent to the run was already copied
            // into the event args.
            rtbScript.ReadOnly = executing;
        }

        private void RefreshStatus()
        {
            // The column is the caret's offset from the first character of its line. All three
            // values are shown 1-based. For example, caret 12 on a line that starts at 10 shows
            // column 3 and position 13.
            int position = rtbScript.SelectionStart;
            int line = rtbScript.GetLineFromCharIndex(position);
            int column = position - rtbScript.GetFirstCharIndexFromLine(line);

            tsslChars.Text = string.Format(CultureInfo.CurrentCulture, "{0} {1}", StatusLabelShortCharsText, rtbScript.TextLength);
            tsslLine.Text = string.Format(CultureInfo.CurrentCulture, "{0} {1}", StatusLabelShortLineText, line + 1);
            tsslColumn.Text = string.Format(CultureInfo.CurrentCulture, "{0} {1}", StatusLabelShortColumnText, column + 1);
            tsslPosition.Text = string.Format(CultureInfo.CurrentCulture, "{0} {1}", StatusLabelShortPositionText, position + 1);
            // Here the number comes before the label, unlike the other counters.
            tsslMilliseconds.Text = string.Format(CultureInfo.CurrentCulture, "{0} {1}", _milliseconds, StatusLabelShortMillisecondsText);
            // The "0.#" format shows at most one decimal, so 8.25 is shown as 8.3 and 8 as 8.
            tsslSpeed.Text = string.Format(CultureInfo.CurrentCulture, "{0} {1:0.#}/s", StatusLabelSpeedText, _speed);
        }

        private void OpenFile()
        {
            // The filter lists pairs of display text and pattern: first *.sql, then all files.
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "SQL (*.sql)|*.sql|*.*|*.*" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // ReadAllText picks the encoding from a byte order mark and otherwise reads
                    // UTF-8; the Script setter then colours the text.
                    Script = File.ReadAllText(dialog.FileName);
                    // The name is stored only after the read succeeds, so a failed read keeps the
                    // previous file.
                    _fileName = dialog.FileName;
                }
            }
        }

        private void SaveFile(bool saveAs)
        {
            // A dialog is shown for Save As or when no file is known yet. Cancelling it writes
            // nothing and keeps the old name.
            if (saveAs || string.IsNullOrEmpty(_fileName))
            {
                using (SaveFileDialog dialog = new SaveFileDialog { Filter = "SQL (*.sql)|*.sql|*.*|*.*", FileName = _fileName })
                {
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    _fileName = dialog.FileName;
                }
            }

            // Overwrites the file with the raw script text, written as UTF-8 without a byte order
            // mark.
            File.WriteAllText(_fileName, rtbScript.Text);
        }

        /// <summary>
        /// Opens a connection through the SqlConnectionDialog, in a dialog window.
        /// </summary>
        private void ConnectByDialog()
        {
            using (Form form = new Form { FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            using (SqlConnectionDialog dialog = new SqlConnectionDialog { Dock = DockStyle.Fill, Scheme = Scheme })
            {
                form.Text = ToolStripButtonConnectToolTipText;
                // The form is sized from the dialog's size before docking stretches the dialog to
                // fill it.
                form.ClientSize = dialog.Size;
                form.Controls.Add(dialog);
                dialog.ButtonClick += (sender, e) =>
                {
                    // Setting DialogResult on a modal form closes it, which ends the ShowDialog
                    // call below.
                    if (e.Button == Buttons.Cancel)
                    {
                        form.DialogResult = DialogResult.Cancel;
                    }
                };
                dialog.Connected += (sender, e) =>
                {
                    // Assigning through the setter first disposes any connection the editor owned
                    // before. Only then is ownership claimed, because the setter resets the flag
                    // to false.
                    Connection = (SqlConnection)e.Connection;
                    _ownConnection = true;
                    e.Handled = true;
                    form.DialogResult = DialogResult.OK;
                };
                // Blocks until the cancel button or a successful connection sets DialogResult.
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// The method is async void, so every exception has to be caught here. Cancellation is
        /// silent, and any other error is shown to the user.
        /// </summary>
        private async void Btn_Click(object sender, EventArgs e)
        {
            try
            {
                // Dispatches on which button raised the click; each branch calls one of the public
                // or private methods.
                if (sender == tsbConnect) ConnectByDialog();
                else if (sender == tsbDisconnect) Connection = null;
                else if (sender == tsbOpenFile) OpenFile();
                else if (sender == tsbSave) SaveFile(false);
                else if (sender == tsbSaveAs) SaveFile(true);
                else if (sender == tsbExecute) await Execute(false);
                else if (sender == tsbParse) await Execute(true);
                else if (sender == tsbCancelQuery) Cancel();
                else if (sender == tsbComment) CommentSelectedLines(true);
                else if (sender == tsbUncomment) CommentSelectedLines(false);
                else if (sender == tsbIncreaseIndent) IndentSelectedLines(true);
                else if (sender == tsbDecreaseIndent) IndentSelectedLines(false);
                else if (sender == tsbColorizeSyntax) ColorizeSyntax();
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                MessageService.ShowError(this, ex.Message);
            }
        }

        private async void tscbQueryType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Focus means the user changed the selection; changes made from code do not ask
                // for a script.
                if (tscbQueryType.Focused)
                {
                    // The result is ignored: when no script comes back, the current text stays.
                    await GetQuery(QueryType, IncludeExists);
                }
            }
            catch (Exception ex)
            {
                MessageService.ShowError(this, ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The setter disposes a connection the editor opened itself, while one given by
                // the owner is left open.
                Connection = null;
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
