/*
 * Exercises the colour schemes and languages of the controls. Setting Scheme on a Downloader
 * recolours the control, its inner panels, its border and any tool strip it holds, and SetLanguage
 * swaps the texts from resources. VisualStyle maps each scheme to colours and renderers and back
 * again. A LineDouble's border is checked pixel by pixel after drawing.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GarteRen.WF.Controls;
using GarteRen.WF.Controls.Drawing;
using Xunit;

namespace GarteRen.Tests.Controls
{
    [Collection("Controls")]
    public class SchemeLanguageTests
    {
        /// <summary>
        /// The expected back colours of the Blue and Olive schemes; the recolouring test and the
        /// VisualStyle test both use them.
        /// </summary>
        private static readonly Color BLUE = Color.FromArgb(190, 220, 255);
        private static readonly Color OLIVE = Color.FromArgb(232, 232, 200);

        [Fact]
        public void Scheme_Recolours_The_Control_Its_Panels_And_Tool_Strips()
        {
            using (Form form = new Form())
            {
                Downloader downloader = new Downloader();
                ToolStrip toolStrip = new ToolStrip();
                downloader.Controls.Add(toolStrip);
                form.Controls.Add(downloader);
                // Index 0 is the downloader's own first child, because the tool strip added above
                // went to the end of the collection; buttons is the last child of that table.
                Control table = downloader.Controls[0];
                Control buttons = table.Controls[table.Controls.Count - 1];

                downloader.Scheme = Schemes.Blue;
                Assert.Equal(new[] { BLUE, BLUE, BLUE }, new[] { downloader.BackColor, table.BackColor, buttons.BackColor });
                // The check uses Same because GetRenderer gives one renderer object per scheme,
                // and the strip must hold exactly that one.
                Assert.Same(VisualStyle.GetRenderer(Schemes.Blue), toolStrip.Renderer);
                Assert.Equal(Schemes.Blue, downloader.Border.Scheme);

                // A second scheme replaces every colour, and nothing is left over from Blue.
                downloader.Scheme = Schemes.Olive;
                Assert.Equal(new[] { OLIVE, OLIVE, OLIVE }, new[] { downloader.BackColor, table.BackColor, buttons.BackColor });
                Assert.Same(VisualStyle.GetRenderer(Schemes.Olive), toolStrip.Renderer);
            }
        }

        [Fact]
        public void SetLanguage_Retexts_From_The_Resources_And_Falls_Back_As_Told()
        {
            using (Form form = new Form())
            {
                Downloader downloader = new Downloader();
                form.Controls.Add(downloader);

                // SetLanguage answers true when it finds texts for the culture.
                Assert.True(downloader.SetLanguage("en-GB"));
                Assert.Equal(new[] { "Download", "Name:", "Downloaded" },
                    new[] { downloader.ButtonDownloadText, downloader.LabelNameText, downloader.LabelDownloadedText });

                Assert.True(downloader.SetLanguage("pl-PL"));
                // Lang follows the culture that was set.
                Assert.Equal(Languages.PL, downloader.Lang);
                Assert.Equal(new[] { "Pobierz", "Nazwa:", "Pobrano" },
                    new[] { downloader.ButtonDownloadText, downloader.LabelNameText, downloader.LabelDownloadedText });

                // An unknown language changes nothing, unless a default language is given.
                Assert.False(downloader.SetLanguage("xx-XX"));
                Assert.Equal("Pobierz", downloader.ButtonDownloadText);
                // The second argument is the language used when the culture is unknown.
                Assert.True(downloader.SetLanguage("xx-XX", Languages.EN));
                Assert.Equal(Languages.EN, downloader.Lang);
                Assert.Equal("Download", downloader.ButtonDownloadText);
            }
        }

        [Fact]
        public void VisualStyle_Answers_Per_Scheme()
        {
            Assert.Equal(BLUE, VisualStyle.GetPanelColor(Schemes.Blue, Color.Red));
            // For Undefined, the panel colour is the default passed in.
            Assert.Equal(Color.Red, VisualStyle.GetPanelColor(Schemes.Undefined, Color.Red));
            // Unlike the panel colour, GetFormColor gives light grey for Undefined even when the
            // default is Empty.
            Assert.Equal(Color.FromArgb(240, 240, 240), VisualStyle.GetFormColor(Schemes.Undefined, Color.Empty));
            Assert.Equal(OLIVE, VisualStyle.GetFormColor(Schemes.Olive, Color.Empty));
            Assert.Equal(Color.OliveDrab, VisualStyle.GetSplitterColor(Schemes.Olive, Color.Empty));
            Assert.Equal(Color.Gray, VisualStyle.GetSplitterColor(Schemes.Silver, Color.Empty));
            Assert.Equal(Color.FromArgb(126, 180, 234), VisualStyle.GetBorderColor(Schemes.Blue, Color.Empty));
            Assert.Equal(Color.FromArgb(222, 216, 203), VisualStyle.GetTextBoxColor(Schemes.Gold, Color.Empty));

            using (ToolStrip toolStrip = new ToolStrip())
            using (StatusStrip statusStrip = new StatusStrip())
            {
                VisualStyle.SetRenderer(toolStrip, Schemes.Gold);
                VisualStyle.SetRenderer(statusStrip, Schemes.Blue);
                // The scheme is read back from the renderer for a status strip as well; a renderer
                // that VisualStyle did not make gives Undefined.
                Assert.Equal(Schemes.Gold, VisualStyle.GetSchemaFromToolStripRenderer(toolStrip.Renderer));
                Assert.Equal(Schemes.Blue, VisualStyle.GetSchemaFromToolStripRenderer(statusStrip.Renderer));
                Assert.Equal(Schemes.Undefined, VisualStyle.GetSchemaFromToolStripRenderer(new ToolStripSystemRenderer()));
            }
        }

        [Fact]
        public void Border_Paints_Its_Sides_In_The_Scheme_Colour()
        {
            using (Form form = new Form())
            using (Bitmap bitmap = new Bitmap(40, 40))
            {
                LineDouble line = new LineDouble { Size = new Size(40, 40) };
                line.Border.Visible = true;
                // Only the left and top sides are drawn.
                line.Border.Sides = BorderSides.Left | BorderSides.Top;
                form.Controls.Add(line);

                DemoWarning.Run(() =>
                {
                    form.Show();
                    // The scheme is set after Show, and DoEvents lets the control handle the
                    // change before DrawToBitmap captures it.
                    line.Scheme = Schemes.Blue;
                    Application.DoEvents();
                    line.DrawToBitmap(bitmap, new Rectangle(0, 0, 40, 40));
                });

                Color border = VisualStyle.GetBorderColor(Schemes.Blue, Color.Empty);
                // Pixels on the left and top edges carry the border colour; the right and bottom
                // edges of the 40-pixel control, at index 39, do not.
                Assert.Equal(border.ToArgb(), bitmap.GetPixel(0, 5).ToArgb());
                Assert.Equal(border.ToArgb(), bitmap.GetPixel(20, 0).ToArgb());
                Assert.NotEqual(border.ToArgb(), bitmap.GetPixel(39, 5).ToArgb());
                Assert.NotEqual(border.ToArgb(), bitmap.GetPixel(20, 39).ToArgb());

                // A repaint of the middle only, as when a window uncovers that part, still runs along the edges.
                using (Graphics g = Graphics.FromImage(bitmap))
                using (PaintEventArgs e = new PaintEventArgs(g, new Rectangle(10, 10, 20, 20)))
                {
                    g.Clear(Color.White);
                    // OnPaint is protected, so it is called by reflection, and Invoke dispatches
                    // to LineDouble's override. The event's clip rectangle covers only the middle,
                    // while the Graphics itself has no clip.
                    DemoWarning.Run(() => typeof(Control).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(line, new object[] { e }));
                }
                // x = 0 lies outside the clip rectangle yet gets the border colour; (10, 15) lies
                // inside it but off the edges, so it does not.
                Assert.Equal(border.ToArgb(), bitmap.GetPixel(0, 5).ToArgb());
                Assert.NotEqual(border.ToArgb(), bitmap.GetPixel(10, 15).ToArgb());
            }
        }
    }
}
