/*
 * Prints a text file or stream through the PrintDocument page cycle. Print(filePath, …) checks its
 * arguments and opens a reader. Print(stream, …) shows the print dialog on a copy of the settings,
 * stores the reader in _streamToPrint and calls PrintDocument.Print. That call raises OnPrintPage
 * once per page. Each page reads lines and hands them to PrintLine, which splits a line that
 * crosses the bottom margin and carries the rest in _excessText to the next page. The reader is
 * closed in a finally, and errors are shown through MessageService rather than thrown.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GarteRen.WF.Controls.Globalization;
using GarteRen.WF.Controls.Windows.Forms;
using GarteRen.WF.Windows.Forms;
using GarteRen.WF.Globalization;

namespace GarteRen.WF.Controls.Drawing.Printing
{
    [System.ComponentModel.DesignTimeVisible(false)]
    internal class PrintFileEx : PrintDocument
    {
        private PrintDialog _printDialog;
        private IWin32Window _owner;
        /// <summary>
        /// Shared between Print and OnPrintPage. It is set only for the duration of one print job
        /// and reset to null afterwards.
        /// </summary>
        private StreamReader _streamToPrint;
        /// <summary>
        /// Text that did not fit on the previous page. It is prepended to the next text printed and
        /// must be empty once the job ends.
        /// </summary>
        private string _excessText = "";

        public PrintFileEx(PrintDialog printDialog, IWin32Window owner)
        {
            _printDialog = printDialog;
            _owner = owner;

            // Starts this document with the dialog's default margins and paper size. The values
            // are cloned so that later edits do not write back into the dialog's settings.
            this.SetPageSettings((PageSettings)printDialog.PrinterSettings.DefaultPageSettings.Clone());
        }

        private void SetPageSettings(PageSettings settings)
        {
            this.PrinterSettings.DefaultPageSettings.Margins = (Margins)settings.Margins.Clone();
            this.PrinterSettings.DefaultPageSettings.PaperSize = settings.PaperSize;
        }

        private DialogResult ShowPrintDialog()
        {
            // The dialog edits a clone. Only on OK is the result cloned back, so Cancel leaves
            // this document's settings untouched.
            _printDialog.PrinterSettings = (PrinterSettings)this.PrinterSettings.Clone();

            DialogResult result = _printDialog.ShowDialog(_owner);

            if (result == DialogResult.OK)
            {
                this.PrinterSettings = (PrinterSettings)_printDialog.PrinterSettings.Clone(); 
            }

            return result;
        }

        private void PrintDoc()
        {
            // PrinterSettings.IsValid is false when PrinterName does not name an installed
            // printer. In that case the user sees a message and nothing is printed.
            if (!this.PrinterSettings.IsValid)
            {
                MessageService.Show(_owner, string.Format(ResourcesLanguage.GetString(ResourcesLanguage.InvalidPrinter), this.PrinterSettings.PrinterName), ResourcesLanguage.GetString(ResourcesLanguage.PrinterError), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);               
                return;
            }

            this.Print();
        }

        /// <summary>
        /// Draws one line at yPos, wrapped to the margin width. If the line would cross the bottom
        /// margin, it draws only a prefix ending at a break character, stores the remainder in
        /// _excessText and sets exit to true. Otherwise it draws the whole line, advances yPos and
        /// sets exit to false.
        /// </summary>
        private void PrintLine(PrintPageEventArgs e, ref float yPos, ref string line, ref bool exit)
        {
            if (line == "")
            {
                // An empty line is measured as a newline so that blank lines still take up one
                // line height.
                line = Environment.NewLine;
            }

            line = _excessText + line;

            SizeF sLine = e.Graphics.MeasureString(line, this.PrintFont,
                                                   e.MarginBounds.Width);
            if (yPos + sLine.Height > e.MarginBounds.Bottom)
            {
                int i = 0;
                bool stopAddBack = true;
                // Removes characters from the end one at a time until the prefix fits and the
                // first removed character is a break character. stopAddBack starts as true to
                // force at least one pass. The loop also stops once the prefix becomes empty.
                while (yPos + sLine.Height > e.MarginBounds.Bottom || stopAddBack)
                {
                    i++;
                    sLine = e.Graphics.MeasureString(line.Substring(0, line.Length - i), this.PrintFont, e.MarginBounds.Width);
                    if (yPos + sLine.Height < e.MarginBounds.Bottom && line.Substring(line.Length - i, 1).IndexOfAny(new char[] { ' ', '.', ',', '!', '?', '>', '/', '\\', '=', '*', ':', ';', '`', '~', '-', '|', ')', '}', ']', '\'', '"' }) > -1)
                    {
                        stopAddBack = false;
                    }
                    if (line.Substring(0, line.Length - i) == "")
                    {
                        break;
                    }
                }

                // The drawn prefix keeps the break character, and the remainder starts after it.
                // For "Hello world", with i = 6 landing on the space, "Hello " is drawn and
                // "world" is carried over.
                _excessText = line.Substring(line.Length - i + 1);
                // A remainder that is only a newline, left over from a blank line, is dropped so
                // it does not start the next page.
                if (_excessText == Environment.NewLine)
                {
                    _excessText = "";
                }

                RectangleF rPage = new RectangleF(new PointF(e.MarginBounds.Left, yPos), sLine);
                e.Graphics.DrawString(line.Substring(0, line.Length - i + 1), this.PrintFont, Brushes.Black, rPage, new StringFormat(StringFormatFlags.NoClip));
                // yPos is not advanced here; exit tells OnPrintPage that this page is full.
                exit = true;
            }
            else
            {
                _excessText = "";
                RectangleF rPage = new RectangleF(new PointF(e.MarginBounds.Left, yPos), sLine);
                e.Graphics.DrawString(line, this.PrintFont, Brushes.Black, rPage, new StringFormat(StringFormatFlags.NoClip));

                yPos += sLine.Height;
                exit = false;
            }


        }

        /// <summary>
        /// Every failure, including the argument checks below, is reported through
        /// MessageService.ShowError and not rethrown. The reader uses the system default encoding
        /// unless a byte order mark says otherwise.
        /// </summary>
        public void Print(string filePath, Font printFont)
        {
            try
            {
                if (filePath == null)
                {
                    throw new NullReferenceException();
                }

                if (filePath == "")
                {
                    throw new ArgumentEmptyException("filePath");
                }

                if (!File.Exists(filePath))
                {
                    throw new FileNotFoundException();
                }

                if (printFont == null)
                {
                    throw new NullReferenceException();
                }

                using (StreamReader stream = new StreamReader(filePath, System.Text.Encoding.Default, true))
                {
                    Print(stream, printFont);
                }                
            }
            catch (Exception ex)
            {                
                MessageService.ShowError(ex, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// If the dialog is cancelled, the method returns before storing the stream. The finally
        /// then finds _streamToPrint null, so the passed reader is left for the caller to close.
        /// </summary>
        public void Print(StreamReader stream, Font printFont)
        {            
            try
            {
                if (stream == null)
                {
                    throw new NullReferenceException();
                }

                if (printFont == null)
                {
                    throw new NullReferenceException();
                }                

                DialogResult result = ShowPrintDialog();

                if (result != DialogResult.OK)
                {
                    return;
                }
                
                if (_streamToPrint != null)
                {
                    _streamToPrint.Close();
                    _streamToPrint = null;
                }
                _streamToPrint = stream;

                // Set before printing starts because PrintLine measures and draws with it on every
                // page.
                this.PrintFont = printFont;

                // PrintDocument.Print runs the whole page cycle before returning, which is why the
                // finally can close the reader right after it.
                this.PrintDoc();
            }
            catch (Exception ex)
            {                
                MessageService.ShowError(ex, MethodBase.GetCurrentMethod());
            }
            finally
            {
                if (_streamToPrint != null)
                {
                    _streamToPrint.Close();
                    _streamToPrint = null;
                }
            }
        }

        private Font PrintFont
        {
            get;
            set;
        }

        /// <summary>
        /// Every page gets its own clone of the default page settings, so the settings chosen in
        /// the dialog apply to all pages.
        /// </summary>
        protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
        {            
            e.PageSettings = (PageSettings)this.PrinterSettings.DefaultPageSettings.Clone();
        }

        /// <summary>
        /// Reads lines until the page is full, the stream ends, or PrintLine splits a line. After
        /// the stream ends, any carried text keeps printing on the same page. Resetting line to
        /// null after each pass means that line is still non-null only when text is still waiting.
        /// For example, if the last line is split, this page sets HasMorePages, and on the next
        /// page ReadLine returns null and the second loop prints the remainder.
        /// </summary>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            string line = null;
            bool exit = false;
            float yPos = e.MarginBounds.Top;
            
            for (; yPos < e.MarginBounds.Bottom && (line = _streamToPrint.ReadLine()) != null; )
            {                
                this.PrintLine(e, ref yPos, ref line, ref exit);
                if (exit)
                {
                    break;
                }
            }

            if (line == null && _excessText != "")
            {
                for (; yPos < e.MarginBounds.Bottom && _excessText != ""; )
                {                    
                    this.PrintLine(e, ref yPos, ref line, ref exit);
                    if (exit)
                    {
                        break;
                    }
                    line = null;
                }
            }

            if (line != null)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }
    }
}
