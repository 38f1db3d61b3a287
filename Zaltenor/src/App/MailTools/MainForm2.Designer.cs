namespace App.MailTools
{
    internal partial class MainForm2 : Zaltenor.Forms.RibbonBaseForm, Zaltenor.MV.Interfaces.IViewerStatus, Zaltenor.MV.Interfaces.IViewer, Zaltenor.Mail.IAppModule
    {
        private void HandleFormLoad(object sender, System.EventArgs e)
        {
            Zaltenor.Toys.Context.MainForm = this;
            this.ActiveMailView().Initialize();
            if (Zaltenor.MV.AppContext.GetSettings().MainFormState == System.Windows.Forms.FormWindowState.Minimized)
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            }
            else
            {
                this.WindowState = Zaltenor.MV.AppContext.GetSettings().MainFormState;
            }
            if (this.WindowState != System.Windows.Forms.FormWindowState.Maximized)
            {
                this.Location = Zaltenor.MV.AppContext.GetSettings().MainFormLocation;
                this.Size = Zaltenor.MV.AppContext.GetSettings().MainFormSize;
            }
            navBar.Size = new System.Drawing.Size(Zaltenor.MV.AppContext.GetSettings().SplitterPosition, navBar.Size.Height);
            mailGroup.NavigationPaneVisible = Zaltenor.MV.AppContext.GetSettings().nbgMailVisible;
            filterEditorGroup.NavigationPaneVisible = Zaltenor.MV.AppContext.GetSettings().nbgFilterEditorVisible;
            favoritesGroup2.NavigationPaneVisible = Zaltenor.MV.AppContext.GetSettings().nbgFavoritesVisible;
            DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel.SkinName = Zaltenor.MV.AppContext.GetSettings().Skin;
            if (Zaltenor.MV.AppContext.GetSettings().CompactUIModeForced)
            {
                DevExpress.LookAndFeel.UserLookAndFeel.ForceCompactUIMode(true, false);
            }
            if (Zaltenor.MV.AppContext.GetSettings().Skin == App.Resources.StringTable.CachedString1553())
            {
                if (Zaltenor.MV.AppContext.GetSettings().CompactUIModeForced)
                {
                    DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(DevExpress.LookAndFeel.SkinSvgPalette.WXICompact.Calmness);
                }
                else
                {
                    DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(DevExpress.LookAndFeel.SkinSvgPalette.WXI.Calmness);
                }
            }
            switch (Zaltenor.MV.AppContext.GetSettings().StartupBarGroup)
            {
                case 2:
                    navBar.ActiveGroup = favoritesGroup2;
                    break;
                case 3:
                    navBar.ActiveGroup = filterEditorGroup;
                    break;
                default:
                    navBar.ActiveGroup = mailGroup;
                    break;
            }
            plainTextBodyItem.Down = Zaltenor.MV.AppContext.GetSettings().UsePlainTextBody;
            bool editionMatches = string.Compare(Zaltenor.MV.AppContext.GetCommandLineProcessor().Edition, App.Resources.StringTable.CachedString200()) == 0;
            bool restricted = false;
            if (editionMatches)
            {
                restricted = true;
            }
            this.ApplyPolicyRestrictions(restricted);
            this.LoadSignatureSetting();
        }
        private void LoadSignatureSetting()
        {
            try
            {
                string value = null;
                Microsoft.Win32.RegistryKey key = null;
                string keyPath = App.Resources.StringTable.CachedString64() + System.IO.Path.Combine(System.Windows.Forms.Application.CompanyName, System.Windows.Forms.Application.ProductName);
                key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyPath, true);
                if (key != null)
                {
                    value = (key.GetValue(App.Resources.StringTable.CachedString1554()) ?? string.Empty).ToString();
                    if (!string.IsNullOrEmpty(value))
                    {
                        key.DeleteValue(App.Resources.StringTable.CachedString1554());
                    }
                }
                if (!string.IsNullOrEmpty(value))
                {
                    Zaltenor.MV.AppContext.GetSettings().AddSignature = System.Convert.ToBoolean(value);
                }
            }
            catch (System.Exception ex)
            {
                using (Zaltenor.Toys.Log log = new Zaltenor.Toys.Log(App.Resources.StringTable.CachedString1555()))
                {
                    log.Error(App.Resources.StringTable.CachedString1556(), ex);
                }
            }
        }
        private void ApplyPolicyRestrictions(bool restricted)
        {
            System.Collections.Generic.IList<string> hiddenFeatures = Zaltenor.MV.AppContext.GetCommandLineProcessor().HiddenFeatures;
            if (hiddenFeatures == null)
            {
                try
                {
                    string value = null;
                    string keyPath = App.Resources.StringTable.CachedString64() + System.IO.Path.Combine(System.Windows.Forms.Application.CompanyName, System.Windows.Forms.Application.ProductName);
                    Microsoft.Win32.RegistryKey subKey = null;
                    Microsoft.Win32.RegistryKey baseKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32);
                    try
                    {
                        subKey = baseKey.OpenSubKey(keyPath, Microsoft.Win32.RegistryKeyPermissionCheck.ReadSubTree, System.Security.AccessControl.RegistryRights.QueryValues | System.Security.AccessControl.RegistryRights.ReadPermissions);
                    }
                    catch
                    {
                    }
                    if (subKey == null)
                    {
                        baseKey.Close();
                        baseKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Registry32);
                        subKey = baseKey.OpenSubKey(keyPath, Microsoft.Win32.RegistryKeyPermissionCheck.ReadSubTree, System.Security.AccessControl.RegistryRights.QueryValues | System.Security.AccessControl.RegistryRights.ReadPermissions);
                    }
                    if (subKey != null)
                    {
                        value = (subKey.GetValue(App.Resources.StringTable.CachedString1557()) ?? string.Empty).ToString();
                    }
                    if (!string.IsNullOrEmpty(value))
                    {
                        hiddenFeatures = new System.Collections.Generic.List<string>(value.Split(','));
                    }
                }
                catch
                {
                }
            }
            Zaltenor.MV.AppContext.GetSettings().CopyPasteEmails = true;
            Zaltenor.MV.AppContext.GetSettings().DragAndDropEmails = true;
            Zaltenor.MV.AppContext.GetSettings().ReplyEnabled = true;
            Zaltenor.MV.AppContext.GetSettings().ForwardEnabled = true;
            Zaltenor.MV.AppContext.GetSettings().DeleteMailEnabled = true;
            if (hiddenFeatures != null)
            {
                if (hiddenFeatures.Contains(App.Resources.StringTable.CachedString1558()))
                {
                    ((DevExpress.XtraLayout.Utils.BaseItemCollection)this.ActiveMailView().GetLayoutControl().Items)[1].Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
                if (hiddenFeatures.Contains(App.Resources.StringTable.CachedString1559()))
                {
                    navBar.Groups[0].Visible = false;
                }
                if (hiddenFeatures.Contains(App.Resources.StringTable.CachedString1560()))
                {
                    navBar.Groups[1].Visible = false;
                }
                if (hiddenFeatures.Contains(App.Resources.StringTable.CachedString1561()))
                {
                    favoritesStore.FavoritesItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    navBar.Groups[2].Visible = false;
                }
                if (hiddenFeatures.Contains(App.Resources.StringTable.CachedString1562()))
                {
                    foreach (DevExpress.XtraBars.Ribbon.RibbonPage page in mainRibbon.Pages)
                    {
                        page.Visible = false;
                    }
                }
                if (hiddenFeatures.Contains(App.Resources.StringTable.CachedString1563()))
                {
                    mainRibbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
                }
                if (hiddenFeatures.Contains(App.Resources.StringTable.CachedString1564()))
                {
                    mailSearchGroup.Visible = false;
                }
                if (hiddenFeatures.Contains(App.Resources.StringTable.CachedString1565()))
                {
                    mainRibbon.AllowCustomization = false;
                }
                if (hiddenFeatures.Contains(App.Resources.StringTable.CachedString1566()))
                {
                    optionsPageGroup.Visible = false;
                }
                if (hiddenFeatures.Contains(App.Resources.StringTable.CachedString1567()))
                {
                    backstageOpenTab.Visible = false;
                }
                if (hiddenFeatures.Contains(App.Resources.StringTable.CachedString1568()))
                {
                    Zaltenor.MV.AppContext.GetSettings().ReplyEnabled = false;
                    replyButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    replyAllButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
                else
                {
                    Zaltenor.MV.AppContext.GetSettings().ReplyEnabled = true;
                }
                if (hiddenFeatures.Contains(App.Resources.StringTable.CachedString1569()))
                {
                    Zaltenor.MV.AppContext.GetSettings().ForwardEnabled = false;
                    forwardButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    forwardMenuButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
                else
                {
                    Zaltenor.MV.AppContext.GetSettings().ForwardEnabled = true;
                }
                if (hiddenFeatures.Contains(App.Resources.StringTable.CachedString1568()) && hiddenFeatures.Contains(App.Resources.StringTable.CachedString1569()))
                {
                    mailRespondGroup.Visible = false;
                }
                if (hiddenFeatures.Contains(App.Resources.StringTable.CachedString1570()))
                {
                    backstagePrintItem.Visible = false;
                    backstagePrintPreviewItem.Visible = false;
                }
                if (hiddenFeatures.Contains(App.Resources.StringTable.CachedString1571()))
                {
                    exportPage.Visible = false;
                    exportMailItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
                if (hiddenFeatures.Contains(App.Resources.StringTable.CachedString1572()))
                {
                    moveButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    flagButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    saveMailBarItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    junkButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
                if (hiddenFeatures.Contains(App.Resources.StringTable.CachedString1573()))
                {
                    Zaltenor.MV.AppContext.GetSettings().DeleteMailEnabled = false;
                    deleteButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
                else
                {
                    Zaltenor.MV.AppContext.GetSettings().DeleteMailEnabled = true;
                }
                if (hiddenFeatures.Contains(App.Resources.StringTable.CachedString1574()))
                {
                    categoryButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
                if (hiddenFeatures.Contains(App.Resources.StringTable.CachedString1575()))
                {
                    connectItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
                if (hiddenFeatures.Contains(App.Resources.StringTable.CachedString1576()))
                {
                    Zaltenor.MV.AppContext.GetSettings().CopyPasteEmails = false;
                }
                if (hiddenFeatures.Contains(App.Resources.StringTable.CachedString1577()))
                {
                    Zaltenor.MV.AppContext.GetSettings().DragAndDropEmails = false;
                }
            }
        }
        private void SelectExportProfile(Zaltenor.Export.ExportProfile profile)
        {
            this.SetExportProfile(profile);
            int index = ExportProfileCombo().Items.IndexOf(profile.Name);
            if (index == -1)
            {
                index = 0;
            }
            this.SetExportProfileIndex(index);
        }
        private void ReloadExportProfiles()
        {
            ExportProfileCombo().Items.Clear();
            string[] profiles = Zaltenor.Export.ExportManager.Profiles;
            foreach (string profileName in profiles)
            {
                ExportProfileCombo().Items.Add(profileName);
            }
            if (profiles.Length != 0)
            {
                string lastUsed = Zaltenor.MV.AppContext.GetSettings().ExportMailFormLastUsedProfile;
                this.SetExportProfile(Zaltenor.Export.ExportManager.GetProfile(lastUsed));
                if (GetExportProfile() == null)
                {
                    this.SetExportProfile(Zaltenor.Export.ExportManager.GetProfile(profiles[0]));
                }
                this.SelectExportProfile(GetExportProfile());
            }
        }
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ExportProfileCombo()
        {
            return (DevExpress.XtraEditors.Repository.RepositoryItemComboBox)exportProfileEdit.Edit;
        }
        private int SelectedExportProfileIndex()
        {
            DevExpress.XtraEditors.Repository.RepositoryItemComboBox combo = exportProfileEdit.Edit as DevExpress.XtraEditors.Repository.RepositoryItemComboBox;
            if (combo == null)
            {
                return -1;
            }
            return combo.Items.IndexOf(exportProfileEdit.EditValue);
        }
        private void SetExportProfileIndex(int index)
        {
            if (index < ExportProfileCombo().Items.Count)
            {
                exportProfileEdit.EditValue = ExportProfileCombo().Items[index];
            }
        }
        private string SelectedExportProfileName()
        {
            return exportProfileEdit.EditValue.ToString();
        }
        private void HandleMailDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            System.Windows.Forms.DataObject data = e.Data as System.Windows.Forms.DataObject;
            Zaltenor.Toys.Action action = null;
            if (e.Data.GetDataPresent(Zaltenor.Mail.DragAndDrop.HeaderDropFormat))
            {
                action = new Zaltenor.MV.Actions.ActionEnumMails(Zaltenor.Mail.DragAndDrop.ParseHeaders(e.Data, Zaltenor.MV.AppContext.GetSettings().DateFormat), MailList);
            }
            else if (data.GetDataPresent(Zaltenor.Mail.DragAndDrop.LinkDropFormat))
            {
                Zaltenor.Mail.MailLink[] links = Zaltenor.Mail.DragAndDrop.ParseLinks(e.Data, Zaltenor.MV.AppContext.GetSettings().DateFormat);
                ((System.Collections.Generic.ICollection<Zaltenor.Mail.MailHeader>)Zaltenor.MV.AppContext.GetViewer().MailList).Clear();
                ScheduleJob(new App.Explorer.MailLinkOpenJob(links, true));
            }
            else if (data.ContainsFileDropList())
            {
                string[] files = Zaltenor.Mail.DragAndDrop.ParseFiles(data);
                ((System.Collections.Generic.ICollection<Zaltenor.Mail.MailHeader>)Zaltenor.MV.AppContext.GetViewer().MailList).Clear();
                ScheduleJob(new App.Explorer.PathListOpenJob(files));
            }
            if (action != null)
            {
                action.Run();
            }
        }
        private void HandleMailDragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            System.Windows.Forms.DataObject data = e.Data as System.Windows.Forms.DataObject;
            System.Windows.Forms.DragDropEffects effect = System.Windows.Forms.DragDropEffects.None;
            string[] formats = e.Data.GetFormats();
            if (System.Array.IndexOf<string>(formats, Zaltenor.Mail.DragAndDrop.HeaderDropFormat) >= 0)
            {
                effect = System.Windows.Forms.DragDropEffects.Link;
            }
            else if (System.Array.IndexOf<string>(formats, Zaltenor.Mail.DragAndDrop.LinkDropFormat) >= 0)
            {
                effect = System.Windows.Forms.DragDropEffects.Link;
            }
            else if (data.ContainsFileDropList() && Zaltenor.Mail.DragAndDrop.ParseFiles(data).Length > 0)
            {
                effect = System.Windows.Forms.DragDropEffects.Link;
            }
            e.Effect = effect;
        }
        private void HandleFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            e.Cancel = true;
            this.CloseMainForm(true);
        }
        private void HandleExportProfileChanged(object sender, System.EventArgs e)
        {
            string profileName = SelectedExportProfileName();
            this.LoadExportProfile(profileName);
            Zaltenor.MV.AppContext.GetSettings().ExportMailFormLastUsedProfile = profileName;
        }
        private void LoadExportProfile(string profileName)
        {
            Zaltenor.Export.ExportProfile profile = Zaltenor.Export.ExportManager.GetProfile(profileName);
            if (profile != null)
            {
                this.SetExportProfile(profile);
                this.SelectExportProfile(this.GetExportProfile());
            }
        }
        private void HandleRefreshClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GetMailListView().RotateAndSaveLayout();
        }
        private void HandleSaveHistoryClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GetMailListView().FlipAndSaveLayout();
        }
        private void HandleShowIndicatorClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GetMailListView().GetGridView().OptionsView.ShowIndicator = showIndicatorItem.Checked;
        }
        private void HandleFavoritesShown(object sender, System.EventArgs e)
        {
            Zaltenor.MV.AppContext.GetSettings().nbgFavoritesVisible = true;
            favoritesView.RefreshSelectionIfVisible();
        }
        private void HandleFavoritesHidden(object sender, System.EventArgs e)
        {
            Zaltenor.MV.AppContext.GetSettings().nbgFavoritesVisible = false;
            favoritesStore.RefreshFolderTree();
        }
        private void HandleSearchTextChanged(object sender, System.EventArgs e)
        {
            if (isClosing)
            {
                return;
            }
            this.RunSearch();
        }
        private void HandleSearchClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.RunSearch();
        }
        private void RunSearch()
        {
            searchText = (string)searchEdit.EditValue;
            this.AddSearchTerm(searchText);
            this.GetSearchForm().SetSearchText(searchText);
            this.GetSearchForm().SetSearchOptions(this.GetSearchForm().GetSearchOptions() | Zaltenor.Mail.SearchOptions.Subject | Zaltenor.Mail.SearchOptions.FromDisplayName);
            this.StartSearch(false);
        }
        public void AddSearchTerm(string term)
        {
            if (string.IsNullOrEmpty(term))
            {
                return;
            }
            DevExpress.XtraEditors.Repository.RepositoryItemComboBox combo = searchEdit.Edit as DevExpress.XtraEditors.Repository.RepositoryItemComboBox;
            if (combo.Items.Contains(term))
            {
                isClosing = true;
                searchEdit.EditValue = term;
                isClosing = false;
                return;
            }
            combo.Items.Insert(0, term);
            while (combo.Items.Count > 10)
            {
                combo.Items.RemoveAt(combo.Items.Count - 1);
            }
            isClosing = true;
            searchEdit.EditValue = term;
            isClosing = false;
            this.GetSearchForm().AddHistoryItem(term);
        }
        public void LoadSearchHistory()
        {
            if (Zaltenor.MV.AppContext.GetSettings().SearchHistory != null && Zaltenor.MV.AppContext.GetSettings().SearchHistory.Count > 0)
            {
                (searchEdit.Edit as DevExpress.XtraEditors.Repository.RepositoryItemComboBox).Items.AddRange(Zaltenor.MV.AppContext.GetSettings().SearchHistory);
                this.GetSearchForm().GetSearchCombo().Properties.Items.AddRange(Zaltenor.MV.AppContext.GetSettings().SearchHistory);
            }
        }
        public void SaveSearchHistory()
        {
            if (Zaltenor.MV.AppContext.GetSettings().SearchHistory == null)
            {
                Zaltenor.MV.AppContext.GetSettings().SearchHistory = new System.Collections.Specialized.StringCollection();
            }
            Zaltenor.MV.AppContext.GetSettings().SearchHistory.Clear();
            for (int i = 0; i < this.GetSearchForm().GetSearchCombo().Properties.Items.Count; i++)
            {
                Zaltenor.MV.AppContext.GetSettings().SearchHistory.Add(this.GetSearchForm().GetSearchCombo().Properties.Items[i] as string);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
