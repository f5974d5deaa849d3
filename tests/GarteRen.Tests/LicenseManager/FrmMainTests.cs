/*
 * Drives the licence manager's main window on the test thread as a user would: opening it,
 * clicking menu and tool-strip items, selecting tree nodes, and answering its modal boxes through
 * Boxes. FrmMainTests works from the default settings, either with no one signed in or after
 * calling Session.SignIn directly. FrmMainSignedInTests signs in through the window's own sign-in
 * button against the service of LicenseServiceTestBase. It runs posted continuations through a
 * PumpedContext until the awaited work is done. Both classes reset the settings and force a
 * collection around each test, and they restore the thread cultures or synchronization context
 * they change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarteRen.LicenseManager;
using GarteRen.LicenseManager.Business.Controlers;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using GarteRen.LicenseManager.Global;
using GarteRen.LicenseManager.Globalization;
using GarteRen.Tests.Controls;
using GarteRen.Tests.LicenseService;
using GarteRen.WF.Controls;
using GarteRen.WF.Globalization;
using Xunit;
using License = GarteRen.LicenseManager.Business.LicenseManagerService.License;
using Resources = GarteRen.LicenseManager.Properties.Resources;
using Settings = GarteRen.LicenseManager.Properties.Settings;

namespace GarteRen.Tests.LicenseManager
{
    /// <summary>
    /// Answers the modal windows of this thread as a user does.
    /// </summary>
    internal static class Boxes
    {
        /// <summary>
        /// Runs action while a timer of this thread answers each modal window opened meanwhile (a
        /// message box or a dialog) with answer; returns what each showed: a message box's text (Mono's
        /// box keeps it in its field msgbox_text), else the window's title.
        /// </summary>
        internal static List<string> Answered(Action action, DialogResult answer = DialogResult.OK)
        {
            // A message left for this thread by a window closed earlier (a quit) would end the box at once.
            Application.DoEvents();
            // Texts are kept in the order the boxes were answered.
            var shown = new List<string>();
            // A form is answered only once: HashSet.Add returns false for a box seen on an earlier
            // tick that has not closed yet, so its text is not recorded twice.
            var answered = new HashSet<Form>();
            // A Windows Forms timer ticks through this thread's message loop, so it still fires
            // inside the modal loop of a box that action opened, here every 50 ms.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // ToArray takes a snapshot before any box is answered, because ending a modal
                    // form can change OpenForms while it is being enumerated.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.Modal && answered.Add(form)).ToArray())
                    {
                        FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        shown.Add(text != null ? (string)text.GetValue(box) : box.Text);
                        // Setting DialogResult on a modal form ends its ShowDialog with that
                        // value, which lets action continue.
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                // action runs synchronously; each modal box it opens blocks inside it until a tick
                // answers it.
                action();
            }
            // An empty list means no modal window opened while action ran.
            return shown;
        }
    }

    /// <summary>
    /// The main window as the program opens it (start-up, window and settings kept, colour scheme,
    /// language, status bar, exit, about, the tree's panels, the grids' icons and the install-licence
    /// checks), from the default settings, behind the controls' licence check like a user.
    /// </summary>
    [Collection("Controls")]
    public class FrmMainTests : IDisposable
    {
        /// <summary>
        /// Both cultures are captured at construction so that Dispose can undo what the language
        /// tests change.
        /// </summary>
        private readonly CultureInfo _culture = Thread.CurrentThread.CurrentCulture;
        private readonly CultureInfo _uiCulture = Thread.CurrentThread.CurrentUICulture;

        public FrmMainTests()
        {
            // Fonts left by earlier tests are freed before this test's windows draw.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // Each test starts from the default settings, not from whatever the previous test
            // saved.
            Settings.Default.Reset();
        }

        public void Dispose()
        {
            // The fonts of the closed windows are freed now, not by the finalizer while a later test
            // draws (libgdiplus's fonts are not safe to free beside another thread's use).
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // Session is used through static calls, so signing out keeps one test's account from
            // carrying into the next.
            Session.SignOut();
            Settings.Default.Reset();
            Thread.CurrentThread.CurrentCulture = _culture;
            Thread.CurrentThread.CurrentUICulture = _uiCulture;
        }

        /// <summary>
        /// Opens the window behind DemoWarning.Run, which answers the controls' demo warning; the
        /// warning count it returns is not needed here.
        /// </summary>
        internal static FrmMain Start()
        {
            FrmMain form = null;
            DemoWarning.Run(() => form = Open());
            return form;
        }

        private static FrmMain Open()
        {
            var form = new FrmMain();
            // Show raises Load, and DoEvents then runs the pending messages, so the controls are
            // laid out and filled before the caller inspects them.
            form.Show();
            Application.DoEvents();
            return form;
        }

        internal static T Find<T>(Form form, string name) where T : Control
        {
            // Searches all descendants; Single throws when the name matches no control or several,
            // so a renamed control makes the test fail rather than pass silently.
            return (T)form.Controls.Find(name, true).Single();
        }

        internal static ToolStripItem Item(Form form, string strip, string item)
        {
            // Nested drop-down items are searched too, so a menu item is found by its name alone,
            // whatever its depth.
            return Items(Find<ToolStrip>(form, strip).Items).Single(found => found.Name == item);
        }

        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            // Depth-first: each item comes first, followed recursively by every item of its
            // drop-down; non-menu items contribute only themselves.
            return items.Cast<ToolStripItem>().SelectMany(item => new[] { item }.Concat(item is ToolStripDropDownItem menu ? Items(menu.DropDownItems) : new ToolStripItem[0]));
        }

        private static MainControler Controler(Form form)
        {
            // The window's controller is reached through the accounts grid: the DataSource of that
            // grid's BindingSource is cast to MainControler.
            return (MainControler)((BindingSource)Find<DataGridView>(form, "dgvAccounts").DataSource).DataSource;
        }

        [Fact]
        public void Start_OpensTreePanelsMenusBoundGrids_BehindOneDemoWarning()
        {
            FrmMain form = null, second = null;
            // The demo warning of the controls shows once per process: armed again here, it shows at the first window only.
            typeof(LineDouble).Assembly.GetType("GarteRen.WF.Controls.LicenseValidator").GetField("_reported", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
            int firstWarnings = DemoWarning.Run(() => form = Open());
            int secondWarnings = DemoWarning.Run(() => second = Open());
            using (form)
            using (second)
            {
                Assert.Equal(1, firstWarnings);
                Assert.Equal(0, secondWarnings);

                TreeView tv = Find<TreeView>(form, "tv");
                Assert.Equal(new[] { "nodeLicenseManagement", "nodeOrder", "nodeAccounts", "nodeDownloads" }, tv.Nodes.Cast<TreeNode>().Select(node => node.Name));
                // With default settings the accounts panel is selected at start; each tree node
                // keeps its panel in Tag.
                Assert.Same(Find<Panel>(form, "pnlAccounts"), tv.SelectedNode.Tag);
                Assert.Equal(Resources.Menu_File, Item(form, "menuStrip", "tsmiFile").Text);
                Assert.True(Find<StatusStrip>(form, "statusStrip").Visible);
                Assert.Equal(Resources.Ready, Item(form, "statusStrip", "tsslInfo").Text);

                // The grids show the controller's lists, numbered.
                DataGridView grid = Find<DataGridView>(form, "dgvSubscriptions");
                // Adding to the controller's list is enough; no rebinding is done before the grid
                // is counted.
                Controler(form).Subscriptions.Add(new Subscription { IdSubscription = 1, Name = "A", Licenses = new BindingList<License>() });
                Controler(form).Subscriptions.Add(new Subscription { IdSubscription = 2, Name = "B", Licenses = new BindingList<License>() });
                // The placeholder new row is excluded, leaving the two added subscriptions.
                Assert.Equal(2, grid.Rows.Cast<DataGridViewRow>().Count(row => !row.IsNewRow));
                // The row headers are narrowed to 4 and the grid is drawn to a bitmap; after
                // painting, the test expects them to be wider again, with room for the row
                // numbers.
                grid.RowHeadersWidth = 4;
                using (var bitmap = new Bitmap(grid.Width, grid.Height))
                    grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
                Assert.True(grid.RowHeadersWidth > 4);
            }
        }

        /// <summary>
        /// The status bar hides from the View menu; window, last panel and status bar come back at the next start.
        /// </summary>
        [Fact]
        public void Closing_KeepsWindowPanelAndStatusBar_ForTheNextStart()
        {
            using (FrmMain form = Start())
            {
                // These location and size values are what the next start must restore.
                form.Location = new Point(30, 40);
                form.Size = new Size(800, 600);
                TreeView tv = Find<TreeView>(form, "tv");
                tv.SelectedNode = tv.Nodes["nodeOrder"];
                Item(form, "menuStrip", "tsmiStatusBar").PerformClick();
                Assert.False(Find<StatusStrip>(form, "statusStrip").Visible);
                // Close raises the form's closing events, which is when the test expects the
                // window state and the chosen panel to be saved.
                form.Close();
            }

            // Reload discards the in-memory values and reads the saved ones, so the checks below
            // see what was persisted.
            Settings.Default.Reload();
            // The last panel is stored by its resource title, here the title of the order panel.
            Assert.Equal(Resources.Explorer_Order, Settings.Default.FrmMain_LastSelectedPanel);
            using (FrmMain form = Start())
            {
                Assert.Equal(new Point(30, 40), form.Location);
                Assert.Equal(new Size(800, 600), form.Size);
                Assert.Same(Find<Panel>(form, "pnlOrder"), Find<TreeView>(form, "tv").SelectedNode.Tag);
                Assert.False(Find<StatusStrip>(form, "statusStrip").Visible);
                Assert.False(((ToolStripMenuItem)Item(form, "menuStrip", "tsmiStatusBar")).Checked);
            }
        }

        [Fact]
        public void SchemeMenu_RecoloursTheWindow()
        {
            using (FrmMain form = Start())
            {
                foreach (Schemes scheme in new[] { Schemes.Blue, Schemes.Gold })
                {
                    // Each scheme's menu item is named tsmi plus the enum name, for example
                    // tsmiBlue.
                    Item(form, "menuStrip", "tsmi" + scheme).PerformClick();

                    // The click both saves the scheme and recolours the form, the status strip's
                    // renderer and the menu checks, all checked right after it.
                    Assert.Equal(scheme, Settings.Default.Scheme);
                    Assert.Equal(VisualStyle.GetFormColor(scheme, Color.Empty), form.BackColor);
                    Assert.Equal(scheme, VisualStyle.GetSchemaFromToolStripRenderer(Find<StatusStrip>(form, "statusStrip").Renderer));
                    // Exactly one item of the appearance menu stays checked: the one just clicked.
                    Assert.Equal(new[] { "tsmi" + scheme }, ((ToolStripMenuItem)Item(form, "menuStrip", "tsmiAppearanceApplication")).DropDownItems
                        .OfType<ToolStripMenuItem>().Where(item => item.Checked).Select(item => item.Name));
                }
            }
        }

        [Fact]
        public void LanguageMenu_RetextsTheWindow()
        {
            using (FrmMain form = Start())
            {
                TreeView tv = Find<TreeView>(form, "tv");
                // A language item saves its code and retexts the menus, the tree and the title at
                // once, without reopening the window.
                Item(form, "menuStrip", "tsmiLanguageEN").PerformClick();
                Assert.Equal("en-GB", Settings.Default.LanguageCode);
                Assert.Equal("&File", Item(form, "menuStrip", "tsmiFile").Text);
                Assert.Equal("Accounts", tv.Nodes["nodeAccounts"].Text);
                // The title label follows the selected node, which is the accounts node under the
                // default settings.
                Assert.Equal("Accounts", Find<Label>(form, "lblTitle").Text);

                Item(form, "menuStrip", "tsmiLanguagePL").PerformClick();
                Assert.Equal("&Plik", Item(form, "menuStrip", "tsmiFile").Text);
                Assert.Equal("Konta", tv.Nodes["nodeAccounts"].Text);
            }
        }

        [Fact]
        public void LanguageManager_ReadsTheSetting_AndSetsTheThreadCultures()
        {
            Settings.Default.LanguageCode = "System";
            // The value System maps to the installed UI culture; codes come back lower-cased, so
            // EN-gb gives en-gb.
            Assert.Equal(CultureInfo.InstalledUICulture.Name.ToLower(), LanguageManager.GetLanguageCode());
            Settings.Default.LanguageCode = "EN-gb";
            Assert.Equal("en-gb", LanguageManager.GetLanguageCode());

            // SetResourcesLanguage returns the culture's proper name (PL-pl gives pl-PL) and sets
            // both thread cultures; Dispose puts the old ones back.
            Assert.Equal("pl-PL", LanguageManager.SetResourcesLanguage("PL-pl"));
            Assert.Equal("pl-PL", CultureInfo.CurrentCulture.Name);
            Assert.Equal("pl-PL", CultureInfo.CurrentUICulture.Name);
        }

        [Fact]
        public void SignInAndCompanyData_WarnOfEmptyFields()
        {
            using (FrmMain form = Start())
            {
                ToolStripItem signIn = Item(form, "tsSignIn", "tsbSignIn");
                // With both fields empty the account name is checked first; once the name is
                // filled, the password is checked.
                Assert.Equal(new[] { Resources.Msg_Warning_EnterAccountName }, Boxes.Answered(signIn.PerformClick));
                Item(form, "tsSignIn", "tstbAccountName").Text = "jan";
                Assert.Equal(new[] { Resources.Msg_Warning_EnterAccountPassword }, Boxes.Answered(signIn.PerformClick));

                // Signing in directly through Session skips the service and makes the company-data
                // panel reachable.
                Session.SignIn("jan", "secret", new Account { UserName = "jan", AccountType = AccountTypes.Root }, new Account[0]);
                TreeView tv = Find<TreeView>(form, "tv");
                tv.SelectedNode = tv.Nodes["nodeOrder"].Nodes["nodeCompanyData"];
                // The panel and the save button are enabled by hand so the click reaches the check
                // of the empty required fields.
                Find<Panel>(form, "pnlCompanyData").Enabled = true;
                Button save = Find<Button>(form, "btnSaveCompanyData");
                save.Enabled = true;
                Assert.Equal(new[] { Resources.Msg_Warning_FillAllRequiredFields }, Boxes.Answered(save.PerformClick));
            }
        }

        [Fact]
        public void Exit_WhileDownloading_AsksFirst()
        {
            FrmMain form = Start();
            // Writing 1 into the controller's private _downloads field makes exit see a download
            // in progress.
            typeof(MainControler).GetField("_downloads", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Controler(form), 1);

            // Answering No to the download warning leaves the window open.
            Assert.Equal(new[] { Resources.Msg_Warning_DownloadFile }, Boxes.Answered(() => Item(form, "menuStrip", "tsmiExit").PerformClick(), DialogResult.No));
            Assert.False(form.IsDisposed);

            // Yes lets the exit go on; no using block is needed, because the exit itself disposes
            // the form.
            Assert.Single(Boxes.Answered(() => Item(form, "menuStrip", "tsmiExit").PerformClick(), DialogResult.Yes));
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void About_OpensAndCloses()
        {
            using (FrmMain form = Start())
            {
                // The about window is modal, so Boxes records its title and closes it with OK.
                Assert.Equal(new[] { $"GarteRen License Manager - {Resources.Information}" }, Boxes.Answered(() => Item(form, "menuStrip", "tsmiAbout").PerformClick()));
                // Once answered, the about window is no longer among the open forms.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), open => open is FrmAbout);
            }
        }

        [Fact]
        public void Tree_ShowsThePanelOfTheSelectedNode()
        {
            using (FrmMain form = Start())
            {
                TreeView tv = Find<TreeView>(form, "tv");
                // Nested nodes are reached through their parents' Nodes collections.
                foreach (TreeNode node in new[] { tv.Nodes["nodeOrder"].Nodes["nodeCompanyData"], tv.Nodes["nodeLicenseManagement"].Nodes["nodeLicenses"], tv.Nodes["nodeDownloads"] })
                {
                    tv.SelectedNode = node;
                    Panel panel = (Panel)node.Tag;
                    // Exactly one panel inside pnlChanger is docked to fill, and it is the one
                    // held in the node's Tag.
                    Assert.Equal(new[] { panel }, Find<Panel>(form, "pnlChanger").Controls.OfType<Panel>().Where(shown => shown.Dock == DockStyle.Fill));
                    // Each panel's Tag holds its title, which the title label shows.
                    Assert.Equal(panel.Tag, Find<Label>(form, "lblTitle").Text);
                }
            }
        }

        [Fact]
        public void Grids_ShowIcons_AndHighlightTheRowUnderTheMouse()
        {
            using (FrmMain form = Start())
            {
                // The two accounts fill the accounts grid; the second one, ewa, is disabled.
                Session.SignIn("jan", "secret", new Account { UserName = "jan", AccountType = AccountTypes.Root },
                    new[] { new Account { UserName = "jan" }, new Account { UserName = "ewa", IsDisabled = true } });
                DataGridView grid = Find<DataGridView>(form, "dgvAccounts");
                DataGridViewRow[] rows = grid.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).ToArray();
                Assert.Equal(2, rows.Length);
                // Cell 0 of each row formats as a 16×16 icon.
                Assert.All(rows, row => Assert.Equal(new Size(16, 16), ((Image)row.Cells[0].FormattedValue).Size));

                // The protected mouse handlers are invoked through reflection, so no real pointer
                // is needed.
                MethodInfo mouseMove = typeof(DataGridView).GetMethod("OnCellMouseMove", BindingFlags.Instance | BindingFlags.NonPublic);
                // Column 1, row 1 is the second account's row; moving over it gives the hover
                // colour named in Resources.
                mouseMove.Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(1, 1, 2, 2, new MouseEventArgs(MouseButtons.None, 0, 2, 2, 0)) });
                Assert.Equal(Color.FromName(Resources.RowColorMouseMove), rows[1].DefaultCellStyle.BackColor);
                MethodInfo mouseLeave = typeof(DataGridView).GetMethod("OnCellMouseLeave", BindingFlags.Instance | BindingFlags.NonPublic);
                // Leaving the cell returns the row to the row template's back colour.
                mouseLeave.Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, 1) });
                Assert.Equal(grid.RowTemplate.DefaultCellStyle.BackColor, rows[1].DefaultCellStyle.BackColor);
            }
        }

        /// <summary>
        /// Installing a licence needs the signed-in account's licence in the subscription, still valid and waiting for its certificate.
        /// </summary>
        [Fact]
        public void InstallLicense_IsRefused_WithoutAValidLicenseWaitingForItsCertificate()
        {
            using (FrmMain form = Start())
            {
                Session.SignIn("jan", "secret", new Account { UserName = "jan", AccountType = AccountTypes.Root }, new Account[0]);
                // The licence first belongs to ewa, not to the signed-in jan, so the first refusal
                // is for a missing licence.
                var license = new License { AccountName = "ewa", DateTo = DateTime.Now.AddDays(1), CertificateStatus = CertificateStatuses.WaitingForCertificate };
                Controler(form).Subscriptions.Add(new Subscription { IdSubscription = 1, Name = "A", Licenses = new BindingList<License> { license } });
                // The licences strip is enabled by hand so the install click reaches its checks.
                Find<ToolStrip>(form, "tsLicenses").Enabled = true;
                TreeView tv = Find<TreeView>(form, "tv");
                tv.SelectedNode = tv.Nodes["nodeLicenseManagement"].Nodes["nodeLicenses"];
                // Each click must open exactly one box; Single fails when none or several opened.
                Func<string> refusal = () => Boxes.Answered(() => Item(form, "tsLicenses", "tsbInstallLicense").PerformClick()).Single();

                Assert.Equal(string.Format(Resources.Msg_Warning_AccountNotHaveLicenseInSubscription, "jan"), refusal());
                // From here the licence is jan's but expired a day ago, which gives the
                // invalid-licence refusal.
                license.AccountName = "jan";
                license.DateTo = DateTime.Now.AddDays(-1);
                Assert.Equal(string.Format(Resources.Msg_Warning_AccountNotHaveValidLicenseInSubscription, "jan"), refusal());
                license.DateTo = DateTime.Now.AddDays(1);
                // The licence is valid again but waits for generation rather than for its
                // certificate, which gives the third refusal.
                license.CertificateStatus = CertificateStatuses.WaitingForGenerate;
                Assert.Equal(string.Format(Resources.Msg_Warning_AccountNotHaveLicenseWithCertificateInSubscription, "jan"), refusal());
            }
        }
    }

    /// <summary>
    /// The main window signed in to the stand-in of the licence service, as a user signs in: the licences
    /// of the chosen subscription, the customer's country and the download cards.
    /// </summary>
    [Collection("Controls")]
    public class FrmMainSignedInTests : LicenseServiceTestBase, IDisposable
    {
        /// <summary>
        /// The thread's context before the test, put back in Dispose.
        /// </summary>
        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        /// <summary>
        /// The context the window's awaits post to; Until drains it through RunPosted.
        /// </summary>
        private readonly PumpedContext _thread = new PumpedContext();
        private FrmMain _form;

        public FrmMainSignedInTests()
        {
            // Fonts left by earlier tests are freed before this window draws.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Settings.Default.Reset();
            // The window is opened once per test, here; each test then signs in on its own.
            _form = FrmMainTests.Start();
        }

        /// <summary>
        /// new hides the base Dispose; the window and settings are handled first, and the base
        /// cleanup runs last.
        /// </summary>
        public new void Dispose()
        {
            // The window is let go before the collection, so that its fonts are freed now too.
            SynchronizationContext.SetSynchronizationContext(_context);
            _form.Dispose();
            _form = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Settings.Default.Reset();
            base.Dispose();
        }

        /// <summary>
        /// Pumps this thread's messages and awaits until the window's awaited work is done.
        /// </summary>
        private void Until(Func<bool> done)
        {
            // A 30-second deadline turns a hang into a failed assertion.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "The window did not finish in time.");
                // Each pass runs the posted continuations, then the window messages, then waits 10
                // ms before testing done again.
                _thread.RunPosted();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private void SignIn(string panel, string account = Root, string password = Password)
        {
            // The window's awaits come back to this thread, as in the program.
            SynchronizationContext.SetSynchronizationContext(_thread);
            TreeView tv = FrmMainTests.Find<TreeView>(_form, "tv");
            // Find with searchAll reaches nested nodes such as nodeLicenses; the panel is chosen
            // before the sign-in click.
            tv.SelectedNode = tv.Nodes.Find(panel, true).Single();
            FrmMainTests.Item(_form, "tsSignIn", "tstbAccountName").Text = account;
            FrmMainTests.Item(_form, "tsSignIn", "tstbPassword").Text = password;
            ToolStripItem signIn = FrmMainTests.Item(_form, "tsSignIn", "tsbSignIn");
            // The sign-in is done once the button reads Sign out; an empty list means no box, and
            // so no error, was shown.
            Assert.Empty(Boxes.Answered(() =>
            {
                signIn.PerformClick();
                Until(() => signIn.Text == Resources.SignOut);
            }));
        }

        [Fact]
        public void Licenses_FollowTheChosenSubscription_AndRefreshKeepsTheChoice()
        {
            // Subscription A gets licences for Root and ewa, B only for ewa, and C none.
            Subscription first = Service.AddSubscription(Root, "A", 30, 2);
            Service.AddSubAccount(Root, "ewa", "ewa@example.com", "pw");
            Service.AddLicense(first.IdSubscription, Root, CertificateStatuses.WaitingForGenerate);
            Service.AddLicense(first.IdSubscription, "ewa", CertificateStatuses.WaitingForGenerate);
            Service.AddLicense(Service.AddSubscription(Root, "B", 20, 1).IdSubscription, "ewa", CertificateStatuses.WaitingForGenerate);
            Service.AddSubscription(Root, "C", 10, 1);
            SignIn("nodeLicenses");

            var box = (ToolStripComboBox)FrmMainTests.Item(_form, "tsLicenses", "tscbSubscriptions");
            DataGridView grid = FrmMainTests.Find<DataGridView>(_form, "dgvLicenses");
            // The subscriptions arrive asynchronously, so the test waits until all three are
            // listed.
            Until(() => box.Items.Count == 3);
            // Index 2 (C) checks an empty grid; ending on 1 leaves B chosen for the refresh.
            foreach (int index in new[] { 0, 1, 2, 1 })
            {
                box.SelectedIndex = index;
                // Column 2 shows each licence's account name, in the subscription's order.
                Assert.Equal(((Subscription)box.SelectedItem).Licenses.Select(license => license.AccountName), grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[2].Value));
            }
            // B has one licence, ewa's.
            Assert.Equal(1, grid.RowCount);

            ToolStripItem progress = FrmMainTests.Item(_form, "statusStrip", "tsProgress");
            // The progress item shows while the refresh runs; once it is hidden, the reload is
            // done.
            FrmMainTests.Item(_form, "tsLicenses", "tsbRefreshLicenses").PerformClick();
            Until(() => !progress.Visible);
            // The refresh keeps B chosen instead of going back to the first subscription.
            Assert.Equal("B", ((Subscription)box.SelectedItem).Name);
            Assert.Equal(1, grid.RowCount);
            // Root has no licence in B, so installing is refused with Root's name.
            Assert.Equal(new[] { string.Format(Resources.Msg_Warning_AccountNotHaveLicenseInSubscription, Root) },
                Boxes.Answered(FrmMainTests.Item(_form, "tsLicenses", "tsbInstallLicense").PerformClick));
            // Generating opens one modal window, closed here with Cancel.
            Assert.Single(Boxes.Answered(FrmMainTests.Item(_form, "tsLicenses", "tsbGenerateLicense").PerformClick, DialogResult.Cancel));
        }

        [Fact]
        public void Subscriptions_RefreshBeforeTheLicencesPanelIsShown_ListsThemWithoutAnError()
        {
            Service.AddSubscription(Root, "A", 30, 1);
            SignIn("nodeSubscriptions");
            // B is added after the sign-in, so only the refresh can bring it into the grid.
            Service.AddSubscription(Root, "B", 20, 1);

            ToolStripItem progress = FrmMainTests.Item(_form, "statusStrip", "tsProgress");
            // No box during the refresh: the licences panel, not yet shown, must not raise an
            // error.
            Assert.Empty(Boxes.Answered(() =>
            {
                FrmMainTests.Item(_form, "tsSubscriptions", "tsbRefreshSubscriptions").PerformClick();
                Until(() => !progress.Visible);
            }));
            Assert.Equal(2, FrmMainTests.Find<DataGridView>(_form, "dgvSubscriptions").RowCount);

            // The licences panel, shown afterwards, offers both subscriptions with the first chosen.
            TreeView tv = FrmMainTests.Find<TreeView>(_form, "tv");
            tv.SelectedNode = tv.Nodes.Find("nodeLicenses", true).Single();
            // DoEvents lets the panel switch finish before the combo box is read.
            Application.DoEvents();
            var box = (ToolStripComboBox)FrmMainTests.Item(_form, "tsLicenses", "tscbSubscriptions");
            Assert.Equal(2, box.Items.Count);
            Assert.Equal("A", ((Subscription)box.SelectedItem).Name);
        }

        /// <summary>
        /// A sub-account may not create accounts; once it signs out, a new (root) account can be created again.
        /// </summary>
        [Fact]
        public void CreateAccount_IsOfferedAgain_AfterASubAccountSignsOut()
        {
            Service.AddSubAccount(Root, "ewa", "ewa@example.com", "pw");
            // ewa is a sub-account of Root and signs in with its own password.
            SignIn("nodeAccounts", "ewa", "pw");
            ToolStripItem create = FrmMainTests.Item(_form, "tsAccounts", "tsbCreateAccount");
            // The create button is disabled while a sub-account is signed in.
            Assert.False(create.Enabled);

            // The sign-in button also signs out; its text turns back to Sign in when that is done.
            ToolStripItem signOut = FrmMainTests.Item(_form, "tsSignIn", "tsbSignIn");
            signOut.PerformClick();
            Until(() => signOut.Text == Resources.SignIn);
            Assert.True(create.Enabled);
        }

        [Fact]
        public void CountryBox_ShowsTheCustomersCountry_AfterSignInSaveAndRefresh()
        {
            // The customer data are saved beforehand through a separately signed-in controller on
            // a worker thread; Wait blocks until it is done, and only then does the window sign
            // in.
            Task.Run(async () =>
            {
                MainControler seed = await SignIn();
                seed.Customer.Name = "Firma";
                seed.Customer.VatId = "DE123";
                seed.Customer.Street = "Hauptstr. 1";
                seed.Customer.PostalCode = "10115";
                seed.Customer.City = "Berlin";
                // The three-letter code matches ThreeLetterISORegionName, which is what the combo
                // box is read by.
                seed.Customer.CountryCode = "DEU";
                await seed.SaveCustomer();
                seed.Singout();
            }).Wait();
            SignIn("nodeCompanyData");

            var box = FrmMainTests.Find<ComboBox>(_form, "cboCountries");
            // With no selection the null-conditional gives null, and the check fails.
            Func<string> shown = () => ((FullCultureInfo)box.SelectedItem)?.ThreeLetterISORegionName;
            // The country is already chosen straight after sign-in.
            Assert.Equal("DEU", shown());

            Button save = FrmMainTests.Find<Button>(_form, "btnSaveCompanyData");
            Assert.Equal(new[] { Resources.Msg_Text_CompanyDataSaved }, Boxes.Answered(() =>
            {
                save.PerformClick();
                // The save button is enabled again when saving ends; meanwhile the saved-message
                // box is answered.
                Until(() => save.Enabled);
            }));
            Assert.Equal("DEU", shown());

            Button refresh = FrmMainTests.Find<Button>(_form, "btnRefreshCompanyData");
            // Refresh reloads the data, and the country must still be chosen afterwards.
            refresh.PerformClick();
            Until(() => refresh.Enabled);
            Assert.Equal("DEU", shown());
        }

        [Fact]
        public void Downloads_ShowACardOfItsWidthForEachApplication()
        {
            // Two applications give two cards, in the order they were added.
            Service.AddApplication("Manager", "1.0", "The first application", null);
            Service.AddApplication("Explorer", "2.1", "The second application", null);
            SignIn("nodeDownloads");

            Control[] cards = FrmMainTests.Find<FlowLayoutPanel>(_form, "flpDownloads").Controls.Cast<Control>().ToArray();
            Assert.Equal(2, cards.Length);
            Assert.All(cards, card =>
            {
                // Each card is exactly as wide as its maximum width.
                Assert.Equal(card.MaximumSize.Width, card.Width);
                foreach (string name in new[] { "picLogo", "lblNameValue", "lblVersionValue", "lblIdValue", "lblDescriptionValue", "btnDownload" })
                {
                    Control part = card.Controls.Find(name, true).Single();
                    // Each part's bounds are mapped through screen coordinates into the card's
                    // client space, so nested parts are measured in the same space as the card.
                    Rectangle bounds = card.RectangleToClient(part.RectangleToScreen(part.ClientRectangle));
                    // A part of zero width or one reaching outside the card fails with its name
                    // and bounds.
                    Assert.True(part.Width > 0 && card.ClientRectangle.Contains(bounds), $"{name} {bounds} lies outside the card {card.ClientRectangle}.");
                }
            });
            // The cards keep the order in which the applications were added.
            Assert.Equal(new[] { "Manager", "Explorer" }, cards.Select(card => card.Controls.Find("lblNameValue", true).Single().Text));
        }
    }
}
