/*
 * Runs the main window: a tree on the left chooses which of six panels fills the right side, and
 * every grid, text box and combo box is bound through a chain of binding sources to one
 * MainControler instance. Signing in through the top tool strip awaits the controller, then
 * updates the status bar, the customer's country selection and the list of downloadable
 * applications. The longer requests switch the request controls off with
 * SetEnabledControlsRequest(false) and back on in a finally block, so the enabled state is rebuilt
 * from the controller's authentication and account type after every call. The constructor must set
 * the panel tags and node tags before OnLoadSettings looks up the last panel by its tag text. The
 * last panel, the status bar, the splitter and the last account name are kept in the user
 * settings.
 */
namespace GarteRen.LicenseManager
{
  using System;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Drawing;
  using System.IO;
  using System.Linq;
  using System.Net;
  using System.Reflection;
  using System.Threading.Tasks;
  using System.Web;
  using System.Windows.Forms;

  using GarteRen.LicenseManager.Globalization;
  using GarteRen.LicenseManager.Business;
  using GarteRen.LicenseManager.Business.Controlers;
  using GarteRen.WF;
  using GarteRen.WF.Controls;
  using GarteRen.WF.Globalization;
  using GarteRen.WF.IO;
  using GarteRen.WF.Windows.Forms;

  /// <summary>
  /// Class of the main form of application.
  /// </summary>
  internal partial class FrmMain : FrmBase, IFormLanguage
  {
    /// <summary>
    /// Instance of controler.
    /// </summary>
    private readonly MainControler _controler = new MainControler();

    /// <summary>
    /// Prepares a new instance of <see cref="FrmMain"/> class.
    /// </summary>
    public FrmMain()
    {
      // The designer code has to run first, because InitializeDefault works on the controls it
      // creates.
      InitializeComponent();
      this.InitializeDefault();
    }

    /// <summary>
    /// Initializes default.
    /// </summary>
    private void InitializeDefault()
    {
      // The title is built from the assembly's product name and version, so it changes with the
      // build without any edit here.
      this.Icon = Properties.Resources.app_icon;
      this.Text = $"{Application.ProductName} {Application.ProductVersion}";

      // The panel tags must exist before OnLoadSettings, which finds the last used panel by
      // comparing its saved text with these tags.
      this.SetTagPanels();
      this.NodesSettings();

      // The root binding source points at the controller. The other binding sources and grids
      // reach their lists through it by member name: Subscriptions, Licenses, Accounts, Orders,
      // Customer and Countries.
      this.mainControlerBindingSource.DataSource = this._controler;
      // Row numbering is switched on for three grids here, and Cleaner switches it off for the
      // same three when the form closes.
      this.dgvSubscriptions.NumberingLinesActivate();
      this.dgvAccounts.NumberingLinesActivate();
      this.dgvLicenses.NumberingLinesActivate();

      // Sign in
      this.tstbPassword.TextBox.UseSystemPasswordChar = true;
      // The boxes keep the designer's width where the tool strip sizes a text box by its text (Mono).
      this.tstbAccountName.TextBox.MinimumSize = new Size(157, 0);
      this.tstbPassword.TextBox.MinimumSize = new Size(157, 0);

      // Refresh Licenses
      this.tscbSubscriptions.ComboBox.DataSource = this.subscriptionsBindingSource;
      // The combo box shares subscriptionsBindingSource with the licences source, whose DataMember
      // is Licenses. Choosing a subscription therefore moves Position, and dgvLicenses then shows
      // that subscription's licences.
      this.tscbSubscriptions.ComboBox.DisplayMember = "NameAndRemainedDays";
      // The combo box is widened to 250 so that a long name with its remaining days stays
      // readable. The height is left as it is.
      this.tscbSubscriptions.Size = new Size(250, this.tscbSubscriptions.Height);
      // Every reset of the subscription list rebinds the licences grid; see
      // subscriptionsBindingSource_ListChanged.
      this.subscriptionsBindingSource.ListChanged += this.subscriptionsBindingSource_ListChanged;

      // Enabled state criteria.
      this.SetEnabledControlsRequest(true);
    }

    /// <summary>
    /// The cleaner actions.
    /// </summary>
    public void Cleaner()
    {
      // Called from Frm_FormClosing after the controller has been disposed. It undoes the three
      // activations made in InitializeDefault.
      this.dgvSubscriptions.NumberingLinesDeactivate();
      this.dgvAccounts.NumberingLinesDeactivate();
      this.dgvLicenses.NumberingLinesDeactivate();
    }
    
    /// <summary>
    /// Shows url adress with instruction License Manager.
    /// </summary>
    protected void ShowInstructionLicenseManager()
    {
      try
      {
        // The URL resource has a {0} placeholder, which is filled with the current language code
        // (for example "pl-PL"), so the instructions open in the window's language. A failure is
        // shown in a message box and is not rethrown.
        this.OpenUrl(string.Format(Properties.Resources.UrlInstructionLicenseManager, this.LanguageCode));
      }
      catch(Exception ex)
      {
        MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
      }
    }

    /// <summary>
    /// Sets nodes setting for tree view explorer.
    /// </summary>
    private void NodesSettings()
    {
      // Drawing is suspended while the images and node properties are set, and EndUpdate at the
      // end redraws the tree once.
      this.tv.BeginUpdate();

      // Each image key is the name of the resource property read in the lambda, so the key always
      // matches the resource name and no literal string has to be kept in step with it.
      var imgKeyNodeLicenseManagement = ResourceManagerEx.GetPropertyName(() => Properties.Resources.license_management_24x24);
      var imgKeyNodeSubscriptions = ResourceManagerEx.GetPropertyName(() => Properties.Resources.subscription_24x24);
      var imgKeyNodeLicenses = ResourceManagerEx.GetPropertyName(() => Properties.Resources.certificate_24x24);
      var imgKeyNodeOrder = ResourceManagerEx.GetPropertyName(() => Properties.Resources.order_24x24);
      var imgKeyNodeCompanyData = ResourceManagerEx.GetPropertyName(() => Properties.Resources.company_data_24x24);
      var imgKeyNodeAccounts = ResourceManagerEx.GetPropertyName(() => Properties.Resources.accounts_24x24);
      var imgKeyNodeDownloads = ResourceManagerEx.GetPropertyName(() => Properties.Resources.downloads_24x24);

      // The images are registered under those keys. tv_AfterSelect later uses a node's ImageKey to
      // fetch the same image for the title picture.
      this.imgList_24x24.Images.Add(imgKeyNodeLicenseManagement, Properties.Resources.license_management_24x24);
      this.imgList_24x24.Images.Add(imgKeyNodeSubscriptions, Properties.Resources.subscription_24x24);
      this.imgList_24x24.Images.Add(imgKeyNodeLicenses, Properties.Resources.certificate_24x24);
      this.imgList_24x24.Images.Add(imgKeyNodeOrder, Properties.Resources.order_24x24);
      this.imgList_24x24.Images.Add(imgKeyNodeCompanyData, Properties.Resources.company_data_24x24);
      this.imgList_24x24.Images.Add(imgKeyNodeAccounts, Properties.Resources.accounts_24x24);
      this.imgList_24x24.Images.Add(imgKeyNodeDownloads, Properties.Resources.downloads_24x24);

      this.tv.ImageList = this.imgList_24x24;
      // The nodes are found by the Name values set in the designer. If a name changes there, the
      // string indexer returns null and the next property access throws.
      this.tv.Nodes["nodeLicenseManagement"].ImageKey = imgKeyNodeLicenseManagement;
      this.tv.Nodes["nodeLicenseManagement"].SelectedImageKey = imgKeyNodeLicenseManagement;
      this.tv.Nodes["nodeLicenseManagement"].Nodes["nodeSubscriptions"].ImageKey = imgKeyNodeSubscriptions;
      this.tv.Nodes["nodeLicenseManagement"].Nodes["nodeSubscriptions"].SelectedImageKey = imgKeyNodeSubscriptions;
      this.tv.Nodes["nodeLicenseManagement"].Nodes["nodeLicenses"].ImageKey = imgKeyNodeLicenses;
      this.tv.Nodes["nodeLicenseManagement"].Nodes["nodeLicenses"].SelectedImageKey = imgKeyNodeLicenses;
      this.tv.Nodes["nodeOrder"].ImageKey = imgKeyNodeOrder;
      this.tv.Nodes["nodeOrder"].SelectedImageKey = imgKeyNodeOrder;
      this.tv.Nodes["nodeOrder"].Nodes["nodeCompanyData"].ImageKey = imgKeyNodeCompanyData;
      this.tv.Nodes["nodeOrder"].Nodes["nodeCompanyData"].SelectedImageKey = imgKeyNodeCompanyData;
      this.tv.Nodes["nodeAccounts"].ImageKey = imgKeyNodeAccounts;
      this.tv.Nodes["nodeAccounts"].SelectedImageKey = imgKeyNodeAccounts;
      this.tv.Nodes["nodeDownloads"].ImageKey = imgKeyNodeDownloads;
      this.tv.Nodes["nodeDownloads"].SelectedImageKey = imgKeyNodeDownloads;

      // The parent node and its Subscriptions child both point at pnlSubscriptions. Synchronize
      // searches depth first, so a lookup of that panel selects the parent node and not the child.
      this.tv.Nodes["nodeLicenseManagement"].Tag = this.pnlSubscriptions;
      this.tv.Nodes["nodeLicenseManagement"].Nodes["nodeSubscriptions"].Tag = this.pnlSubscriptions;
      this.tv.Nodes["nodeLicenseManagement"].Nodes["nodeLicenses"].Tag = this.pnlLicenses;
      this.tv.Nodes["nodeOrder"].Tag = this.pnlOrder;
      this.tv.Nodes["nodeOrder"].Nodes["nodeCompanyData"].Tag = this.pnlCompanyData;
      this.tv.Nodes["nodeAccounts"].Tag = this.pnlAccounts;
      this.tv.Nodes["nodeDownloads"].Tag = this.pnlDownloads;

      // ExpandAll shows every child node, so all seven entries are visible when the tree is drawn.
      this.tv.ExpandAll();
      this.tv.EndUpdate();
    }

    /// <summary>
    /// It synchronizes and show the panel selected in tree view explorer.
    /// </summary>
    /// <param name="nodes">Collection of nodes.</param>
    /// <param name="panel">The panel.</param>
    private bool Synchronize(TreeNodeCollection nodes, Panel panel)
    {
      // Searches the tree depth first for the node whose Tag is the given panel, selects it and
      // shows the panel. It returns whether any node matched.
      if(nodes == null || panel == null)
        return false;

      foreach(TreeNode node in nodes)
      {
        // For panels, Equals compares references, so only the panel object stored in the tag
        // matches.
        if(node.Tag != null && node.Tag.Equals(panel))
        {
          node.Expand();
          node.EnsureVisible();
          this.tv.SelectedNode = node;
          // Setting SelectedNode can raise AfterSelect, whose handler also shows the panel. This
          // call covers the case where the panel is not yet docked, and ShowPanel does nothing for
          // a panel that already fills the area.
          if(panel.Dock != DockStyle.Fill)
            this.ShowPanel(panel);

          return true;
        }

        // The search stops at the first subtree that reports a match, so later sibling nodes are
        // not visited.
        if(node.Nodes.Count > 0 && this.Synchronize(node.Nodes, panel))
          return true;
      }

      return false;
    }

    /// <summary>
    /// It synchronizes and show the panel selected in tree view explorer.
    /// </summary>
    /// <param name="nodes">Collection of nodes.</param>
    /// <param name="tagPanel">The tag panel.</param>
    private bool Synchronize(TreeNodeCollection nodes, string tagPanel)
    {
      // Does the same search, but matches on the panel's Tag text. The tags are localized resource
      // texts, so a name saved under another language finds nothing and returns false.
      // OnLoadSettings then falls back to the accounts panel.
      if(nodes == null || tagPanel == null)
        return false;

      foreach(TreeNode node in nodes)
      {
        if(node.Tag != null)
        {
          Panel panel = node.Tag as Panel;
          // This relies on the Tag of every panel held by a node being set, which SetTagPanels
          // does for all six.
          if(panel != null && panel.Tag.Equals(tagPanel))
          {
            node.Expand();
            node.EnsureVisible();
            this.tv.SelectedNode = node;
            if(panel.Dock != DockStyle.Fill)
              this.ShowPanel(panel);

            return true;
          }
        }

        if(node.Nodes.Count > 0 && this.Synchronize(node.Nodes, tagPanel))
          return true;
      }

      return false;
    }

    /// <summary>
    /// Shows the panel.
    /// </summary>
    /// <param name="panel">The panel.</param>
    private void ShowPanel(Panel panel)
    {
      // Only one panel in pnlChanger fills it at a time. The current one is undocked, the new one
      // is docked and brought to the front, and a panel that already fills the area is left as it
      // is.
      if(panel == null || panel.Dock == DockStyle.Fill)
        return;

      // The panel is placed at the origin of the container, at the container's size, before
      // docking. The panel it replaces stays where it is, and BringToFront puts the new panel on
      // top of it.
      panel.Location = new Point(0, 0);
      panel.Size = this.pnlChanger.Size;

      foreach(var pnl in this.pnlChanger.Controls.OfType<Panel>())
      {
        // The loop stops at the first filled panel, because this method never leaves more than one
        // panel docked as Fill.
        if(pnl.Dock == DockStyle.Fill)
        {
          pnl.Dock = DockStyle.None;
          break;
        }
      }

      panel.Dock = DockStyle.Fill;
      panel.BringToFront();
    }

    /// <summary>
    /// Gets the state of the account authentication.
    /// </summary>
    /// <param name="isSignIn">If is <see langword="true"/> then it's 'Authentication in progress...'</param>
    /// <returns>It gets state text.</returns>
    private string GetAuthenticationStateText(bool isSignIn)
    {
      // Builds the account text for the status bar. isSignIn=true always gives "Account: logging
      // in". Once authenticated, the text starts with the root or sub-account label followed by
      // the account name, and any other account type throws NotSupportedException. When not
      // authenticated, the text shows logging in only while the controller waits for a response,
      // and "not logged in" otherwise.
      string text = "";

      if(isSignIn)
      {
        text = $"{Properties.Resources.Account}: {Properties.Resources.AuthenticationState_Logging}";
        return text;
      }

      if(this._controler.IsAuthenticated)
      {
        if(this._controler.AccountType == Business.LicenseManagerService.AccountTypes.Root)
        {
          text = $"{Properties.Resources.AccountTypeRoot}: {this._controler.AccountName}";
        }
        else if(this._controler.AccountType == Business.LicenseManagerService.AccountTypes.SubAccount)
        {
          text = $"{Properties.Resources.AccountTypeSubAccount}: {this._controler.AccountName}";
        }
        else
        {
          throw new NotSupportedException();
        }
      }
      else
      {
        if(!this._controler.IsWaitingForResponse)
          text = $"{Properties.Resources.Account}: {Properties.Resources.AuthenticationState_NotLogged}";
        else
          text = $"{Properties.Resources.Account}: {Properties.Resources.AuthenticationState_Logging}";
      }

      return text;
    }

    /// <summary>
    /// Gets the state of the server site.
    /// </summary>
    /// <returns>State text.</returns>
    private string GetServerSiteStateText()
    {
      string text = "";

      // The server site appears only after authentication. Before that the label shows the bare
      // "Server:" caption.
      if(this._controler.IsAuthenticated)
        text = $"{Properties.Resources.Server}: {this._controler.ServerSite}";
      else
        text = $"{Properties.Resources.Server}:";

      return text;
    }

    /// <summary>
    /// Sets the customer country code.
    /// </summary>
    private void SetCustomerCountryCode()
    {
      // Writes the three-letter ISO region name of the selected country into the customer. Nothing
      // happens when no country is selected or no customer is loaded.
      FullCultureInfo customerCountry = this.cboCountries.SelectedItem as FullCultureInfo;
      if(customerCountry != null && this._controler.Customer != null)
        this._controler.Customer.CountryCode = customerCountry.ThreeLetterISORegionName;
    }

    /// <summary>
    /// Sets enabled the controls.
    /// </summary>
    /// <param name="enabled">If <see langword="true"/> the controls is enabled, otherwise <see langword="false"/>.</param>
    private void SetEnabledControlsRequest(bool enabled)
    {
      // Derives each control's enabled state from the argument and the controller. With
      // enabled=true and no sign-in, only sign in and create account are usable. A sub-account
      // adds change password, subscriptions and licences. A root account also gets account
      // settings, orders, and refreshing and saving company data. With enabled=false everything
      // listed here is switched off.
      this.tsbSignIn.Enabled = enabled;

      this.tsAccounts.Enabled = enabled;
      // Before sign-in, creating an account is always allowed. After sign-in, only a root account
      // may create one.
      if(this._controler.IsAuthenticated)
        this.tsbCreateAccount.Enabled = enabled && this._controler.IsRootAccount;
      else
        this.tsbCreateAccount.Enabled = enabled;
      this.tsbChangePassword.Enabled = enabled && this._controler.IsAuthenticated;
      this.tsbAccountSettings.Enabled = enabled && this._controler.IsAuthenticated && this._controler.IsRootAccount;

      this.tsSubscriptions.Enabled = enabled && this._controler.IsAuthenticated;
      this.tsLicenses.Enabled = enabled && this._controler.IsAuthenticated;

      this.tsOrders.Enabled = enabled && this._controler.IsAuthenticated && this._controler.IsRootAccount;

      // The company data panel is itself bound to IsRootAccount in the designer. These two buttons
      // additionally require sign-in.
      this.btnRefreshCompanyData.Enabled = enabled & this._controler.IsAuthenticated && this._controler.IsRootAccount;
      this.btnSaveCompanyData.Enabled = enabled & this._controler.IsAuthenticated && this._controler.IsRootAccount;
    }

    /// <summary>
    /// Sets the tag panels.
    /// </summary>
    private void SetTagPanels()
    {
      // Each tag joins the localized section names, for example "<License management> -
      // <Licenses>". The same text becomes the title in lblTitle and the key saved as
      // FrmMain_LastSelectedPanel.
      this.pnlSubscriptions.Tag = $"{Properties.Resources.Explorer_LicenseManagement} - {Properties.Resources.Explorer_Subscriptions}";
      this.pnlLicenses.Tag = $"{Properties.Resources.Explorer_LicenseManagement} - {Properties.Resources.Explorer_Licenses}";
      this.pnlOrder.Tag = Properties.Resources.Explorer_Order;
      this.pnlCompanyData.Tag = $"{Properties.Resources.Explorer_Order} - {Properties.Resources.Explorer_CompanyData}";
      this.pnlAccounts.Tag = Properties.Resources.Explorer_Accounts;
      this.pnlDownloads.Tag = Properties.Resources.Explorer_Downloads;
    }

    /// <summary>
    /// Removes all downloaders.
    /// </summary>
    private void RemoveDownloaders()
    {
      // The count is taken before the loop. Disposing a control removes it from its parent's
      // collection, so index 0 always holds the next control to remove.
      int count = this.flpDownloads.Controls.Count;
      for(int index = 0; index < count; index++)
      {
        this.flpDownloads.Controls[0].Dispose();
      }
    }

    /// <summary>
    /// Loads the downloaders.
    /// </summary>
    private void LoadDownloaders()
    {
      try
      {
        // Drawing of the flow panel is suspended while the downloaders are added. The finally
        // block resumes it even if building one of them throws.
        this.flpDownloads.SuspendDrawing();
        // One Downloader control is created for each application the controller lists.
        foreach(var item in this._controler.Applications)
        {
          var downloader = new Downloader();
          // The width is held at the control's current width, and a maximum height of 0 means no
          // limit. Combined with GrowAndShrink, the control grows or shrinks only vertically, to
          // fit its text.
          downloader.MaximumSize = new Size(downloader.Size.Width, 0);
          downloader.AutoSize = true;
          downloader.AutoSizeMode = AutoSizeMode.GrowAndShrink;
          downloader.Border.Visible = true;
          downloader.Scheme = this.Scheme;

          downloader.VisibleHeader = false;
          downloader.VisibleButtonHelp = false;
          downloader.DownloadClick += downloader_DownloadAsyncClick;
          downloader.Unauthorized += downloader_Unauthorized;

          if(item.IconData != null && item.IconData.Length != 0)
          {
            // Image.FromStream needs its stream open for the life of the image. Copying it into a
            // new Bitmap lets both the stream and the decoded image be disposed right away.
            using(MemoryStream dataStream = new MemoryStream())
            {
              dataStream.Write(item.IconData, 0, item.IconData.Length);
              dataStream.Position = 0;
              using(Image image = Image.FromStream(dataStream))
                downloader.LogoImage = new Bitmap(image);
            }
          }

          downloader.ApplicationName = item.Name;
          downloader.ApplicationVersion = item.Version;
          downloader.ApplicationDescription = item.Description;
          // The product id is shown as an upper-case string.
          downloader.ApplicationId = item.ProductId.ToString().ToUpper();
          downloader.DownloadDirectory = Downloader.DownloadFolders.Manual;
          // VirtualPathUtility.ToAbsolute resolves an application-relative path against "/" (for
          // example "~/files/app.zip" becomes "/files/app.zip"), and the fixed host is then put in
          // front of it. A null Url leaves DownloadUrl null, and downloader_DownloadAsyncClick
          // then fetches the file through the controller.
          downloader.DownloadUrl = item.Url != null
            ? $"https://www.vendor.example{VirtualPathUtility.ToAbsolute(item.Url.OriginalString, "/")}" : null;
          downloader.AfterDowloadOpenDirectory = true;

          this.flpDownloads.Controls.Add(downloader);
          // The language is applied after the control is added to the panel, so it is set on a
          // parented control.
          downloader.SetLanguage(this.LanguageCode);
        }
      }
      finally
      {
        this.flpDownloads.ResumeDrawing();
      }
    }

    /// <summary>
    /// Refreshes the subscriptions.
    /// </summary>
    /// <returns>A thread system.</returns>
    private async Task RefreshSubscriptions()
    {
      // Reloads the subscriptions and keeps the user's choice in the combo box. For example, if
      // subscription id 7 was selected at index 2 and the reloaded list, sorted by remaining days,
      // puts it at index 4, Position becomes 4. If the id is gone, Find returns -1 and Position is
      // left where the reset put it. The method does nothing when not signed in, but the finally
      // block still resets the status bar.
      try
      {
        if(this._controler.IsAuthenticated)
        {
          this.SetEnabledControlsRequest(false);

          this.tsProgress.Visible = true;
          this.tsslInfo.Text = $"{Properties.Resources.RefreshData}...";

          // -1 means that nothing was selected, so there is no position to restore.
          int idSubscription = -1;
          if(this.tscbSubscriptions.SelectedItem != null)
            idSubscription = ((Business.LicenseManagerService.Subscription)this.tscbSubscriptions.SelectedItem).IdSubscription;

          // An exception here skips the restore steps, goes through the finally block and reaches
          // the caller's handler.
          await this._controler.RefreshSubscriptions();
          // Set the selected item from combo box refresh licenses
          if(idSubscription > -1)
          {
            int index = this.subscriptionsBindingSource.Find("IdSubscription", idSubscription);
            if(index > -1)
              this.subscriptionsBindingSource.Position = index;
          }
          // The box shows the current subscription again (Mono's combo box drops it when its list resets;
          // a box not shown yet holds no items and takes the position once it is shown).
          if(this.subscriptionsBindingSource.Position < this.tscbSubscriptions.Items.Count)
            this.tscbSubscriptions.SelectedIndex = this.subscriptionsBindingSource.Position;
        }
      }
      finally
      {
        // Runs on success, on failure and when not signed in, so the progress bar never stays
        // visible.
        this.tsslInfo.Text = Properties.Resources.Ready;
        this.tsProgress.Visible = false;
        this.SetEnabledControlsRequest(true);
      }
    }

    #region Charger settings
    // Load user persisted setting event handler
    protected override void OnLoadSettings()
    {
      // The base class loads its own settings first. The scheme and language read below come from
      // the base class.
      base.OnLoadSettings();

      // View menu
      this.tsmiStatusBar.Checked = Properties.Settings.Default.FrmMain_MnuStatusBarChecked;

      // Set checked to appearance menu
      string schemeName = this.Scheme.ToString().ToLower();
      // The comparison ignores case. For example, a Silver scheme gives "silver", which matches
      // tsmiSilver's tag "Silver". Only the first matching item is checked.
      foreach(var menuItem in this.tsmiAppearanceApplication.DropDownItems.OfType<ToolStripMenuItem>())
      {
        if(menuItem.Tag != null && menuItem.Tag.ToString().ToLower() == schemeName)
        {
          menuItem.Checked = true;
          break;
        }
      }

      // Set checked to language menu
      string name = this.LanguageCode.ToLower();
      // The language code is matched the same way against the tags "System", "en-GB" and "pl-PL".
      foreach(var menuItem in this.tsmiLanguage.DropDownItems.OfType<ToolStripMenuItem>())
      {
        if(menuItem.Tag != null && menuItem.Tag.ToString().ToLower() == name)
        {
          menuItem.Checked = true;
          break;
        }
      }

      // Status bar visibility
      statusStrip.Visible = Properties.Settings.Default.FrmMain_MnuStatusBarChecked;

      // The last selected node in the tree view.
      if(!string.IsNullOrEmpty(Properties.Settings.Default.FrmMain_LastSelectedPanel))
      {
        // The saved panel text is tried first. If no panel has that tag (for example, it was saved
        // in another language), the accounts panel is shown.
        if(!this.Synchronize(this.tv.Nodes, Properties.Settings.Default.FrmMain_LastSelectedPanel))
          this.Synchronize(this.tv.Nodes, this.pnlAccounts);
      }
      else
      {
        this.Synchronize(this.tv.Nodes, this.pnlAccounts);
      }

      // Texts are refreshed after a panel has been chosen, because RefreshLanguageUserControls
      // reads the selected node to set the title.
      this.RefreshLanguage();
    }

    // Save user persisted setting event handler
    protected override void OnSaveSettings()
    {
      // Stores the tag text of the selected node's panel. For example, with licences selected it
      // stores the localized "License management - Licenses".
      base.OnSaveSettings();

      // The last selected panel.
      if(this.tv.SelectedNode != null && this.tv.SelectedNode.Tag != null)
      {
        var panel = this.tv.SelectedNode.Tag as Panel;
        if(panel != null && panel.Tag != null)
        {
          var tagPanelName = panel.Tag as string;
          if(tagPanelName != null)
            Properties.Settings.Default.FrmMain_LastSelectedPanel = tagPanelName;
        }
      }

      // View menu
      Properties.Settings.Default.FrmMain_MnuStatusBarChecked = this.tsmiStatusBar.Checked;
      // Save writes all user settings, including the account name and splitter distance assigned
      // earlier in UpdateSettings_Validated.
      Properties.Settings.Default.Save();
    }

    /// <summary>
    /// Refreshes the language this window.
    /// </summary>
    public void RefreshLanguage()
    {
      // The three steps apply the current resource texts. Only the first one changes anything
      // here, because the other two are empty.
      this.RefreshLanguageUserControls();
      this.RefreshLanguageSystemControls();
      this.RefreshLanguageLocalizable();
    }

    /// <summary>
    /// Refreshes the user controls to the language this window.
    /// </summary>
    public void RefreshLanguageUserControls()
    {
      // Menus
      this.tsmiFile.Text = Properties.Resources.Menu_File;
      this.tsmiExit.Text = Properties.Resources.Menu_Exit;

      this.tsmiView.Text = Properties.Resources.Menu_View;
      this.tsmiStatusBar.Text = Properties.Resources.Menu_StatusBar;
      this.tsmiAppearanceApplication.Text = Properties.Resources.Menu_AppearanceApplication;
      this.tsmiBlue.Text = Properties.Resources.Menu_Blue;
      this.tsmiOlive.Text = Properties.Resources.Menu_Olive;
      this.tsmiSilver.Text = Properties.Resources.Menu_Silver;
      this.tsmiGold.Text = Properties.Resources.Menu_Gold;
      this.tsmiLanguage.Text = Properties.Resources.Menu_Language;
      this.tsmiLanguageSystem.Text = Properties.Resources.Menu_LanguageSystem;
      this.tsmiLanguageEN.Text = Properties.Resources.Menu_LanguageEN;
      this.tsmiLanguagePL.Text = Properties.Resources.Menu_LanguagePL;
      this.tsmiHelp.Text = Properties.Resources.Menu_Help;
      // These menu resources carry a {0} placeholder, filled with the product or company name from
      // the assembly.
      this.tsmiHelpF1.Text = String.Format(Properties.Resources.Menu_HelpF1, Application.ProductName);
      this.tsmiHomePage.Text = String.Format(Properties.Resources.Menu_HomePage, Application.CompanyName);
      this.tsmiAbout.Text = String.Format(Properties.Resources.Menu_About, Application.ProductName);

      // SignIn
      this.tslAccountName.Text = Properties.Resources.AccountName;
      this.tslPassword.Text = Properties.Resources.Password;

      // The button's caption tracks the sign-in state, because the same button both signs in and
      // signs out.
      if(this._controler.IsAuthenticated)
        this.tsbSignIn.Text = Properties.Resources.SignOut;
      else
        this.tsbSignIn.Text = Properties.Resources.SignIn;

      // Explorer
      this.tv.Nodes["nodeLicenseManagement"].Text = Properties.Resources.Explorer_LicenseManagement;
      this.tv.Nodes["nodeLicenseManagement"].Nodes["nodeSubscriptions"].Text = Properties.Resources.Explorer_Subscriptions;
      this.tv.Nodes["nodeLicenseManagement"].Nodes["nodeLicenses"].Text = Properties.Resources.Explorer_Licenses;
      this.tv.Nodes["nodeOrder"].Text = Properties.Resources.Explorer_Order;
      this.tv.Nodes["nodeOrder"].Nodes["nodeCompanyData"].Text = Properties.Resources.Explorer_CompanyData;
      this.tv.Nodes["nodeAccounts"].Text = Properties.Resources.Explorer_Accounts;
      this.tv.Nodes["nodeDownloads"].Text = Properties.Resources.Explorer_Downloads;

      // The tags are rebuilt so that the title and the next saved panel name use the new language.
      // The title is then taken from the panel of the selected node.
      this.SetTagPanels();
      var panel = this.tv.SelectedNode.Tag as Panel;
      if(panel != null && panel.Tag != null)
        this.lblTitle.Text = panel.Tag.ToString();

      // Licenses
      this.tsbRefreshSubscriptions.Text = Properties.Resources.Refresh;
      this.subscriptionNameDataGridViewTextBoxColumn.HeaderText = Properties.Resources.Name;
      this.ValidityPeriod.HeaderText = Properties.Resources.ValidityPeriod;
      this.RemainedDays.HeaderText = Properties.Resources.RemainedDays;
      this.licenseAmountDataGridViewTextBoxColumn.HeaderText = Properties.Resources.LicenseAmount;

      this.tsbRefreshLicenses.Text = Properties.Resources.Refresh;
      this.tsbGenerateLicense.Text = Properties.Resources.GenerateLicense;
      this.tsbInstallLicense.Text = Properties.Resources.InstallLicense;
      this.tslSubscription.Text = Properties.Resources.Subscription;
      this.validityPeriodDataGridViewTextBoxColumn.HeaderText = Properties.Resources.ValidityPeriod;
      this.accountNameDataGridViewTextBoxColumn.HeaderText = Properties.Resources.AccountName;
      this.emailDataGridViewTextBoxColumn2.HeaderText = Properties.Resources.Email;
      this.certificateStatusDataGridViewTextBoxColumn.HeaderText = Properties.Resources.Status;

      // Orders
      this.tsbRefreshOrders.Text = Properties.Resources.Refresh;
      this.tsbNewOrder.Text = Properties.Resources.NewOrder;

      this.dateTextDataGridViewTextBoxColumn.HeaderText = Properties.Resources.Date;
      this.orderStatusTextDataGridViewTextBoxColumn.HeaderText = Properties.Resources.Status;
      this.amountDueTextDataGridViewTextBoxColumn.HeaderText = Properties.Resources.AmountDue;
      this.paymentMethodTextDataGridViewTextBoxColumn.HeaderText = Properties.Resources.PaymentMethod;
      this.paymentDueTextDataGridViewTextBoxColumn.HeaderText = Properties.Resources.PaymentDue;
      this.orderDetailsTextTextDataGridViewTextBoxColumn.HeaderText = Properties.Resources.Products;

      // Company data
      this.lblCompanyName.Text = $"{Properties.Resources.CompanyName} *";
      this.lblCountry.Text = $"{Properties.Resources.Country} *";
      this.lblProvince.Text = Properties.Resources.Province;
      this.lblStreet.Text = $"{Properties.Resources.Street} *";
      this.lblPostalCode.Text = $"{Properties.Resources.PostalCode} *";
      this.lblCity.Text = $"{Properties.Resources.City} *";
      this.lblPhoneNumber.Text = Properties.Resources.PhoneNumber;
      this.btnSaveCompanyData.Text = Properties.Resources.Save;
      this.btnRefreshCompanyData.Text = Properties.Resources.Refresh;

      // Accounts
      this.tsbCreateAccount.Text = Properties.Resources.CreateAccount;
      this.tsbChangePassword.Text = Properties.Resources.ChangePassword;
      this.tsbAccountSettings.Text = Properties.Resources.AccountSettings;
      this.accountTypeDataGridViewTextBoxColumn.HeaderText = Properties.Resources.AccountType;
      this.accountStatusDataGridViewTextBoxColumn.HeaderText = Properties.Resources.Status;
      this.nameDataGridViewTextBoxColumn.HeaderText = Properties.Resources.AccountName;
      this.emailDataGridViewTextBoxColumn.HeaderText = Properties.Resources.Email;

      // Status bar
      this.tsslInfo.Text = Properties.Resources.Ready;
      this.tsslServerSite.Text = GetServerSiteStateText();
      this.tsslAccountName.Text = GetAuthenticationStateText(false);

      // Downloader app
      foreach(object appDownload in this.flpDownloads.Controls)
      {
        // Every child of the downloads panel that implements ILanguage is switched to the window's
        // language code.
        ILanguage language = ((Control)appDownload) as ILanguage;
        if(language != null)
          language.SetLanguage(this.LanguageCode);
      }
    }

    /// <summary>
    /// Refreshes the system controls to language the window.
    /// </summary>
    public void RefreshLanguageSystemControls()
    {
    }

    /// <summary>
    /// Refreshes the localizable properties to language this window.
    /// </summary>
    public void RefreshLanguageLocalizable()
    {
    }
    #endregion

    #region Menu
    private void MnuExitApplication_Click(object sender, EventArgs e)
    {
      try
      {
        // Closing goes through Frm_FormClosing, which can cancel it while a download runs.
        this.Close();
      }
      catch(Exception ex)
      {
        MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
      }
    }

    private void MnuStatusBar_Click(object sender, EventArgs e)
    {
      try
      {
        // The status strip's visibility follows the menu check. OnSaveSettings stores the check,
        // and the designer binds the strip's Visible to the same setting.
        this.statusStrip.Visible = this.tsmiStatusBar.Checked;
      }
      catch(Exception ex)
      {
        MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
      }
    }

    /// <summary>
    /// Makes the scheme items behave like radio buttons. CheckOnClick has already toggled the
    /// clicked item. Only when it became checked are its siblings cleared and the scheme applied.
    /// Clicking the checked item unchecks it and changes nothing else.
    /// </summary>
    private void MnuScheme_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        ToolStripMenuItem item = sender as ToolStripMenuItem;
        if(item != null && item.Checked)
        {
          foreach(ToolStripMenuItem menu in ((ToolStripMenuItem)item.OwnerItem).DropDownItems.OfType<ToolStripMenuItem>())
          {
            if(!menu.Equals(item) && menu.Checked)
              menu.Checked = false;
          }

          // The item's Tag ("Blue", "Olive", "Silver" or "Gold") is parsed as a Schemes value.
          // Then every MDI child derived from FrmBase refreshes its appearance.
          this.Scheme = (Schemes)Enum.Parse(typeof(Schemes), item.Tag.ToString());
          foreach(Form mdiChildFrom in this.MdiChildren)
          {
            FrmBase originalFrmBase = mdiChildFrom as FrmBase;
            if(originalFrmBase != null)
              originalFrmBase.RefreshAppearance();
          }
        }
      }
      catch(Exception ex)
      {
        MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
      }
    }

    /// <summary>
    /// Uses the same radio-style check handling. The tag ("System", "en-GB" or "pl-PL") becomes the
    /// language code, and the texts are refreshed immediately.
    /// </summary>
    private void MnuLanguage_CheckedChanged(object sender, EventArgs e)
    {
      try
      {
        ToolStripMenuItem item = sender as ToolStripMenuItem;
        if(item != null && item.Checked)
        {
          foreach(ToolStripMenuItem menu in ((ToolStripMenuItem)item.OwnerItem).DropDownItems.OfType<ToolStripMenuItem>())
          {
            if(!menu.Equals(item) && menu.Checked)
              menu.Checked = false;
          }

          this.LanguageCode = item.Tag.ToString();
          this.RefreshLanguage();
        }
      }
      catch(Exception ex)
      {
        MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
      }
    }
    
    private void MnuHelpF1_Click(object sender, EventArgs e)
    {
      try
      {
        this.ShowInstructionLicenseManager();
      }
      catch(Exception ex)
      {
        MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
      }
    }

    private void MnuHomePage_Click(object sender, EventArgs e)
    {
      try
      {
        this.ShowHomePage();
      }
      catch(Exception ex)
      {
        MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
      }
    }

    private void MnuAbout_Click(object sender, EventArgs e)
    {
      try
      {
        // The dialog is modal and is disposed when it closes.
        using(FrmAbout frm = new FrmAbout())
        {
          frm.ShowDialog(this);
        }
      }
      catch(Exception ex)
      {
        MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
      }
    }
    #endregion

    #region Event handling.
    private void Frm_Load(object sender, EventArgs e)
    {
    }

    private void FrmMain_Shown(object sender, EventArgs e)
    {
      try
      {
        // When a remembered account name was restored into the box from the settings, the cursor
        // goes straight to the password.
        if(this.tstbAccountName.Text.Length > 0)
          this.tstbPassword.TextBox.Focus();
      }
      catch(Exception ex)
      {
        MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
      }
    }

    private void Frm_FormClosing(object sender, FormClosingEventArgs e)
    {
      try
      {
        // While a download runs, the user must confirm the exit, and "No" is the default button.
        // Answering No cancels the close. Answering Yes, or having no download, disposes the
        // controller and undoes the row numbering.
        if(this._controler.IsDownload)
        {
          if(MessageBox.Show(this, Properties.Resources.Msg_Warning_DownloadFile, Properties.Resources.Msg_Caption_Cancellation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
            MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
          {
            // If the form has already been disposed while the question was open, the handler
            // returns without touching the event arguments.
            if(this.IsDisposed)
              return;
            e.Cancel = true;
            return;
          }
        }

        this._controler.Dispose();
        this.Cleaner();
      }
      catch(Exception ex)
      {
        MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
      }
    }

    /// <summary>
    /// One handler serves two controls. The account name and the splitter distance are stored in
    /// the settings object here, but they are written to disk only by OnSaveSettings.
    /// </summary>
    private void UpdateSettings_Validated(object sender, EventArgs e)
    {
      try
      {
        if(sender.Equals(this.tstbAccountName))
        {
          Properties.Settings.Default.FrmMain_LastUsedAccountName = this.tstbAccountName.Text;
        }
        else if(sender.Equals(this.sc))
        {
          Properties.Settings.Default.FrmMain_SplitterDistance = this.sc.SplitterDistance;
        }
      }
      catch(Exception ex)
      {
        MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
      }
    }

    private void tstbPassword_KeyUp(object sender, KeyEventArgs e)
    {
      try
      {
        // Enter in the password box signs in, but only while signed out, so it never triggers a
        // sign-out.
        if(e.KeyCode == Keys.Return && !this._controler.IsAuthenticated)
        {
          this.tsbSignIn_Click(this.tsbSignIn, EventArgs.Empty);
        }
      }
      catch(Exception ex)
      {
        MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
      }
    }

    /// <summary>
    /// The same button signs out when authenticated and signs in otherwise. Every path, including
    /// the early returns after validation, passes through the finally block, which restores the
    /// status bar, the read-only boxes and the enabled state.
    /// </summary>
    private async void tsbSignIn_Click(object sender, EventArgs e)
    {
      try
      {
        if(this._controler.IsAuthenticated) // Sign Out
        {
          // Signing out removes the downloaders because they were built from the signed-in
          // account's application list.
          this._controler.Singout();
          this.RemoveDownloaders();
          this.tsSignIn.SuspendDrawing();
          this.tsbSignIn.Text = Properties.Resources.SignIn;
          this.tsSignIn.ResumeDrawing();
          this.tsslServerSite.Text = this.GetServerSiteStateText();
          this.tsslServerSite.Visible = false;
        }
        else // Sign In
        {
          // Validating data.
          if(this.tstbAccountName.Text.Length == 0)
          {
            MessageBox.Show(this, Properties.Resources.Msg_Warning_EnterAccountName, Properties.Resources.Msg_Caption_VerificationData, MessageBoxButtons.OK, MessageBoxIcon.Warning,
              MessageBoxDefaultButton.Button1);
            this.tstbAccountName.Focus();
            return;
          }

          if(this.tstbPassword.Text.Length == 0)
          {
            MessageBox.Show(this, Properties.Resources.Msg_Warning_EnterAccountPassword, Properties.Resources.Msg_Caption_VerificationData, MessageBoxButtons.OK,
              MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            this.tstbPassword.Focus();
            return;
          }

          this.SetEnabledControlsRequest(false);
          // Both boxes are locked while the request runs, so the credentials cannot change
          // mid-request.
          this.tstbAccountName.ReadOnly = true;
          this.tstbPassword.ReadOnly = true;

          this.tsslInfo.Text = $"{Properties.Resources.AuthenticationState_Logging}...";
          this.tsslAccountName.Text = this.GetAuthenticationStateText(true);
          this.tsProgress.Visible = true;

          // The password box is cleared only after a successful sign-in. On failure the exception
          // skips the rest, and the typed password stays in the box.
          await this._controler.Singin(this.tstbAccountName.Text, this.tstbPassword.Text);

          this.tstbPassword.Text = "";
          this.tsSignIn.SuspendDrawing();
          this.tsbSignIn.Text = Properties.Resources.SignOut;
          this.tsSignIn.ResumeDrawing();
          this.tsslServerSite.Text = this.GetServerSiteStateText();

          if(this._controler.Customer != null && !string.IsNullOrEmpty(this._controler.Customer.CountryCode))
          {
            // A customer that has a country code moves the country list to the matching entry.
            this.countriesBindingSource.Position = this.countriesBindingSource.Find("ThreeLetterISORegionName", this._controler.Customer.CountryCode);
          }
          else
          {
            // Without a stored code, the country currently shown in the combo box is written into
            // the customer.
            this.SetCustomerCountryCode();
          }

          // Load Downloads.
          this.LoadDownloaders();
          // Assigning Sort reapplies "RemainedDays DESC" to the list that has just been loaded.
          this.subscriptionsBindingSource.Sort = this.subscriptionsBindingSource.Sort;
        }
      }
      catch(Exception ex)
      {
        MessageExceptionSelector.Show(ex, this, this._controler);
      }
      finally
      {
        // This also covers an exception thrown between the SuspendDrawing and ResumeDrawing calls
        // above.
        this.tsSignIn.ResumeDrawing();
        // Refreshing the currency manager makes the bound controls read the controller again, for
        // example the customer fields and the company panel's IsRootAccount binding.
        this.mainControlerBindingSource.CurrencyManager.Refresh();
        // The box shows the current country again (Mono's combo box drops it when its list resets).
        this.cboCountries.SelectedIndex = this.countriesBindingSource.Position;

        this.tsslInfo.Text = Properties.Resources.Ready;
        this.tsProgress.Visible = false;
        this.tsslAccountName.Text = GetAuthenticationStateText(false);
        // The server label is visible only when authenticated, so a failed sign-in leaves it
        // hidden.
        this.tsslServerSite.Visible = this._controler.IsAuthenticated;
        this.tstbAccountName.ReadOnly = false;
        this.tstbPassword.ReadOnly = false;
        this.SetEnabledControlsRequest(true);
      }
    }

    private void tv_AfterSelect(object sender, TreeViewEventArgs e)
    {
      try
      {
        // Only nodes tagged with a panel change the view. The title image is looked up in the
        // image list by the node's ImageKey.
        if(e.Node.Tag != null)
        {
          Panel panel = e.Node.Tag as Panel;
          if(panel != null)
          {
            this.ShowPanel(panel);
            if(panel.Tag != null)
            {
              this.picTitle.Image = this.imgList_24x24.Images[e.Node.ImageKey];
              this.lblTitle.Text = panel.Tag.ToString();
            }
          }
        }
      }
      catch(Exception ex)
      {
        MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
      }
    }

    private void DGV_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
    {
      try
      {
        // RowIndex -1 is the header row, which gets no hover style. When the mouse leaves, the row
        // gets back the row template's style, which removes the highlight set on mouse move.
        if(e.RowIndex > -1)
        {
          DataGridView dgv = sender as DataGridView;
          dgv.Rows[e.RowIndex].DefaultCellStyle = dgv.RowTemplate.DefaultCellStyle;
        }
      }
      catch(Exception ex)
      {
        MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
      }
    }

    private void DGV_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
    {
      try
      {
        if(e.RowIndex > -1)
        {
          DataGridViewRow activeRow = (sender as DataGridView).Rows[e.RowIndex];
          // The highlight colour comes from a resource holding a colour name, resolved with
          // Color.FromName. A new style object is assigned on every mouse move.
          activeRow.DefaultCellStyle = new DataGridViewCellStyle() { BackColor = Color.FromName(Properties.Resources.RowColorMouseMove) };
        }
      }
      catch(Exception ex)
      {
        MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
      }
    }
    
    private void DGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      try
      {
        // Column 0 of each grid is its image column. Accounts get a disabled or normal icon per
        // row, and the other grids use one fixed icon.
        if(e.RowIndex > -1 && e.ColumnIndex == 0)
        {
          DataGridView dgv = sender as DataGridView;
          if(dgv.Equals(this.dgvAccounts))
          {
            Business.LicenseManagerService.Account account = dgv.Rows[e.RowIndex].DataBoundItem as Business.LicenseManagerService.Account;
            if(account != null)
            {
              if(account.IsDisabled)
                e.Value = Properties.Resources.account_disabled_16x16;
              else
                e.Value = Properties.Resources.account_16x16;
              e.FormattingApplied = true;
            }
          }
          else if(dgv.Equals(this.dgvSubscriptions))
          {
            e.Value = Properties.Resources.subscription_16x16;
            e.FormattingApplied = true;
          }
          else if(dgv.Equals(this.dgvLicenses))
          {
            e.Value = Properties.Resources.certificate_16x16;
            e.FormattingApplied = true;
          }
          else if(dgv.Equals(this.dgvOrders))
          {
            e.Value = Properties.Resources.order_16x16;
            e.FormattingApplied = true;
          }
        }
      }
      catch(Exception ex)
      {
        // If anything fails, the cell falls back to default formatting and the error is shown.
        e.FormattingApplied = false;
        MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
      }
    }

    private async Task downloader_DownloadAsyncClick(object sender, DownloadEventArgs e)
    {
      try
      {
        // An empty DownloadUrl means the controller downloads the file itself. After a
        // cancellation the partial file is deleted. After success the folder is opened if asked,
        // and the token is then cancelled. A downloader with a URL only receives the signed-in
        // account's credentials here.
        if(string.IsNullOrEmpty(e.DownloaderData.DownloadUrl))
        {
          await this._controler.Download(e);
          if(e.CancellationToken != null)
          {
            if(e.CancellationToken.IsCancellationRequested)
            {
              e.DownloaderData.DestinationFilePath.TryDelete();
              return;
            }

            // Opens the folder the file was saved to, but only if the downloader's
            // AfterDowloadOpenDirectory flag is set.
            if(((Downloader)sender).AfterDowloadOpenDirectory)
              Process.Start(e.DownloaderData.DownloadDirectoryPath);

            e.CancellationToken.Cancel();
            return;
          }
        }
        else
        {
          e.Credentials = new NetworkCredential(this._controler.AccountName, this._controler.AccountPassword);
        }
      }
      catch(Exception ex)
      {
        // On an error, a token that has not been cancelled yet is cancelled before the message is
        // shown.
        if(e.CancellationToken != null && !e.CancellationToken.IsCancellationRequested)
          e.CancellationToken.Cancel();

        MessageExceptionSelector.Show(ex, this, this._controler);
      }
    }

    private void downloader_Unauthorized(object sender, Exception e)
    {
      // The downloader raises Unauthorized when the account may not download. The user sees a
      // warning, and the exception itself is not used.
      MessageService.ShowWarning(this, Properties.Resources.Msg_Warning_YouCanNotDownloadAppDoNotHaveValidSubscription, "", 10000);
    }

    private async void tsbRefreshSubscriptions_Click(object sender, EventArgs e)
    {
      try
      {
        await this.RefreshSubscriptions();
      }
      catch(Exception ex)
      {
        MessageExceptionSelector.Show(ex, this, this._controler);
      }
    }

    private async void tsbRefreshLicenses_Click(object sender, EventArgs e)
    {
      try
      {
        // Licences come with their subscriptions, so refreshing licences reloads the
        // subscriptions. It happens only when a subscription is selected.
        if(this.tscbSubscriptions.SelectedItem != null)
        {
          await this.RefreshSubscriptions();
        }
      }
      catch(Exception ex)
      {
        MessageExceptionSelector.Show(ex, this, this._controler);
      }
    }

    private void tsbGenerateLicense_Click(object sender, EventArgs e)
    {
      try
      {
        if(this._controler.IsAuthenticated && this.tscbSubscriptions.SelectedItem != null)
        {
          // The dialog is given the subscription selected in the licences tool strip.
          using(FrmLicenseGenerator dialog = new FrmLicenseGenerator(this.tscbSubscriptions.SelectedItem))
          {
            dialog.ShowDialog(this);
          }
        }
      }
      catch(Exception ex)
      {
        MessageExceptionSelector.Show(ex, this, this._controler);
      }
    }

    private async void tsbInstallLicense_Click(object sender, EventArgs e)
    {
      try
      {
        if(this._controler.IsAuthenticated && this.tscbSubscriptions.SelectedItem != null)
        {
          Business.LicenseManagerService.Subscription subscription = (Business.LicenseManagerService.Subscription)this.tscbSubscriptions.SelectedItem;
          // Finds the current account's licence in the selected subscription. SingleOrDefault
          // throws if more than one licence has the same account name, and the handler below then
          // shows that error.
          var license = subscription.Licenses.SingleOrDefault(item => item.AccountName == this._controler.AccountName);

          if(license == null)
          {
            string msg = string.Format(Properties.Resources.Msg_Warning_AccountNotHaveLicenseInSubscription, this._controler.AccountName);
            MessageBox.Show(this, msg, Properties.Resources.Msg_Caption_VerificationData, MessageBoxButtons.OK, MessageBoxIcon.Warning, 
              MessageBoxDefaultButton.Button1);
            return;
          }

          // A licence whose DateTo is already in the past (for example, it ended yesterday) is
          // refused with its own message.
          if(license.DateTo < DateTime.Now)
          {
            string msg = string.Format(Properties.Resources.Msg_Warning_AccountNotHaveValidLicenseInSubscription, this._controler.AccountName);
            MessageBox.Show(this, msg, Properties.Resources.Msg_Caption_VerificationData, MessageBoxButtons.OK, MessageBoxIcon.Warning,
              MessageBoxDefaultButton.Button1);
            return;
          }

          // A certificate can be installed only for a licence whose status is
          // WaitingForCertificate. Any other status is refused.
          if(license.CertificateStatus != Business.LicenseManagerService.CertificateStatuses.WaitingForCertificate)
          {
            string msg = string.Format(Properties.Resources.Msg_Warning_AccountNotHaveLicenseWithCertificateInSubscription, this._controler.AccountName);
            MessageBox.Show(this, msg, Properties.Resources.Msg_Caption_VerificationData, MessageBoxButtons.OK, MessageBoxIcon.Warning,
              MessageBoxDefaultButton.Button1);
            return;
          }

          this.SetEnabledControlsRequest(false);

          this.tsProgress.Visible = true;
          this.tsslInfo.Text = $"{Properties.Resources.DownloadCertificate}...";

          await this._controler.GetCertificateRaw(license);

          // The state is restored before the modal installer opens, so the main window shows
          // "Ready" while the dialog is up. The finally block repeats it for the failure paths.
          this.tsslInfo.Text = Properties.Resources.Ready;
          this.tsProgress.Visible = false;
          this.SetEnabledControlsRequest(true);

          using(FrmCertificateInstaller dialog = new FrmCertificateInstaller(license))
          {
            dialog.ShowDialog();
          }
        }
      }
      catch(Exception ex)
      {
        MessageExceptionSelector.Show(ex, this, this._controler);
      }
      finally
      {
        this.tsslInfo.Text = Properties.Resources.Ready;
        this.tsProgress.Visible = false;
        this.SetEnabledControlsRequest(true);
      }
    }

    private async void tsbRefreshOrders_Click(object sender, EventArgs e)
    {
      try
      {
        // Orders are reloaded only when signed in. The finally block restores the state in every
        // case.
        if(this._controler.IsAuthenticated)
        {
          this.SetEnabledControlsRequest(false);

          this.tsProgress.Visible = true;
          this.tsslInfo.Text = $"{Properties.Resources.RefreshData}...";

          await this._controler.RefreshOrders();
        }
      }
      catch(Exception ex)
      {
        MessageExceptionSelector.Show(ex, this, this._controler);
      }
      finally
      {
        this.tsslInfo.Text = Properties.Resources.Ready;
        this.tsProgress.Visible = false;
        this.SetEnabledControlsRequest(true);
      }
    }

    private void tsbNewOrder_Click(object sender, EventArgs e)
    {
      try
      {
        if(this._controler.IsAuthenticated)
        {
          using(FrmOrder dialog = new FrmOrder())
          {
            // After an order is confirmed, the order list is refreshed by calling the refresh
            // handler directly. That handler is async void and is not awaited.
            if(dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
              this.tsbRefreshOrders_Click(this.tsbRefreshOrders, EventArgs.Empty);
          }
        }
      }
      catch(Exception ex)
      {
        MessageExceptionSelector.Show(ex, this, this._controler);
      }
    }

    private void subscriptionsBindingSource_ListChanged(object sender, ListChangedEventArgs e)
    {
      // Mono's grid finds its columns' fields only as it binds: the licences bind again once the subscriptions are filled.
      if(e.ListChangedType == ListChangedType.Reset)
      {
        // Clearing DataSource first forces the grid to bind again, even though the same binding
        // source is then assigned.
        this.dgvLicenses.DataSource = null;
        this.dgvLicenses.DataSource = this.licensesBindingSource;
      }
    }

    private void cboCountries_SelectionChangeCommitted(object sender, EventArgs e)
    {
      try
      {
        // SelectionChangeCommitted fires only when the user picks a country, not when code changes
        // the position. So the customer's country code changes here only on a user choice.
        this.SetCustomerCountryCode();
      }
      catch(Exception ex)
      {
        MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
      }
    }

    private async void btnRefreshCompanyData_Click(object sender, EventArgs e)
    {
      try
      {
        this.SetEnabledControlsRequest(false);
        // After the customer is reloaded, the country list moves to the customer's code if it has
        // one. Otherwise the list stays where it was.
        await this._controler.RefreshCustomer();
        if(this._controler.Customer != null && !string.IsNullOrEmpty(this._controler.Customer.CountryCode))
          this.countriesBindingSource.Position = this.countriesBindingSource.Find("ThreeLetterISORegionName", this._controler.Customer.CountryCode);
      }
      catch(Exception ex)
      {
        MessageExceptionSelector.Show(ex, this, this._controler);
      }
      finally
      {
        this.SetEnabledControlsRequest(true);
        this.mainControlerBindingSource.CurrencyManager.Refresh();
        // The box shows the current country again (Mono's combo box drops it when its list resets).
        this.cboCountries.SelectedIndex = this.countriesBindingSource.Position;
      }
    }

    private async void btnSaveCompanyData_Click(object sender, EventArgs e)
    {
      try
      {
        // Validating data.
        Control[] fields ={ this.txtCompanyName, this.txtVatId, this.txtStreet, this.txtPostalCode, this.txtCity };
        // Company name, VAT id, street, postal code and city are required, while province and
        // phone are optional. The first empty required field gets focus, and nothing is sent.
        foreach(Control field in fields)
        {
          if(field.Text.Length == 0)
          {
            MessageBox.Show(this, Properties.Resources.Msg_Warning_FillAllRequiredFields, Properties.Resources.Msg_Caption_VerificationData, MessageBoxButtons.OK,
              MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            field.Focus();
            return;
          }
        }

        this.SetEnabledControlsRequest(false);
        // The controller saves the bound customer, whose fields the text boxes have already
        // updated through their bindings.
        await this._controler.SaveCustomer();
        MessageBox.Show(this, Properties.Resources.Msg_Text_CompanyDataSaved, "", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
      }
      catch(Exception ex)
      {
        MessageExceptionSelector.Show(ex, this, this._controler);
      }
      finally
      {
        this.SetEnabledControlsRequest(true);
        this.mainControlerBindingSource.CurrencyManager.Refresh();
        // The box shows the current country again (Mono's combo box drops it when its list resets).
        this.cboCountries.SelectedIndex = this.countriesBindingSource.Position;
      }
    }

    private void tsbCreateAccount_Click(object sender, EventArgs e)
    {
      try
      {
        using(FrmCreateAccount dialog = new FrmCreateAccount())
        {
          dialog.ShowDialog(this);
          // The dialog's result is not checked; a non-null Account is the signal. A new root
          // account fills an empty account-name box and moves focus to the password. A new
          // sub-account is appended to the controller's accounts list.
          if(dialog.Account != null && dialog.Account.AccountType == Business.LicenseManagerService.AccountTypes.Root)
          {
            if(this.tstbAccountName.Text.Length == 0)
            {
              this.tstbAccountName.Text = dialog.Account.UserName;
              this.tstbPassword.Focus();
            }
          }
          else if(dialog.Account != null && dialog.Account.AccountType == Business.LicenseManagerService.AccountTypes.SubAccount)
          {
            this._controler.Accounts.Add(dialog.Account);
          }
        }
      }
      catch(Exception ex)
      {
        MessageExceptionSelector.Show(ex, this, this._controler);
      }
    }

    private void tsbChangePassword_Click(object sender, EventArgs e)
    {
      try
      {
        using(FrmChangePassword dialog = new FrmChangePassword())
        {
          dialog.ShowDialog(this);
        }
      }
      catch(Exception ex)
      {
        MessageExceptionSelector.Show(ex, this, this._controler);
      }
    }

    private void tsbAccountSettings_Click(object sender, EventArgs e)
    {
      try
      {
        using(FrmAccountSettings dialog = new FrmAccountSettings())
        {
          dialog.ShowDialog(this);
        }
        // The grid is redrawn so that CellFormatting runs again, for example to show a changed
        // disabled-account icon.
        this.dgvAccounts.Invalidate();
      }
      catch(Exception ex)
      {
        MessageExceptionSelector.Show(ex, this, this._controler);
      }
    }
    #endregion
  }
}
