/*
 * Checks two helpers of the Windows Forms library. The configuration manager keeps values per
 * file, section and key on disk, so a new instance reads them back. The state saver records one
 * property across a control tree, sets it on all controls but the given exceptions, and then puts
 * the recorded values back. The first test writes into the user's real application config file, so
 * it works under a section of its own and removes it in a finally block.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using GarteRen.WF.Configuration;
using GarteRen.WF.Windows.Forms;
using Xunit;
using Configuration = GarteRen.WF.Configuration.ManagerDynamicConfiguration;

namespace GarteRen.Tests.Controls
{
    [Collection("Controls")]
    public class ProgramHelpersTests
    {
        [Fact]
        public void ManagerDynamicConfiguration_Keeps_Window_State_Size_And_Place_For_The_Next_Run()
        {
            // A GUID in "N" form keeps this section apart from any other run's data in the same
            // file.
            string section = "Tests." + Guid.NewGuid().ToString("N");
            try
            {
                Configuration.Instance().Set(Configuration.ConfigurationFiles.Application, section, "WindowState", FormWindowState.Maximized);
                Configuration.Instance().Set(Configuration.ConfigurationFiles.Application, section, "Size", new Size(800, 600));
                Configuration.Instance().Set(Configuration.ConfigurationFiles.Application, section, "Location", new Point(10, 20));
                // Setting Size again replaces the first value, so 640×480 is what must come back.
                Configuration.Instance().Set(Configuration.ConfigurationFiles.Application, section, "Size", new Size(640, 480));

                // A new instance reads what the file keeps, as the next run of the program does.
                Configuration nextRun = (Configuration)Activator.CreateInstance(typeof(Configuration), true);
                object windowState, size, location, missing;
                Assert.True(nextRun.Get(Configuration.ConfigurationFiles.Application, section, "WindowState", out windowState));
                Assert.True(nextRun.Get(Configuration.ConfigurationFiles.Application, section, "Size", out size));
                Assert.True(nextRun.Get(Configuration.ConfigurationFiles.Application, section, "Location", out location));
                // A key that was never set answers false.
                Assert.False(nextRun.Get(Configuration.ConfigurationFiles.Application, section, "Other", out missing));
                Assert.Equal(FormWindowState.Maximized, windowState);
                Assert.Equal(new Size(640, 480), size);
                Assert.Equal(new Point(10, 20), location);
            }
            finally
            {
                // Takes the test's section out of the file again.
                string file = Path.Combine(Application.LocalUserAppDataPath, Configuration.ConfigurationFiles.Application + ".config");
                // Every section element named after the test's section is removed and the file
                // saved; the other sections stay as they were.
                XDocument document = XDocument.Load(file);
                document.Root.Elements("section").Where(item => (string)item.Attribute("name") == section).Remove();
                document.Save(file);
            }
        }

        [Fact]
        public void SaverStateProperties_Sets_A_Property_Of_A_Tree_But_The_Exceptions_And_Restores_It()
        {
            using (Panel panel = new Panel())
            {
                TextBox name = new TextBox();
                Button cancel = new Button();
                Panel inner = new Panel();
                TextBox disabled = new TextBox { Enabled = false };
                inner.Controls.Add(disabled);
                panel.Controls.AddRange(new Control[] { name, cancel, inner });

                // Leaving the using block disposes the saver.
                using (SaverStateProperties saver = new SaverStateProperties())
                {
                    // Records the Enabled values that Restore later puts back.
                    saver.SaveState(panel.Controls, PropertiesNames.Enabled);
                    // Cancel is in the exceptions, so it stays enabled while name is disabled.
                    saver.SetValue(panel.Controls, new Control[] { cancel }, PropertiesNames.Enabled, false);
                    Assert.False(name.Enabled);
                    Assert.True(cancel.Enabled);

                    // The inner text box was disabled before and stays so.
                    saver.Restore(PropertiesNames.Enabled);
                    // Restore puts the recorded values back, so name is enabled again.
                    Assert.True(name.Enabled);
                    Assert.True(inner.Enabled);
                    Assert.False(disabled.Enabled);
                }
            }
        }
    }
}
