/*
 * Example of the library GarteRen.WF: parses and compares SQL Server versions, sums and pivots a
 * DataTable, reads typed values from a row, lists the installed .NET Frameworks and finds this
 * host's IPv4 address, printing each result; then shows the About control of GarteRen.WF.Controls
 * in a form, in the blue scheme with English texts, until its OK button is clicked.
 */
using System;
using System.Data;
using System.Net;
using System.Windows.Forms;
using GarteRen.WF.Configuration;
using GarteRen.WF.Controls;
using GarteRen.WF.Data;
using GarteRen.WF.Data.SqlClient;
using GarteRen.WF.Net;

namespace GarteRen.WF.Example
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            // SQL Server versions, compared component by component.
            var v2008 = new ServerVersion("10.50.1600.1");
            var v2019 = new ServerVersion("15.0.2000.5");
            Console.WriteLine("ServerVersion: {0} < {1}: {2}", v2008, v2019, v2008 < v2019);

            // A DataTable: the sum of a column, a typed read and the pivot.
            var sales = new DataTable("Sales");
            DataColumn quarter = sales.Columns.Add("Quarter", typeof(string));
            sales.Columns.Add("North", typeof(decimal));
            sales.Columns.Add("South", typeof(decimal));
            sales.Rows.Add("Q1", 10.5m, 7m);
            sales.Rows.Add("Q2", 12m, DBNull.Value);
            decimal north;
            sales.Sum("North", out north);
            Console.WriteLine("DataTableEx: sum of North = {0}", north);
            Console.WriteLine("DataRowEx: South of Q2 = {0}", sales.Rows[1].GetValue<decimal?>("South")?.ToString() ?? "null");
            DataTable pivot = sales.CreatePivot(quarter, false);
            foreach (DataRow row in pivot.Rows)
                Console.WriteLine("  pivot: {0}", string.Join(" | ", row.ItemArray));

            // Installed .NET Frameworks, from the Windows registry.
            try
            {
                foreach (NetFramework nf in NetFrameworkInformator.GetInstalledFrameworks(Architecture.Both))
                    Console.WriteLine("NetFrameworkInformator: {0} {1} {2} release {3}", nf.Architecture, nf.VersionType, nf.Version, nf.Release);
            }
            catch (Exception ex)
            {
                Console.WriteLine("NetFrameworkInformator: the registry of installed frameworks cannot be read here ({0})", ex.GetType().Name);
            }

            // This host's IPv4 address.
            IPAddress ip;
            DnsEx.GetHostIP4(out ip);
            Console.WriteLine("DnsEx: host IPv4 = {0}", ip);

            // A control in a form. Without a licence the controls first warn, once, that they are
            // the demo version.
            using (var form = new Form { Text = "GarteRen.WF.Controls", Width = 520, Height = 290 })
            {
                var about = new About { Dock = DockStyle.Fill, VisibleActivationCode = false, VisibleSecurityImage = false };
                form.Controls.Add(about);
                about.Scheme = Schemes.Blue;
                about.SetLanguage("en-GB");
                about.LabelProductNameText = "GarteRen.WF.Example";
                about.ButtonClick += (sender, e) => { if (e.Button == Buttons.Close) form.Close(); };
                Application.Run(form);
            }
        }
    }
}
