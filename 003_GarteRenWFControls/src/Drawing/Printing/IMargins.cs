/*
 * Declares three print margin settings measured in inches: a minimum, a maximum and a current
 * value.
 */
using System.Drawing.Printing;

namespace GarteRen.WF.Controls.Drawing.Printing
{
    interface IMargins
    {
        Margins MarginsMinimumInch { get; set; }
        Margins MarginsMaximumInch { get; set; }
        Margins MarginsInch { get; set; }
    }
}
