/*
 * Edits one ExportProfile in a vertical property grid. On Load the format and attachment-filter
 * lists are filled, editor handlers and dialogs are wired, and SyncProfileToControl copies the
 * profile into the rows, building child rows for each PropertyStorage through LoadProperties.
 * Combo handlers write the chosen item text into the row, show or hide dependent rows and, for a
 * new format, rebuild its property rows from defaults and reapply the format's grouping rule.
 * SyncControlToProfile, called by AcceptChanges, reads the rows back, turning combo positions into
 * enum values and localized pairs into their untranslated names. The format, zip-target and
 * grouping handlers read CurrentProfile, so it is expected to be set before the user edits.
 */
#pragma warning disable 618
using System;using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Specialized;
using Zaltenor.Forms;
using Zaltenor.Toys;
using Zaltenor.Export.PickControls;
using Zaltenor.Export.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace Zaltenor.Export.Controls
{
	/// <summary>
	/// Grid editor for an ExportProfile that also implements INotifiedControl; of that interface,
	/// only AcceptChanges does any work here, copying the grid back into CurrentProfile.
	/// </summary>
	public class ExportProfileEditor2 : BaseControl, INotifiedControl
	{
		private ExportProfile _current_profile = null;
		/// <summary>
		/// Profile shown and edited by the control. Load reads it into the grid when it is not
		/// null, and AcceptChanges and the format, zip-target and grouping handlers use it
		/// directly.
		/// </summary>
		public ExportProfile CurrentProfile
		{
			get { return _current_profile; }
			set { _current_profile = value; }
		}
		/// <summary>
		/// UpdateGroupCombo sets this and OnUpdateGroupComboValue reads it, so the grouping rule
		/// follows the last recognised format passed to UpdateGroupCombo.
		/// </summary>
		private ExportFormat frm;
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRowName;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRowTarget;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRowFormat;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRowAttach;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRowAttachmentFileTypes;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRowZipTarget;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRowGroup;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRowGroup;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRowNaming;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRowPickString;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRowEmptyName;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRowFillEmpty;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRowGroupNaming;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRowStore;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRowStore;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRowPredefinedFolder;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRowZipStoreFile;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRowMisc;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxFormat;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxAttach;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxStore;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxExistFiles;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxGroup;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxNaming;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxEmptyName;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxRootFolder;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditPredefinedRootFolder;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditPickString;
		private SansWheelVGridControl vGridControl1;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditZipTarget;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditZipStore;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditPredefinedFile;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxAttachmentFileTypes;
        private EditorRow editorRowAttachmentLabel;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditAttachmentLabel;
        /// <summary>
        /// Used by FilterListContainsFolder to reduce a filter entry to the name by which two
        /// entries are compared.
        /// </summary>
        private ExportHelper exportHelper = new ExportHelper();

		/// <summary>
		/// Конструктор без параметров
		/// </summary>
		public ExportProfileEditor2()
		{
			// Builds the grid, its rows and its editors with designer texts. The combo handlers,
			// dialogs and profile values are attached later, in ExportProfileEditor2_Load.
			InitializeComponent();
		}

		/// <summary>
		/// Предотвращаем изменение комбобоксов на VGrid от скролла колесом мыши
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
		}

        /// <summary>
        /// Working copy of the format's properties. It is cloned from the profile on Load and
        /// replaced by the format's defaults when another format is chosen. SyncControlToProfile
        /// fills it from the format child rows and assigns it to the profile.
        /// </summary>
        private PropertyStorage _formatPS = null;
		/// <summary>
		/// Загрузка формы
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ExportProfileEditor2_Load(object sender, EventArgs e)
		{
			//вставляем в комбо допустимые форматы вывода
            repositoryItemComboBoxFormat.Items.Clear();
            // The format combo lists the entries of ExportManager.SupportedFormats in their order.
            // SyncProfileToControl finds the profile's format by this text and falls back to the
            // first entry.
            foreach (string f in ExportManager.SupportedFormats)
            {
                repositoryItemComboBoxFormat.Items.Add(f);
            }
            //Настраиваем обработку выбора элементов в подэлементах основной настройки экспорта
            repositoryItemComboBoxGroup.SelectedIndexChanged += new EventHandler(comboBoxGroup_SelectedIndexChanged);
            // These handlers sit on repository items, so at run time the sender is the in-place
            // editor the grid creates. Each handler casts sender to read SelectedIndex, Text or
            // Checked.
            repositoryItemComboBoxFormat.SelectedIndexChanged += new EventHandler(comboBoxFormat_SelectedIndexChanged);
            repositoryItemComboBoxEmptyName.SelectedIndexChanged += new EventHandler(comboBoxInvalidName_SelectedIndexChanged);
            repositoryItemComboBoxNaming.SelectedIndexChanged += new EventHandler(comboBoxNaming_SelectedIndexChanged);
            repositoryItemCheckEditZipTarget.CheckedChanged += new EventHandler(checkEditZipTarget_CheckedChanged);
            repositoryItemComboBoxStore.SelectedIndexChanged += new EventHandler(comboBoxStore_SelectedIndexChanged);

            //Создаем диалоги выбора значений для подэлементов
			CreateSelectFolderButtonDialog(repositoryItemButtonEditPredefinedRootFolder);
			CreatePickStringButtonDialog(repositoryItemButtonEditPickString);
            CreateSelectFileButtonDialog(repositoryItemButtonEditPredefinedFile);
            // The file-type combo is passed in as a button edit, so its second button opens the
            // filter list editor. FillAttachmentFileTypes then fills the combo before any profile
            // value is matched against it.
            CreateAttachmentFileTypesDialog(repositoryItemComboBoxAttachmentFileTypes);
            FillAttachmentFileTypes();

            //Загружаем профиль экспорта, если есть, иначе пустые
			if (null != CurrentProfile)
			{
				// SyncProfileToControl runs first because it may replace empty FormatProperties
				// with the format's defaults. Cloning afterwards puts those defaults into
				// _formatPS as well.
				SyncProfileToControl(CurrentProfile);
				_formatPS = (PropertyStorage)this.CurrentProfile.FormatProperties.Clone();
			}
			else
			{
				// With no profile, the grid keeps its designer values and _formatPS starts empty.
				_formatPS = new PropertyStorage();
			}
			
			//Показываем/скрываем набор полей для файлов групп сообщений и прочее по группировке сообщений, чтобы не отображать ненужные настройки
			int idex = repositoryItemComboBoxGroup.Items.IndexOf(editorRowGroup.Properties.Value.ToString());
			this.SetGroupVisiblity(idex);
		}

        /// <summary>
        /// Заполняем список фильтров вложений
        /// </summary>
        public void FillAttachmentFileTypes()
        {
            //Заполнение значениями из профиля здесь не производится
            repositoryItemComboBoxAttachmentFileTypes.Items.Clear();
            //Заполняем список фильтров для вложений		
            Dictionary<string, string> fileTypesList = ExportManager.GetAttachmentFileTypes.AttachmentTypesList;
            // The combo was cleared above, so a missing dictionary leaves it empty rather than
            // holding old entries.
            if (fileTypesList == null)
            {
                return;
            }
            string filterString;
            // Each entry is shown as its key followed by its value in brackets. For example, key
            // Images with value *.jpg;*.png gives Images(*.jpg;*.png). FilterListContainsFolder
            // later matches these texts by filter name.
            foreach (KeyValuePair<string, string> p in fileTypesList)
            {
                filterString = string.Empty;
                filterString = string.Format("{0}({1})", p.Key, p.Value);
                repositoryItemComboBoxAttachmentFileTypes.Items.Add(filterString);
            }
        }

		/// <summary>
		/// Настройка отображения полей для файлов групп и прочего, не относящегося когда группировки нет
		/// </summary>
		/// <param name="idx"></param>
		public void SetGroupVisiblity(int idx)
		{
			// -1, meaning no matching item, is treated as option 0.
			if (idx == -1)
			{
					idx = 0;
			}
            // Only option 1, all messages in one file, shows the single-file name row and hides
            // per-message naming. Options 0 and 2 do the opposite.
            bool isSingleVisible = !(idx == 1);
            editorRowGroupNaming.Visible = !isSingleVisible;
            editorRowNaming.Visible = isSingleVisible;
		}

        /// <summary>
        /// Обновление локализованных строк
        /// </summary>
        protected override void _UpdateLocalization()
        {
            // The Tags set here are strings, which vGridControl1_FocusedRowChanged shows as help
            // text. Rows built by LoadProperties carry a Property as their Tag instead.
            TagHelper.InitTagHelp();
            editorRowName.Tag = Localizer.PE_Help_editorRowname;
            editorRowFormat.Tag = Localizer.PE_Help_editorRowFormat;
            editorRowAttach.Tag = Localizer.PE_Help_editorRowAttach;
            editorRowAttachmentFileTypes.Tag = Localizer.PE_Help_editorRowAttachFileTypes;
            editorRowAttachmentLabel.Tag = Localizer.PE_Help_editorRowAttachmentLabel;
            editorRowZipTarget.Tag = Localizer.PE_Help_editorRowZipTarget;
            editorRowGroup.Tag = Localizer.PE_Help_editorRowGroup;
            editorRowStore.Tag = Localizer.PE_Help_editorRowStore;
            editorRowNaming.Tag = Localizer.PE_Help_editorRowNaming;
            editorRowPickString.Tag = Localizer.PE_Help_editorRowPickString;
            editorRowEmptyName.Tag = Localizer.PE_Help_editorRowEmptyName;
            editorRowPredefinedFolder.Tag = Localizer.PE_Help_editorRowPredefinedFolder;
            editorRowFillEmpty.Tag = Localizer.PE_Help_editorRowFillEmpty;

            editorRowName.Properties.Caption = Localizer.PE_Caption_editorRowName;
            categoryRowTarget.Properties.Caption = Localizer.PE_Caption_categoryRowTarget; 
            editorRowFormat.Properties.Caption = Localizer.PE_Caption_editorRowFormat;
            editorRowAttach.Properties.Caption = Localizer.PE_Caption_editorRowAttach;
            editorRowAttachmentFileTypes.Properties.Caption = Localizer.PE_Caption_editorRowAttachFileTypes;
            editorRowAttachmentLabel.Properties.Caption = Localizer.PE_Caption_editorRowAttachmentLabel;
            editorRowZipTarget.Properties.Caption = Localizer.PE_Caption_editorRowZipTarget;
            categoryRowGroup.Properties.Caption = Localizer.PE_Caption_categoryRowGroup;
            editorRowGroup.Properties.Caption = Localizer.PE_Caption_editorRowGroup;
            editorRowNaming.Properties.Caption = Localizer.PE_Caption_editorRowNaming;
            editorRowGroupNaming.Properties.Caption = Localizer.PE_Caption_editorRowNaming;
            editorRowPickString.Properties.Caption = Localizer.PE_Caption_editorRowPickString;
            editorRowEmptyName.Properties.Caption = Localizer.PE_Caption_editorRowEmptyName;
            editorRowFillEmpty.Properties.Caption = Localizer.PE_Caption_editorRowFillEmpty;
            categoryRowStore.Properties.Caption = Localizer.PE_Caption_categoryRowStore;
            editorRowStore.Properties.Caption = Localizer.PE_Caption_editorRowStore;
            editorRowPredefinedFolder.Properties.Caption = Localizer.PE_Caption_editorRowPredefinedFolder;
            editorRowZipStoreFile.Properties.Caption = Localizer.PE_Caption_editorRowZipStoreFile;
            categoryRowMisc.Properties.Caption = Localizer.PE_Caption_categoryRowMisc;

            // Item order in these lists matters. Store and group positions are cast to epStore and
            // epMethod. In SyncMethodToProfile, naming positions 0, 1 and 2 map to Source, Subject
            // and Custom, and empty-name positions 0 and 1 map to Ask and Fill. Rows hold item
            // text, so a value set before a list is rebuilt with other texts no longer matches by
            // IndexOf and falls to the default position.
            repositoryItemComboBoxStore.Items.Clear();
            repositoryItemComboBoxStore.Items.AddRange(new object[] { 
                Localizer.PE_Item_Folder,
                Localizer.PE_Item_Zip
            });
            repositoryItemComboBoxExistFiles.Items.Clear();
            repositoryItemComboBoxExistFiles.Items.AddRange(new object[] { 
                Localizer.PE_Item_Rewrite,
                Localizer.PE_Item_Ask,
                Localizer.PE_Item_AddSuffix
            });

            repositoryItemComboBoxGroup.Items.Clear();
            repositoryItemComboBoxGroup.Items.AddRange(new object[] { 
                Localizer.PE_Item_SeparateFile,
                Localizer.PE_Item_SingleFile,
                Localizer.PE_Item_SeparateFolder
            });

            repositoryItemComboBoxNaming.Items.Clear();
            repositoryItemComboBoxNaming.Items.AddRange(new object[] { 
                Localizer.PE_Item_OrigFilename,
                Localizer.PE_Item_Subject,
                Localizer.PE_Item_CustomNamingSchema
            });

            repositoryItemComboBoxEmptyName.Items.Clear();
            repositoryItemComboBoxEmptyName.Items.AddRange(new object[] { 
                Localizer.PE_Item_Ask,
                Localizer.PE_Item_FillIndex
            });

            repositoryItemComboBoxRootFolder.Items.Clear();
            repositoryItemComboBoxRootFolder.Items.AddRange(new object[] { 
                Localizer.PE_Item_PromptFolder,
                Localizer.PE_Item_PredefinedFolder
            });

            // NullText is what a button editor shows while its row value is null. LoadProperties
            // sets that null for empty paths.
            repositoryItemButtonEditPredefinedRootFolder.NullText = Localizer.Export_PromptIfNotDefined;
            repositoryItemButtonEditPredefinedFile.NullText = Localizer.Export_PromptIfNotDefined;
            repositoryItemButtonEditZipStore.NullText = Localizer.Export_PromptIfNotDefined;
            // Calls the focus handler directly with the current row so the help panel is redrawn
            // in the new language.
            vGridControl1_FocusedRowChanged(this, new DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventArgs(vGridControl1.FocusedRow, null));

        }
		/// <summary>
		/// Синхронизация профиля с контроллом
		/// </summary>
		/// <param name="profile"></param>
		public void SyncControlToProfile(ExportProfile profile)
		{
			//gather table
			profile.Name = editorRowName.Properties.Value.ToString();
			// Name and Format call ToString on the row values, so both rows need a value here.
			// Each format child row holds either a LocalizedItemPair, stored by its untranslated
			// Name, or a plain value stored as text. Either way it is keyed by the row's FieldName
			// in _formatPS.
			profile.Format = editorRowFormat.Properties.Value.ToString();
			foreach(BaseRow r in editorRowFormat.ChildRows)
			{
				//set sign of enumerated type
				string _m = string.Empty;
				Localizer.LocalizedItemPair p = r.Properties.Value as Localizer.LocalizedItemPair;
				if (null != p)
				{
					_m = p.Name;
				}
				else
				{
					_m = r.Properties.Value.ToString();
				}

				_formatPS.SetPropertyValue(r.Properties.FieldName,_m);
			}

			profile.FormatProperties = _formatPS;
			// Attachments and grouping are written before storage. SyncAttachmentsToProfile calls
			// ToString on the file-type row, so that row needs a value.
			SyncAttachmentsToProfile(profile);
			SyncMethodToProfile(profile);

            // Store defaults to Folder. The chosen text's position in the store combo gives the
            // enum value, so the second item gives value 1. Text not in the list is parsed as an
            // epStore name instead, and a failed parse leaves Folder.
            ExportProfile.epStore st = ExportProfile.epStore.Folder;
            {
                if (editorRowStore.Properties.Value != null)
                {
                    string value_string = (editorRowStore.Properties.Value??string.Empty).ToString();
                    int store_index = repositoryItemComboBoxStore.Items.IndexOf(value_string);
                    try
                    {
                        st = store_index >= 0 ? (ExportProfile.epStore)store_index : (ExportProfile.epStore)Enum.Parse(typeof(ExportProfile.epStore), value_string);
                    }
                    catch { }
                }
                profile.Store = st;
            }
            // Both check rows are unboxed with a cast, so they rely on SyncProfileToControl having
            // put a bool in them.
            profile.AttachmentLabel = (bool)editorRowAttachmentLabel.Properties.Value;
            profile.ZipTarget = (bool)editorRowZipTarget.Properties.Value;
            // Zip, misc and store child rows were built by LoadProperties, so each FieldName is a
            // key of the matching PropertyStorage. When the zip box is unchecked its child rows
            // are cleared, and this loop writes nothing.
            foreach (BaseRow r in editorRowZipTarget.ChildRows)
            {
                profile.ZipProperties.SetPropertyValue(r.Properties.FieldName,
                    GetValueToStore(r.Properties.Value));
            }
            foreach(BaseRow r in categoryRowMisc.ChildRows)
            {
                profile.MiscProperties.SetPropertyValue(r.Properties.FieldName,
                    GetValueToStore(r.Properties.Value));
            }
            foreach (BaseRow r in editorRowStore.ChildRows)
            {
                profile.StoreProperties.SetPropertyValue(r.Properties.FieldName,
                    GetValueToStore(r.Properties.Value));	
            }
		}

        /// <summary>
        /// Converts a row value to the text stored in a PropertyStorage. A LocalizedItemPair gives
        /// its Name, null gives an empty string, and anything else gives its ToString. For example,
        /// a checked box gives True, which bool.Parse in LoadProperties reads back.
        /// </summary>
        private string GetValueToStore(object StoredValue)
        {
            string s = string.Empty;
            Localizer.LocalizedItemPair p = StoredValue as Localizer.LocalizedItemPair;
            if (null != p)
            {
                s = p.Name;
            }
            else 
            {
                s = (StoredValue??string.Empty).ToString();
            }
            return s;
        }

		/// <summary>
		/// Синхронизация вкладки "Вложения" с контроллом
		/// </summary>
		/// <param name="profile"></param>
		private void SyncAttachmentsToProfile(ExportProfile profile)
		{
			// Reads the attachment row as an ExportAttachmentAction by its description text. A
			// null row, or a null result from ParseDescription, ends as DoNotExport.
			Enum policy = null;
			if (editorRowAttach.Properties.Value!=null)
			{
				string _m  = string.Empty;
				Localizer.LocalizedItemPair p = editorRowAttach.Properties.Value as Localizer.LocalizedItemPair;
				if (null == p)
				{
					_m = (editorRowAttach.Properties.Value??string.Empty).ToString();
				}
				else
				{
					_m = p.Name;
				}
				//set sign of enumerated type
				policy = EnumHelper.ParseDescription(typeof(ExportAttachmentAction), _m);
			}
			if (null==policy)
			{
				policy = ExportAttachmentAction.DoNotExport;
			}
			profile.AttachmentPolicy = (ExportAttachmentAction)policy;
            // The filter text goes into AttachmentProperties under AttachmentFileTypes. It is
            // added as a new Property when the stored value is missing or empty, and overwritten
            // otherwise.
            string attachmentProp = profile.AttachmentProperties.GetPropertyValue("AttachmentFileTypes");
            string fileTypeFilter = editorRowAttachmentFileTypes.Properties.Value.ToString();
            if (string.IsNullOrEmpty(attachmentProp))
            {
                Property p = new Property(fileTypeFilter);
                profile.AttachmentProperties.Add("AttachmentFileTypes", p);
            }
            else
            {
                profile.AttachmentProperties.SetPropertyValue("AttachmentFileTypes", fileTypeFilter);
            }
        }

		/// <summary>
		/// Синхронизация контрола вкладки "Группировка" с профилем
		/// </summary>
		/// <param name="profile"></param>
		private void SyncMethodToProfile(ExportProfile profile)
		{
			// The group combo position becomes epMethod directly; text not in the list counts as
			// position 0.
			int i = repositoryItemComboBoxGroup.Items.IndexOf(editorRowGroup.Properties.Value.ToString()); //get enumerated index
			if (-1 == i)
			{
				i = 0;
			}
			profile.Method = (ExportProfile.epMethod)i;

            //file naming
			i = repositoryItemComboBoxNaming.Items.IndexOf(editorRowNaming.Properties.Value);
            // Position 2 or above stores Custom, position 1 stores Subject, and position 0 or a
            // missing item (-1) stores Source. SyncProfileToMethod reverses this mapping.
            if (i > 1)
			{
				profile.MethodProperties.SetPropertyValue("FileNaming","Custom");
			}
            else if (1 == i)
            {
                profile.MethodProperties.SetPropertyValue("FileNaming", "Subject"); 
            }
            else
            {
                profile.MethodProperties.SetPropertyValue("FileNaming", "Source");
            }

            // Attachment filter
            int attachmentTypeIndex = repositoryItemComboBoxAttachmentFileTypes.Items.IndexOf(editorRowAttachmentFileTypes.Properties.Value);
            // MethodProperties gets the filter's position in the combo as text, so the third
            // filter stores 2. When the row text is not in the list, the previous value stays.
            if (attachmentTypeIndex >= 0 )
            {
                profile.MethodProperties.SetPropertyValue("AttachmentFileTypes", attachmentTypeIndex.ToString());
            }

            //pick string
            string picked = (this.editorRowPickString.Properties.Value as PickValue).PickString;
            // The pick row holds a PickValue set by UpdatePickString. Its raw PickString is
            // stored, not the parsed display text.
            profile.MethodProperties.SetPropertyValue("PickString", picked);

			//invalid name handler
			i = repositoryItemComboBoxEmptyName.Items.IndexOf(editorRowEmptyName.Properties.Value);
			// Any position after the first stores Fill; the first position, or no match, stores
			// Ask.
			if (i > 0)
			{
				profile.MethodProperties.SetPropertyValue("InvalidNameHandler","Fill");
			}
			else
			{
				profile.MethodProperties.SetPropertyValue("InvalidNameHandler","Ask");
			}

            //fill with empty
            profile.MethodProperties.SetPropertyValue("FillString", editorRowFillEmpty.Properties.Value.ToString());

            //E-Mail name for SingleFile method
			if (null != editorRowGroupNaming.Properties.Value)
			{
				// When the profile has no value for SingleFileName, it is added as a save-file
				// property, then set from the row. A failing Add is ignored, so SetPropertyValue
				// still runs.
				string s = profile.MethodProperties.GetPropertyValue("SingleFileName");
				if (string.IsNullOrEmpty(s))
				{
					try
					{
						profile.MethodProperties.Add("SingleFileName", new Property(string.Empty,Property.ValueType.vtFileSave,string.Empty));
					}
					catch { }
				}
				profile.MethodProperties.SetPropertyValue("SingleFileName",editorRowGroupNaming.Properties.Value.ToString());
			}
		}

		/// <summary>
		/// Синхронизация профиля с контроллом
		/// </summary>
		/// <param name="profile"></param>
		public void SyncProfileToControl(ExportProfile profile)
		{
			//fill table
			editorRowName.Properties.Value = profile.Name;
			// A format not in the combo shows the first supported format, while profile.Format
			// itself is left unchanged.
			int i = repositoryItemComboBoxFormat.Items.IndexOf(profile.Format);
			if (-1 == i)
			{
				i = 0;
			}
			editorRowFormat.Properties.Value = repositoryItemComboBoxFormat.Items[i];
			// A profile with no stored format properties gets the defaults a new ExportProfile
			// gives for its format, so the format row has child rows to edit.
			if (0 == profile.FormatProperties.Count)
			{
				ExportProfile ex = new ExportProfile();
				profile.FormatProperties = ex.GetDefaultProperties(profile.Format);
			}
			LoadProperties(editorRowFormat, profile.FormatProperties);

			// Grouping is loaded before attachments. SyncProfileToMethod may rebuild the
			// attachment list through UpdateGroupCombo, and the next call rebuilds it again from
			// the profile.
			SyncProfileToMethod(profile);
			SyncProfileToAttachments(profile);
            editorRowAttachmentLabel.Properties.Value = profile.AttachmentLabel;
			editorRowZipTarget.Properties.Value = profile.ZipTarget;
			// Zip child rows exist only while ZipTarget is set and are loaded collapsed.
			// checkEditZipTarget_CheckedChanged adds or removes them later.
			if (profile.ZipTarget)
			{
				LoadProperties(editorRowZipTarget, profile.ZipProperties);
				editorRowZipTarget.Expanded = false;
			}
			SyncProfileToStore(profile);
			LoadProperties(categoryRowMisc, profile.MiscProperties);
		}

		/// <summary>
		/// Синхронизация вкладки Хранилище с профилем
		/// </summary>
		/// <param name="profile"></param>
		private void SyncProfileToStore(ExportProfile profile)
		{
			// profile.Store is used as a position in the store combo, so its numeric value has to
			// be a valid position in that two-item list.
			editorRowStore.Properties.Value = repositoryItemComboBoxStore.Items[(int)profile.Store];
			// With askIfEmptyFlag true, empty path rows show the prompt text. The designer's child
			// rows are replaced by rows built from StoreProperties, and UpdateStoreComboBox then
			// hides the rows that do not belong to the chosen store.
			LoadProperties(editorRowStore, profile.StoreProperties, true);
            UpdateStoreComboBox((int)profile.Store);
		}

		/// <summary>
		/// Синхронизация вкладки "Группировка" с профилем
		/// </summary>
		/// <param name="profile"></param>
		private void SyncProfileToMethod(ExportProfile profile)
		{
			//buld method
			editorRowGroup.Properties.Value = repositoryItemComboBoxGroup.Items[(int)profile.Method];
			// FileNaming Subject gives position 1, Custom gives 2, and any other text, including a
			// missing value, gives 0. UpdateFileNamingProp then shows the rows that position
			// needs.
			int i = 0;

            // File naming
            string s = profile.MethodProperties.GetPropertyValue("FileNaming");
			if (s=="Subject")
			{
				i = 1;
			}
			else if (s=="Custom")
			{
				i = 2;
			}
			editorRowNaming.Properties.Value = repositoryItemComboBoxNaming.Items[i];
            UpdateFileNamingProp(i);

            //Pick String
			string ps = profile.MethodProperties.GetPropertyValue("PickString");
			// UpdatePickString keeps the PickValue object already in the row and only replaces its
			// pick string.
			UpdatePickString(ps);

			//Invalid name handler
			i = 0;
			s = profile.MethodProperties.GetPropertyValue("InvalidNameHandler");
			if (s=="Fill")
			{
				i = 1;
			}
			// InvalidNameHandler Fill gives position 1, and anything else gives 0 (Ask). The
			// fill-string row is shown only for position 1.
			editorRowEmptyName.Properties.Value = repositoryItemComboBoxEmptyName.Items[i];
            
            //Fill with, can be not used
            UpdateInvalidNameHandlerProp(i);
            // FillString goes into the row even while the row is hidden, and SyncMethodToProfile
            // writes it back whether or not it is visible. Next, UpdateGroupCombo may move the
            // group row to a position the format allows.
            editorRowFillEmpty.Properties.Value = profile.MethodProperties.GetPropertyValue("FillString");

            //Set GroupFormat dropdown contents
            UpdateGroupCombo(profile.Format);

            //Финт ушами - чтение в одном месте, запись в том же, но другой страницы редактора профилей
            s = profile.MethodProperties.GetPropertyValue("SingleFileName");
            // The single-file row is only overwritten when the profile has a name, so an empty
            // value keeps what the row already shows.
            if (!string.IsNullOrEmpty(s))
            {
                editorRowGroupNaming.Properties.Value = s;
            }
		}

		/// <summary>
		/// Синхронизация вкладки "Вложения" с профилем
		/// </summary>
		/// <param name="profile"></param>
		private void SyncProfileToAttachments(ExportProfile profile)
		{
            //Attachments
			repositoryItemComboBoxAttach.Items.Clear();
			// The attachment choices depend on the format. The format's mask from EnumHelper
			// selects which ExportAttachmentAction descriptions are offered, each wrapped with its
			// localized text. A format that ParseDescription cannot resolve leaves the list empty
			// and the attachment rows unchanged.
			Enum f = EnumHelper.ParseDescription(typeof(ExportFormat), profile.Format);
			if (null!=f)
			{
				uint m = EnumHelper.GetMask(f);
				List<string> actions = EnumHelper.ListBelongToMask(typeof(ExportAttachmentAction), m);
                string s;
                Localizer.LocalizedItemPair p;
                foreach(string action in actions)
                {
                    Localizer.GetPEDropDownLocalization(action, out s);
                    p = new Localizer.LocalizedItemPair(action, s );
                    repositoryItemComboBoxAttach.Items.Add(p);
                }
				//Find item to show
				string target_item = EnumHelper.GetDescription(profile.AttachmentPolicy);
                int __sel = -1;
                {
                    for (int n = 0; n < repositoryItemComboBoxAttach.Items.Count; n++)
                    {
                        p = repositoryItemComboBoxAttach.Items[n] as Localizer.LocalizedItemPair;
                        if (null != p && target_item == p.Name)
                        {
                            __sel = n;
                        }
                    }
				}
				if (__sel==-1)
				{
					__sel = 0;
				}
				editorRowAttach.Properties.Value = repositoryItemComboBoxAttach.Items[__sel];
                string propertyValue = profile.AttachmentProperties.GetPropertyValue("AttachmentFileTypes");
                // A stored filter whose name matches a listed entry is kept as stored. Otherwise
                // the first listed filter is shown, and an empty list leaves the row unchanged.
                if (FilterListContainsFolder(repositoryItemComboBoxAttachmentFileTypes.Items, propertyValue))
                {
                    editorRowAttachmentFileTypes.Properties.Value = propertyValue;
                }
                else
                {
                    if (repositoryItemComboBoxAttachmentFileTypes.Items.Count > 0)
                    {
                        editorRowAttachmentFileTypes.Properties.Value = repositoryItemComboBoxAttachmentFileTypes.Items[0];
                    }
                }
			}
		}

		#region Transient GUI state logic
		/// <summary>
		/// Position 0 (Ask) hides the fill-string row. Any other position shows it and expands its
		/// parent so it is visible at once.
		/// </summary>
		private void UpdateInvalidNameHandlerProp(int idx)
		{
            if (idx == 0)
            {
                editorRowFillEmpty.Visible = false;
            }
            else
            {
                editorRowFillEmpty.Visible = true;
                editorRowEmptyName.Expanded = true;
            }
        }

        /// <summary>
        /// Position 0 hides both the naming schema row and the empty-name row, and position 1 shows
        /// only the empty-name row. Any other value, including -1, shows both and expands the
        /// naming row.
        /// </summary>
        private void UpdateFileNamingProp(int idx)
        {
            if (idx == 0)
            {
                editorRowPickString.Visible = false;
                editorRowEmptyName.Visible = false;
            }
            else if (idx == 1)
            {
                editorRowPickString.Visible = false;
                editorRowEmptyName.Visible = true;
            }
            else
            {
                editorRowPickString.Visible = true;
                editorRowEmptyName.Visible = true;
                editorRowNaming.Expanded = true;
            }
        }

		/// <summary>
		/// Creates the PickValue on first use and afterwards changes it in place. Because the row
		/// value object itself is not replaced, the change is wrapped in BeginUpdate and EndUpdate
		/// of the row's editor settings.
		/// </summary>
		private void UpdatePickString(string pick)
		{
			if (null == editorRowPickString.Properties.Value)
				editorRowPickString.Properties.Value = new PickValue();
			editorRowPickString.Properties.RowEdit.BeginUpdate();
			(editorRowPickString.Properties.Value as PickValue).PickString = pick;
			editorRowPickString.Properties.RowEdit.EndUpdate();
		}
		#endregion

		/// <summary>
		/// The selected position sets the fill-string row's visibility. The item text becomes the
		/// row value, which SyncMethodToProfile looks up by IndexOf.
		/// </summary>
		void comboBoxInvalidName_SelectedIndexChanged(object sender, EventArgs e)
		{
			int i = 0;
			//Чтобы не оборачивать комбик в класс комбика VGrid + подписка + SelectedIndexChanged
			ComboBoxEdit cb = sender as ComboBoxEdit;
            i = cb.SelectedIndex;
            UpdateInvalidNameHandlerProp(i);
            editorRowEmptyName.Properties.Value = cb.Text;
		}

		/// <summary>
		/// Same pattern as the empty-name handler: the selected position drives which naming rows
		/// are visible, and the item text becomes the row value.
		/// </summary>
		void comboBoxNaming_SelectedIndexChanged(object sender, EventArgs e)
		{
			int i = 0;
            //Чтобы не оборачивать комбик в класс комбика VGrid + подписка + SelectedIndexChanged
			ComboBoxEdit cb = sender as ComboBoxEdit;
            i = cb.SelectedIndex;
            UpdateFileNamingProp(i);
            editorRowNaming.Properties.Value = cb.Text;
		}

		/// <summary>
		/// Checking rebuilds the zip child rows from CurrentProfile.ZipProperties, so rows removed
		/// by an earlier uncheck come back with the values the profile holds. Unchecking closes the
		/// active editor before the child rows are removed, so no in-place editor is left on a
		/// removed row.
		/// </summary>
		private void checkEditZipTarget_CheckedChanged(object sender, EventArgs e)
		{
            //Чтобы не оборачивать комбик в класс комбика VGrid + подписка + SelectedIndexChanged
			DevExpress.XtraEditors.CheckEdit cb = sender as DevExpress.XtraEditors.CheckEdit;
			if (null != cb)
			{
				bool b_check = cb.Checked;
				if (b_check)
				{
					PropertyStorage ps = CurrentProfile.ZipProperties;
					LoadProperties(editorRowZipTarget, ps);
				}
				else
				{
					vGridControl1.CloseEditor();
					editorRowZipTarget.ChildRows.Clear();
				}
			}
		}

        /// <summary>
        /// Обновим раскладывающуюся группу сообщений в соответствии с текущим форматом и примененым к нему ограничением группировки
        /// </summary>
        /// <param name="index"></param>
        private void OnUpdateGroupComboValue(int index)
        {
            // Applies the grouping rule for frm. MBOX forces position 1, all messages in one file;
            // CSV, PDF and DOCX accept any position; any other format turns position 1 into 0. For
            // example, MBOX with 0 gives 1, and PDF with 1 stays 1.
            if (frm == ExportFormat.MBOX)
            {
                index = 1;
            }
            else if (
                frm != ExportFormat.CSV && 
                frm != ExportFormat.PDF && 
                frm!= ExportFormat.DOCX && 
                index == 1)
            {
                index = 0;
            }
            editorRowGroup.Properties.Value = repositoryItemComboBoxGroup.Items[index];
            this.SetGroupVisiblity(index);
            // Method is set to the new position only while the attachment list is rebuilt and is
            // then restored, so the profile's stored method is unchanged afterwards.
            ExportProfile.epMethod m = _current_profile.Method;
            _current_profile.Method = (ExportProfile.epMethod)index;
            this.SyncProfileToAttachments(_current_profile);
            _current_profile.Method = m;
        }

        /// <summary>
        /// Обновим набор значений раскладывающегося списка для группы сообщений значения для группировки файлов с учетом формата
        /// </summary>
        private void UpdateGroupCombo(string format)
        {
            // A format that is not an ExportFormat description returns without touching frm or the
            // group row, so frm keeps the last recognised format.
            Enum parsed = EnumHelper.ParseDescription(typeof(ExportFormat), format);
            if (null == parsed)
            {
                return;
            }
            frm = (ExportFormat)parsed;
            // For the four formats with their own rule, group text not found counts as 0. For
            // other formats, only position 1 triggers a change, to 0. For example, switching from
            // PDF to a format outside the four while all messages go in one file resets grouping
            // to a separate file per message.
            int index = repositoryItemComboBoxGroup.Items.IndexOf(editorRowGroup.Properties.Value.ToString());
            if (frm == ExportFormat.CSV || frm == ExportFormat.PDF || frm == ExportFormat.MBOX || frm == ExportFormat.DOCX)
            {
				if (index == -1)
				{
					index = 0;
				}
				this.OnUpdateGroupComboValue(index);
            }
            else if (index == 1)//Если формат - не PDF или не CSV, а сейчас установлена группировка сообщений в один файл - ставим в значение по умолчанию
            {
                this.OnUpdateGroupComboValue(0);
            }
        }

		/// <summary>
		/// The item text is written first, and OnUpdateGroupComboValue then overwrites it with the
		/// position the current format allows.
		/// </summary>
		private void comboBoxGroup_SelectedIndexChanged(object sender,EventArgs e)
		{
			//update row
			DevExpress.XtraEditors.ComboBoxEdit cb = sender as DevExpress.XtraEditors.ComboBoxEdit;
			editorRowGroup.Properties.Value = cb.Text;
            this.OnUpdateGroupComboValue(cb.SelectedIndex);
		}

		/// <summary>
		/// Choosing a format discards edited format properties: _formatPS is replaced by the new
		/// format's defaults and its child rows are rebuilt.
		/// </summary>
		void comboBoxFormat_SelectedIndexChanged(object sender, EventArgs e)
		{
			//Update form row
			DevExpress.XtraEditors.ComboBoxEdit cb = sender as DevExpress.XtraEditors.ComboBoxEdit;
			editorRowFormat.Properties.Value = cb.Text;
			//check for default properties
			ExportProfile ex = new ExportProfile();
			this._formatPS = ex.GetDefaultProperties(cb.Text);

			LoadProperties(editorRowFormat, _formatPS);
            //Filter exports to PDF by format changing conditions
            string current_format = CurrentProfile.Format;
            // CurrentProfile.Format is switched to the new text only for the following calls and
            // restored afterwards. The row keeps the new format, and SyncControlToProfile writes
            // it back.
            CurrentProfile.Format = cb.Text;
            ExportFormat f = (ExportFormat)EnumHelper.ParseDescription(typeof(ExportFormat), CurrentProfile.Format);
            if (f == ExportFormat.CSV)//Only CSV format can have different values for Method property
            {
                // For CSV, UpdateDefaults runs on the profile and SyncProfileToMethod reloads the
                // grouping rows from it. That call also passes the new format to UpdateGroupCombo.
                CurrentProfile.UpdateDefaults();
                SyncProfileToMethod(CurrentProfile);
            }
			UpdateGroupCombo(cb.Text);
            CurrentProfile.Format = current_format;
		}

		/// <summary>
		/// The store text goes to the row, and its position decides which child rows are visible.
		/// </summary>
		private void comboBoxStore_SelectedIndexChanged(object sender, EventArgs e)
		{
			//Update form row
			DevExpress.XtraEditors.ComboBoxEdit cb = sender as DevExpress.XtraEditors.ComboBoxEdit;
			editorRowStore.Properties.Value = cb.Text;
            UpdateStoreComboBox(cb.SelectedIndex);
		}

        /// <summary>
        /// The RootFolder child is visible only at position 0, and every other child only at
        /// position 1, so position -1 hides them all.
        /// </summary>
        private void UpdateStoreComboBox(int selectedIndex)
        {
            foreach (BaseRow child in editorRowStore.ChildRows)
            {
                if ("RootFolder" == child.Properties.FieldName)
                {
                    child.Visible = (selectedIndex == 0);
                }
                else
                {
                    child.Visible = (selectedIndex == 1);
                }
            }
        }

        /// <summary>
        /// Loads rows without the prompt text for empty paths.
        /// </summary>
        private void LoadProperties(BaseRow parent, PropertyStorage ps)
		{
            LoadProperties(parent, ps, false);
		}

        private void repCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.ComboBoxEdit cb = sender as DevExpress.XtraEditors.ComboBoxEdit;
            Localizer.LocalizedItemPair p;

            if (null != cb)
            {
                p = cb.SelectedItem as Localizer.LocalizedItemPair;
            }        
        }
        
		/// <summary>
		/// Заполнить ветку таблицы из хранилища атрибутов с их типами и возможными значениями
		/// </summary>
		/// <param name="parent">Родительская строка</param>
		/// <param name="ps">Хранилище атрибутов</param>
        private void LoadProperties(BaseRow parent, PropertyStorage ps, bool askIfEmptyFlag)
		{
			// Closes any open editor before clearing, so no editor stays open on a row being
			// removed. Then creates one EditorRow per property, in the order ps enumerates them.
			vGridControl1.CloseEditor();
            parent.ChildRows.Clear();
			string toolTip;
			foreach (KeyValuePair<string,Property> pp in ps)
			{
				EditorRow r = new EditorRow();
                string caption;
                // The caption falls back to the raw key when no localization exists. FieldName
                // stays the key, so the sync methods write the value back under it. A localized
                // tooltip overwrites the Property's Description, and the Property becomes the row
                // Tag that the focus handler reads.
                Localizer.GetPEItemLocalization(pp.Key, out caption, out toolTip);
                if (!string.IsNullOrEmpty(caption))
                {
                    r.Properties.Caption = caption;
                }
                else
                {
				    r.Properties.Caption = pp.Key;
                }
                r.Properties.FieldName = pp.Key;
                if (!string.IsNullOrEmpty(toolTip))
                {
                    pp.Value.Description = toolTip;
                }
				r.Tag = pp.Value;

				switch (pp.Value.Type)
				{
                    // When possible values exist, the row gets a fixed-list combo of
                    // LocalizedItemPair items. The current value stays a plain string when its
                    // localized text equals the raw value, and becomes a pair otherwise, so
                    // GetValueToStore can recover the raw name. For example, raw A with text B
                    // gives pair(A, B), while raw A with text A gives A.
                    case Property.ValueType.vtStringArray:
                        if (pp.Value.PossibleValues!=null && pp.Value.PossibleValues.Length>0)
						{
                            RepositoryItemComboBox srcCb = new RepositoryItemComboBox();
                            foreach (string s in pp.Value.PossibleValues)
                            {
                                string t = string.Empty;
                                Localizer.GetPEDropDownLocalization(s, out t);
                                Localizer.LocalizedItemPair it = new Localizer.LocalizedItemPair(s, t);
                                srcCb.Items.Add(it);
                            }
                            srcCb.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                            r.Properties.RowEdit = srcCb;
						}
                        string itemValue = string.Empty;
                        Localizer.GetPEDropDownLocalization(pp.Value.Value, out itemValue);
                        Localizer.LocalizedItemPair __lip = new Localizer.LocalizedItemPair(pp.Value.Value,itemValue);
                        r.Properties.Value = itemValue;
                        if (pp.Value.Value != itemValue)
                        {
                            r.Properties.Value = __lip;
                        }
                        break;
					// Text that bool.Parse rejects, such as an empty or null value, shows the box
					// unchecked.
					case Property.ValueType.vtCheck:
						RepositoryItemCheckEdit cb = new RepositoryItemCheckEdit();
						r.Properties.RowEdit = cb;
                        try
                        {
                            r.Properties.Value = bool.Parse(pp.Value.Value);
                        }
                        catch
                        {
                            r.Properties.Value = false;
                        }
						break;
					// Folder properties get a folder browser button and save-file properties a
					// save dialog. An empty path becomes null, so that, with askIfEmptyFlag, the
					// prompt NullText is shown instead.
					case Property.ValueType.vtFolder:
					case Property.ValueType.vtFileSave:
						RepositoryItemButtonEdit bn = new RepositoryItemButtonEdit();
						if (Property.ValueType.vtFolder == pp.Value.Type)
						{
							CreateSelectFolderButtonDialog(bn);
						}
						else
						{
							CreateSaveFileButtonDialog(bn);
						}
                        if (askIfEmptyFlag)
                        {
                            bn.NullText = Localizer.Export_PromptIfNotDefined;
                        }
						r.Properties.RowEdit = bn;
                        r.Properties.Value = string.IsNullOrEmpty(pp.Value.Value)?null:pp.Value.Value;
						break;
					// Any other type is shown as its raw text, without a RowEdit of its own.
					default:
						r.Properties.Value = pp.Value.Value;
						break;
				}

				parent.ChildRows.Add(r);
			}	
		}
		
		#region INotifiedControl Members

		/// <summary>
		/// Returns false and ignores any value assigned.
		/// </summary>
		public bool TrackChanges
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		public void Deploy()
		{
		}

		/// <summary>
		/// Writes every grid value into CurrentProfile. Grid edits reach the profile through this
		/// call, while RejectChanges does nothing.
		/// </summary>
		public void AcceptChanges()
		{
            SyncControlToProfile(CurrentProfile);
		}

		public void RejectChanges()
		{
		}

		public void Help()
		{

		}
		
		public void DEBUG()
		{
			
		}
		#endregion

		/// <summary>
		/// Всплывающий тул-тип с описанием свойства над редактором редактора профиля Export
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void vGridControl1_FocusedRowChanged(object sender, DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventArgs e)
		{
			// Help text comes from the row Tag: a Property gives its Description, a string gives
			// the localized help from _UpdateLocalization, and anything else repeats the caption.
			// The label accepts HTML, so the caption is shown bold above the text. Non-editor
			// rows, such as categories, clear the label.
			if (e.Row is EditorRow)
			{
				EditorRow focusedRow = e.Row as EditorRow;
                string caption = focusedRow.Properties.Caption;
				string tip = string.Empty;
				if (focusedRow.Tag is Property)
				{
					tip = (focusedRow.Tag as Property).Description;
				}
				else if (focusedRow.Tag is string)
				{
					tip = (focusedRow.Tag as string);
				}
				else
				{
					tip = caption;
				}
                labelControl1.Text = "<b>" + caption + "</b><br>" + tip;
			}
			else
			{
				labelControl1.Text = string.Empty;
			}
		}
        		
        /// <summary>
        /// Выбор папки диалоговым окном при нажатии кнопки в элементе редактора
        /// </summary>
        /// <param name="be"></param>
        private void CreateSelectFolderButtonDialog(RepositoryItemButtonEdit be)
        {
            // Attaches buttonFolder_click to every in-place editor the grid creates from this
            // repository item.
            be.ButtonClick += new ButtonPressedEventHandler(buttonFolder_click);

        }

        /// <summary>
        /// Выбор файла диалоговым окном при нажатии кнопки в элементе редактора
        /// </summary>
        /// <param name="be"></param>
        private void CreateSelectFileButtonDialog(RepositoryItemButtonEdit be)
        {
            // Attaches buttonFile_click to every in-place editor the grid creates from this
            // repository item.
            be.ButtonClick += new ButtonPressedEventHandler(buttonFile_click);
        }

        /// <summary>
        /// Диалог выбора файла
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonFile_click(object sender, ButtonPressedEventArgs e)
        {
            // The grid creates the ButtonEdit in place, so its Parent is the VGridControl.
            // ShowEditor is called on the grid before the chosen path is written into the editor
            // text. Dialog errors are reported with NotifyBox instead of leaving the handler.
            ButtonEdit clicked = (ButtonEdit)sender;
            DevExpress.XtraVerticalGrid.VGridControl parent = (DevExpress.XtraVerticalGrid.VGridControl)clicked.Parent;
            try
            {
                SaveFileDialog sd = new SaveFileDialog();
                sd.Filter = "All files (*.*)|*.*";
                sd.RestoreDirectory = true;
                if (DialogResult.OK == sd.ShowDialog())
                {
                    //force to show editor by the sake of bug
                    parent.ShowEditor();
                    clicked.Text = sd.FileName;
                }
            }
            catch (Exception ex)
            {
                NotifyBox.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Диалог выбора папки
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonFolder_click(object sender, ButtonPressedEventArgs e)
        {
            // Opens at the path already in the editor when there is one, and writes the chosen
            // folder back only on OK.
            ButtonEdit clicked = (ButtonEdit)sender;
            DevExpress.XtraVerticalGrid.VGridControl parent = (DevExpress.XtraVerticalGrid.VGridControl)clicked.Parent;
            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.Description = "Select root folder for export";
                fbd.ShowNewFolderButton = true;
                if (!string.IsNullOrEmpty(clicked.Text))
                {
                    fbd.SelectedPath = clicked.Text;
                }
                if (DialogResult.OK == fbd.ShowDialog())
                {
                    //force to show editor by the sake of bug
                    parent.ShowEditor();
                    clicked.Text = fbd.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                NotifyBox.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Выбор схемы переименования файлов при нажатии кнопки в элементе редактора диалоговым окном
        /// </summary>
        /// <param name="be"></param>
        private void CreatePickStringButtonDialog(RepositoryItemButtonEdit be)
        {
			// Both the button and a double click open the naming schema dialog. buttonPick_click
			// takes plain EventArgs, so one handler fits both events.
			be.ButtonClick += new ButtonPressedEventHandler(buttonPick_click);
			be.DoubleClick += new EventHandler(buttonPick_click);
        }

		void buttonPick_click(object sender, EventArgs e)
		{
			ButtonEdit clicked = (ButtonEdit)sender;
			DevExpress.XtraVerticalGrid.VGridControl parent = (DevExpress.XtraVerticalGrid.VGridControl)clicked.Parent;
			ExportNamePickControl pickControl = new ExportNamePickControl();
			// The dialog starts from the pick string in editorRowPickString, not from the clicked
			// editor's text. On OK the new string is stored through UpdatePickString; any other
			// result leaves the row unchanged.
			pickControl.ExportName.PickString = (editorRowPickString.Properties.Value as PickValue).PickString;
			pickControl.Text = Localizer.PE_ExportNamePickControl_Title;
			DialogResult r = ExportAdvancedForm.ShowUserControl(pickControl, pickControl.Text, this, Localizer.Button_OK, Localizer.Button_Cancel);
			if (r == DialogResult.OK)
			{
				UpdatePickString(pickControl.ExportName.PickString);
			}
		}

        /// <summary>
        /// Выбор имени файла для сохранения браузером файлов
        /// </summary>
        /// <param name="be"></param>
        private void CreateSaveFileButtonDialog(RepositoryItemButtonEdit be)
        {
            // Attaches buttonFileSave_click to every in-place editor the grid creates from this
            // repository item.
            be.ButtonClick += new ButtonPressedEventHandler(buttonFileSave_click);
        }

        /// <summary>
        /// Диалог сохранения имени файла для сохранения браузером файлов
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonFileSave_click(object sender, ButtonPressedEventArgs e)
        {
            // Starts from the file name already in the editor. After OK, the grid shows its editor
            // and the editor text is set to the chosen file.
            ButtonEdit clicked = (ButtonEdit)sender;
            DevExpress.XtraVerticalGrid.VGridControl parent = (DevExpress.XtraVerticalGrid.VGridControl)clicked.Parent;
            SaveFileDialog fileDialog = new SaveFileDialog();
            if (!string.IsNullOrEmpty(clicked.Text))
            {
                fileDialog.FileName = clicked.Text;
            }
            DialogResult r = fileDialog.ShowDialog(this);
            if (DialogResult.OK == r)
            {
                //force to show editor by the sake of bug
                parent.ShowEditor();
                clicked.Text = fileDialog.FileName;
            }
        }

        /// <summary>
        /// The parameter is the attachment file-type combo itself, since a combo is a button edit.
        /// The designer gave it a dropdown button at index 0 and a plain button at index 1, which
        /// the ButtonClick handler tells apart. Popup sizing, selection and the extra button are
        /// all wired here.
        /// </summary>
        private void CreateAttachmentFileTypesDialog(RepositoryItemButtonEdit be)
        {
            repositoryItemComboBoxAttachmentFileTypes.PopupSizeable = true;
            repositoryItemComboBoxAttachmentFileTypes.ShowToolTipForTrimmedText = DevExpress.Utils.DefaultBoolean.True;
            repositoryItemComboBoxAttachmentFileTypes.SelectedIndexChanged += new EventHandler(repositoryItemComboBoxAttachmentFileTypes_SelectedIndexChanged);
            repositoryItemComboBoxAttachmentFileTypes.QueryPopUp += new System.ComponentModel.CancelEventHandler(repositoryItemComboBoxAttachmentFileTypes_QueryPopUp);
            be.ButtonClick += new ButtonPressedEventHandler(repositoryItemComboBoxAttachmentFileTypes_ButtonClick);
        }

        /// <summary>
        /// Before the list opens, the popup size is computed from the item texts and written under
        /// ComboPopupSize in the editor's non-public PropertyStore, reached by reflection. Width is
        /// capped at 600, so a widest item of 750 px gives 600; height is not capped.
        /// </summary>
        void repositoryItemComboBoxAttachmentFileTypes_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DevExpress.XtraEditors.ComboBoxEdit cb = sender as DevExpress.XtraEditors.ComboBoxEdit;
            PropertyInfo _propertyStorePropertyInfo = 
                typeof(RepositoryItem).GetProperty("PropertyStore", BindingFlags.NonPublic | BindingFlags.Instance);
            HybridDictionary _propertyStore = _propertyStorePropertyInfo.GetValue(cb.Properties, null) as HybridDictionary;
            Size s = CalculateComboBoxPopupSize(repositoryItemComboBoxAttachmentFileTypes);
            int _width = Math.Min(s.Width, 600);
            _propertyStore["ComboPopupSize"] = new Size(_width, s.Height);
        }

        /// <summary>
        /// The row value becomes the selected filter text, which the sync methods look up by
        /// IndexOf.
        /// </summary>
        void repositoryItemComboBoxAttachmentFileTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.ComboBoxEdit cb = sender as DevExpress.XtraEditors.ComboBoxEdit;
            string itemValue = cb.EditValue.ToString();
            editorRowAttachmentFileTypes.Properties.Value = itemValue;
        }

        /// <summary>
        /// Only the second button, index 1, opens the filter list editor; index 0 is the dropdown.
        /// </summary>
        private void repositoryItemComboBoxAttachmentFileTypes_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Index == 1)
            {
                //Запоминаем выбранный фильтр
                string currentFilter = editorRowAttachmentFileTypes.Properties.Value.ToString();
                // The editor works on the list held by ExportManager. Only OK replaces that list,
                // saves it and refills the combo. A selected filter whose name no longer appears
                // in the new list is replaced by the first entry.
                ExportAttachmentFileTypesEditor editor = new ExportAttachmentFileTypesEditor();
                editor.FillDataList(ExportManager.GetAttachmentFileTypes.AttachmentTypesList);
                editor.UpdateSelectedFilter();
                DialogResult r = ExportAdvancedForm.ShowUserControl(editor, editor.Text, this, Localizer.Button_OK, Localizer.Button_Cancel);
                if (r == DialogResult.OK)
                {
                    ExportManager.GetAttachmentFileTypes.AttachmentTypesList = editor.GetAttachmentFileTypesDictionary();
                    ExportManager.SaveAttachmentFileTypes();
                    FillAttachmentFileTypes();
                    //Если в новом списке нет выбранного фильтра, ставим первый фильтр из списка
                    if (repositoryItemComboBoxAttachmentFileTypes.Items.Count > 0 && !FilterListContainsFolder(repositoryItemComboBoxAttachmentFileTypes.Items, currentFilter))
                    {
                        editorRowAttachmentFileTypes.Properties.Value = repositoryItemComboBoxAttachmentFileTypes.Items[0];
                    }
                }
            }
        }

        /// <summary>
        /// Метод проверяет, есть-ли в списке фильтров строка с элеметом
        /// Если None - то это равно и наличию пустой строки в первом элементе
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        private bool FilterListContainsFolder(DevExpress.XtraEditors.Controls.ComboBoxItemCollection collection, string filter)
        {
            // Compares the names exportHelper extracts from the filter and from each entry,
            // ignoring case, and stops at the first match. An empty collection gives false.
            bool find = false;
            string findFilterName = exportHelper.GetAttachmentFilterName(filter);
            string itemFilterName;
            foreach (object item in collection)
            {
                itemFilterName = exportHelper.GetAttachmentFilterName(item.ToString());
                if (String.Compare(findFilterName, itemFilterName, true) == 0)
                {
                    find = true;
                    break;
                }
            }
            return find;
        }

        /// <summary>
        /// Height is the sum of each item's text height plus 2, with 24 added at the end; width is
        /// the widest text plus 1. For example, three items 13 px high and 120, 250 and 90 px wide
        /// give 3 × 15 + 24 = 69 high and 251 wide.
        /// </summary>
        private Size CalculateComboBoxPopupSize(RepositoryItemComboBox cb)
        {   
            Font font = cb.AppearanceDropDown.Font;
            int width = 0;
            int height = 0;
            for (int i = 0; i < cb.Items.Count; i++)
            {
                Size size = TextRenderer.MeasureText(cb.Items[i] as string, font);
                height += size.Height + 2;
                int newWidth = size.Width + 1;
                width = Math.Max(width, newWidth);
            }
            height += 24;
            return new Size(width, height);
        }

		/// <summary>
		/// Disposes the component container only on an explicit dispose, then lets the base control
		/// dispose itself.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the grid fills the upper split panel and the help label the lower one.
		/// Rows are nested as Target (format, attachments, file types, attachment label, zip
		/// target); Grouping (group, naming with schema and empty-name with fill string,
		/// single-file name); Repository (store with folder and zip file); and Misc, which starts
		/// empty. _UpdateLocalization overwrites the captions and item lists set here, and
		/// LoadProperties replaces the store's child rows.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
			this.vGridControl1 = new SansWheelVGridControl();
			this.repositoryItemComboBoxFormat = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemComboBoxAttach = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemComboBoxStore = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemComboBoxExistFiles = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemComboBoxGroup = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemComboBoxNaming = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemComboBoxEmptyName = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemComboBoxRootFolder = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemButtonEditPredefinedRootFolder = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.repositoryItemButtonEditPickString = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.repositoryItemCheckEditZipTarget = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemButtonEditZipStore = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.repositoryItemButtonEditPredefinedFile = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.repositoryItemComboBoxAttachmentFileTypes = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.editorRowName = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.categoryRowTarget = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.editorRowFormat = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.editorRowAttach = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.editorRowAttachmentFileTypes = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.editorRowZipTarget = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.categoryRowGroup = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.editorRowGroup = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.editorRowNaming = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.editorRowPickString = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.editorRowEmptyName = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.editorRowFillEmpty = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.editorRowGroupNaming = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.categoryRowStore = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.editorRowStore = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.editorRowPredefinedFolder = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.editorRowZipStoreFile = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.categoryRowMisc = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.editorRowAttachmentLabel = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.repositoryItemCheckEditAttachmentLabel = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
			this.splitContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.vGridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxFormat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxAttach)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxStore)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxExistFiles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxNaming)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxEmptyName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxRootFolder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditPredefinedRootFolder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditPickString)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditZipTarget)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditZipStore)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditPredefinedFile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxAttachmentFileTypes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditAttachmentLabel)).BeginInit();
			this.SuspendLayout();
			// 
			// labelControl1
			// 
			this.labelControl1.AllowHtmlString = true;
			this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelControl1.Location = new System.Drawing.Point(2, 2);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Padding = new System.Windows.Forms.Padding(8);
			this.labelControl1.Size = new System.Drawing.Size(328, 60);
			this.labelControl1.TabIndex = 2;
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.labelControl1);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(332, 64);
			this.panelControl1.TabIndex = 3;
			// 
			// splitContainerControl1
			// 
			this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl1.Horizontal = false;
			this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
			this.splitContainerControl1.Name = "splitContainerControl1";
			this.splitContainerControl1.Panel1.Controls.Add(this.vGridControl1);
			this.splitContainerControl1.Panel1.Text = "Panel1";
			this.splitContainerControl1.Panel2.Controls.Add(this.panelControl1);
			this.splitContainerControl1.Panel2.Text = "Panel2";
			this.splitContainerControl1.Size = new System.Drawing.Size(332, 449);
			this.splitContainerControl1.SplitterPosition = 380;
			this.splitContainerControl1.TabIndex = 4;
			this.splitContainerControl1.Text = "splitContainerControl1";
			// 
			// vGridControl1
			// 
			this.vGridControl1.Cursor = System.Windows.Forms.Cursors.SizeNS;
			this.vGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vGridControl1.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
			this.vGridControl1.Location = new System.Drawing.Point(0, 0);
			this.vGridControl1.Name = "vGridControl1";
			this.vGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemComboBoxFormat,
				this.repositoryItemComboBoxAttach,
				this.repositoryItemCheckEdit,
				this.repositoryItemComboBoxStore,
				this.repositoryItemComboBoxExistFiles,
				this.repositoryItemComboBoxGroup,
				this.repositoryItemComboBoxNaming,
				this.repositoryItemComboBoxEmptyName,
				this.repositoryItemComboBoxRootFolder,
				this.repositoryItemButtonEditPredefinedRootFolder,
				this.repositoryItemButtonEditPickString,
				this.repositoryItemCheckEditZipTarget,
				this.repositoryItemButtonEditZipStore,
				this.repositoryItemButtonEditPredefinedFile,
				this.repositoryItemComboBoxAttachmentFileTypes,
				this.repositoryItemCheckEditAttachmentLabel});
			this.vGridControl1.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
				this.editorRowName,
				this.categoryRowTarget,
				this.categoryRowGroup,
				this.categoryRowStore,
				this.categoryRowMisc});
			this.vGridControl1.ShowButtonMode = DevExpress.XtraVerticalGrid.ShowButtonModeEnum.ShowAlways;
			this.vGridControl1.Size = new System.Drawing.Size(332, 380);
			this.vGridControl1.TabIndex = 0;
			this.vGridControl1.TreeButtonStyle = DevExpress.XtraVerticalGrid.TreeButtonStyle.TreeView;
			this.vGridControl1.FocusedRowChanged += new DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventHandler(this.vGridControl1_FocusedRowChanged);
			// 
			// repositoryItemComboBoxFormat
			// 
			this.repositoryItemComboBoxFormat.AutoHeight = false;
			this.repositoryItemComboBoxFormat.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBoxFormat.Name = "repositoryItemComboBoxFormat";
			this.repositoryItemComboBoxFormat.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemComboBoxAttach
			// 
			this.repositoryItemComboBoxAttach.AutoHeight = false;
			this.repositoryItemComboBoxAttach.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBoxAttach.Name = "repositoryItemComboBoxAttach";
			this.repositoryItemComboBoxAttach.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemCheckEdit
			// 
			this.repositoryItemCheckEdit.AutoHeight = false;
			this.repositoryItemCheckEdit.Caption = "Check";
			this.repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
			// 
			// repositoryItemComboBoxStore
			// 
			this.repositoryItemComboBoxStore.AutoHeight = false;
			this.repositoryItemComboBoxStore.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBoxStore.Items.AddRange(new object[] {
				"_Folder",
				"_Zip"});
			this.repositoryItemComboBoxStore.Name = "repositoryItemComboBoxStore";
			this.repositoryItemComboBoxStore.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemComboBoxExistFiles
			// 
			this.repositoryItemComboBoxExistFiles.AutoHeight = false;
			this.repositoryItemComboBoxExistFiles.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBoxExistFiles.Items.AddRange(new object[] {
				"_Rewrite",
				"_Ask",
				"_Add suffix"});
			this.repositoryItemComboBoxExistFiles.Name = "repositoryItemComboBoxExistFiles";
			this.repositoryItemComboBoxExistFiles.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemComboBoxGroup
			// 
			this.repositoryItemComboBoxGroup.AutoHeight = false;
			this.repositoryItemComboBoxGroup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBoxGroup.Items.AddRange(new object[] {
				"_Each message to separate file",
				"_All messages in one file"});
			this.repositoryItemComboBoxGroup.Name = "repositoryItemComboBoxGroup";
			this.repositoryItemComboBoxGroup.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemComboBoxNaming
			// 
			this.repositoryItemComboBoxNaming.AutoHeight = false;
			this.repositoryItemComboBoxNaming.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBoxNaming.Items.AddRange(new object[] {
				"_Same filename as the email file",
				"_Custom naming schema"});
			this.repositoryItemComboBoxNaming.Name = "repositoryItemComboBoxNaming";
			this.repositoryItemComboBoxNaming.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemComboBoxEmptyName
			// 
			this.repositoryItemComboBoxEmptyName.AutoHeight = false;
			this.repositoryItemComboBoxEmptyName.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBoxEmptyName.Items.AddRange(new object[] {
				"_Ask",
				"_Fill with index string"});
			this.repositoryItemComboBoxEmptyName.Name = "repositoryItemComboBoxEmptyName";
			this.repositoryItemComboBoxEmptyName.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemComboBoxRootFolder
			// 
			this.repositoryItemComboBoxRootFolder.AutoHeight = false;
			this.repositoryItemComboBoxRootFolder.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBoxRootFolder.Items.AddRange(new object[] {
				"_Prompt for export folder",
				"_Predefined folder"});
			this.repositoryItemComboBoxRootFolder.Name = "repositoryItemComboBoxRootFolder";
			this.repositoryItemComboBoxRootFolder.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemButtonEditPredefinedRootFolder
			// 
			this.repositoryItemButtonEditPredefinedRootFolder.AutoHeight = false;
			this.repositoryItemButtonEditPredefinedRootFolder.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemButtonEditPredefinedRootFolder.Name = "repositoryItemButtonEditPredefinedRootFolder";
			this.repositoryItemButtonEditPredefinedRootFolder.NullText = "<_Prompt if not defined>";
			// 
			// repositoryItemButtonEditPickString
			// 
			this.repositoryItemButtonEditPickString.AutoHeight = false;
			this.repositoryItemButtonEditPickString.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemButtonEditPickString.Name = "repositoryItemButtonEditPickString";
			this.repositoryItemButtonEditPickString.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// repositoryItemCheckEditZipTarget
			// 
			this.repositoryItemCheckEditZipTarget.AutoHeight = false;
			this.repositoryItemCheckEditZipTarget.Caption = "Check";
			this.repositoryItemCheckEditZipTarget.Name = "repositoryItemCheckEditZipTarget";
			// 
			// repositoryItemButtonEditZipStore
			// 
			this.repositoryItemButtonEditZipStore.AutoHeight = false;
			this.repositoryItemButtonEditZipStore.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemButtonEditZipStore.Name = "repositoryItemButtonEditZipStore";
			this.repositoryItemButtonEditZipStore.NullText = "<_Prompt if not defined>";
			// 
			// repositoryItemButtonEditPredefinedFile
			// 
			this.repositoryItemButtonEditPredefinedFile.AutoHeight = false;
			this.repositoryItemButtonEditPredefinedFile.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemButtonEditPredefinedFile.Name = "repositoryItemButtonEditPredefinedFile";
			this.repositoryItemButtonEditPredefinedFile.NullText = "<_Prompt if not defined>";
			// 
			// repositoryItemComboBoxAttachmentFileTypes
			// 
			this.repositoryItemComboBoxAttachmentFileTypes.AutoHeight = false;
			this.repositoryItemComboBoxAttachmentFileTypes.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemComboBoxAttachmentFileTypes.Name = "repositoryItemComboBoxAttachmentFileTypes";
			// 
			// editorRowName
			// 
			this.editorRowName.Name = "editorRowName";
			this.editorRowName.Properties.Caption = "_ProfileName";
			this.editorRowName.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
			// 
			// categoryRowTarget
			// 
			this.categoryRowTarget.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
				this.editorRowFormat,
				this.editorRowAttach,
				this.editorRowAttachmentFileTypes,
				this.editorRowAttachmentLabel,
				this.editorRowZipTarget});
			this.categoryRowTarget.Height = 19;
			this.categoryRowTarget.Name = "categoryRowTarget";
			this.categoryRowTarget.Properties.Caption = "_Target";
			// 
			// editorRowFormat
			// 
			this.editorRowFormat.Name = "editorRowFormat";
			this.editorRowFormat.Properties.Caption = "_Format";
			this.editorRowFormat.Properties.RowEdit = this.repositoryItemComboBoxFormat;
			this.editorRowFormat.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
			this.editorRowFormat.Properties.Value = "";
			// 
			// editorRowAttach
			// 
			this.editorRowAttach.Name = "editorRowAttach";
			this.editorRowAttach.Properties.Caption = "_Attachments";
			this.editorRowAttach.Properties.RowEdit = this.repositoryItemComboBoxAttach;
			// 
			// editorRowAttachmentFileTypes
			// 
			this.editorRowAttachmentFileTypes.Name = "editorRowAttachmentFileTypes";
			this.editorRowAttachmentFileTypes.Properties.Caption = "_Attachment file types";
			this.editorRowAttachmentFileTypes.Properties.RowEdit = this.repositoryItemComboBoxAttachmentFileTypes;
			// 
			// editorRowZipTarget
			// 
			this.editorRowZipTarget.Name = "editorRowZipTarget";
			this.editorRowZipTarget.Properties.Caption = "_Zip target";
			this.editorRowZipTarget.Properties.RowEdit = this.repositoryItemCheckEditZipTarget;
			// 
			// categoryRowGroup
			// 
			this.categoryRowGroup.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
				this.editorRowGroup,
				this.editorRowNaming,
				this.editorRowGroupNaming});
			this.categoryRowGroup.Name = "categoryRowGroup";
			this.categoryRowGroup.Properties.Caption = "_Grouping";
			// 
			// editorRowGroup
			// 
			this.editorRowGroup.Name = "editorRowGroup";
			this.editorRowGroup.Properties.Caption = "_Group messages";
			this.editorRowGroup.Properties.RowEdit = this.repositoryItemComboBoxGroup;
			// 
			// editorRowNaming
			// 
			this.editorRowNaming.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
				this.editorRowPickString,
				this.editorRowEmptyName});
			this.editorRowNaming.Height = 19;
			this.editorRowNaming.Name = "editorRowNaming";
			this.editorRowNaming.Properties.Caption = "_File naming";
			this.editorRowNaming.Properties.RowEdit = this.repositoryItemComboBoxNaming;
			// 
			// editorRowPickString
			// 
			this.editorRowPickString.Name = "editorRowPickString";
			this.editorRowPickString.Properties.Caption = "_File naming schema";
			this.editorRowPickString.Properties.RowEdit = this.repositoryItemButtonEditPickString;
			// 
			// editorRowEmptyName
			// 
			this.editorRowEmptyName.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
				this.editorRowFillEmpty});
			this.editorRowEmptyName.Name = "editorRowEmptyName";
			this.editorRowEmptyName.Properties.Caption = "_Action on empty name";
			this.editorRowEmptyName.Properties.RowEdit = this.repositoryItemComboBoxEmptyName;
			// 
			// editorRowFillEmpty
			// 
			this.editorRowFillEmpty.Name = "editorRowFillEmpty";
			this.editorRowFillEmpty.Properties.Caption = "_Index string";
			this.editorRowFillEmpty.Properties.UnboundType = DevExpress.Data.UnboundColumnType.String;
			this.editorRowFillEmpty.Properties.Value = "0000";
			// 
			// editorRowGroupNaming
			// 
			this.editorRowGroupNaming.Name = "editorRowGroupNaming";
			this.editorRowGroupNaming.Properties.Caption = "_File naming";
			this.editorRowGroupNaming.Properties.RowEdit = this.repositoryItemButtonEditPredefinedFile;
			// 
			// categoryRowStore
			// 
			this.categoryRowStore.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
				this.editorRowStore});
			this.categoryRowStore.Name = "categoryRowStore";
			this.categoryRowStore.Properties.Caption = "_Repository";
			// 
			// editorRowStore
			// 
			this.editorRowStore.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
				this.editorRowPredefinedFolder,
				this.editorRowZipStoreFile});
			this.editorRowStore.Name = "editorRowStore";
			this.editorRowStore.Properties.Caption = "_Repository for result files";
			this.editorRowStore.Properties.RowEdit = this.repositoryItemComboBoxStore;
			// 
			// editorRowPredefinedFolder
			// 
			this.editorRowPredefinedFolder.Name = "editorRowPredefinedFolder";
			this.editorRowPredefinedFolder.Properties.Caption = "_Export root folder";
			this.editorRowPredefinedFolder.Properties.RowEdit = this.repositoryItemComboBoxRootFolder;
			// 
			// editorRowZipStoreFile
			// 
			this.editorRowZipStoreFile.Name = "editorRowZipStoreFile";
			this.editorRowZipStoreFile.Properties.Caption = "_Zip file name";
			this.editorRowZipStoreFile.Properties.RowEdit = this.repositoryItemButtonEditZipStore;
			// 
			// categoryRowMisc
			// 
			this.categoryRowMisc.Name = "categoryRowMisc";
			this.categoryRowMisc.Properties.Caption = "_Misc";
			// 
			// editorRowAttachmentLabel
			// 
			this.editorRowAttachmentLabel.Name = "editorRowAttachmentLabel";
			this.editorRowAttachmentLabel.Properties.Caption = "_Attachment label";
			this.editorRowAttachmentLabel.Properties.RowEdit = this.repositoryItemCheckEditAttachmentLabel;
			// 
			// repositoryItemCheckEditAttachmentLabel
			// 
			this.repositoryItemCheckEditAttachmentLabel.AutoHeight = false;
			this.repositoryItemCheckEditAttachmentLabel.Caption = "Check";
			this.repositoryItemCheckEditAttachmentLabel.Name = "repositoryItemCheckEditAttachmentLabel";
			// 
			// ExportProfileEditor2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.splitContainerControl1);
			this.Name = "ExportProfileEditor2";
			this.Size = new System.Drawing.Size(332, 449);
			this.Load += new System.EventHandler(this.ExportProfileEditor2_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
			this.splitContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.vGridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxFormat)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxAttach)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxStore)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxExistFiles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxNaming)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxEmptyName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxRootFolder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditPredefinedRootFolder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditPickString)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditZipTarget)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditZipStore)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditPredefinedFile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxAttachmentFileTypes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditAttachmentLabel)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Значение схемы именования файлов с отображаемым текстом
		/// </summary>
		private class PickValue
		{
			/// <summary>
			/// Keeps the raw naming schema and its display text together. Every assignment to
			/// PickString goes through Init, which parses the text again with TagDemoParser, and
			/// ToString returns the parsed text, so the grid row shows that text.
			/// </summary>
			private string _pick;
			private string _text;

			public string Text
			{
				get { return _text; }
			}

			public string PickString
			{
				get { return _pick; }
				set { Init(value); }
			}

			/// <summary>
			/// Starts with an empty schema; UpdatePickString creates one this way when the row has
			/// no value yet.
			/// </summary>
			public PickValue() : this(string.Empty)
			{
			}

			public PickValue(string pick_str)
			{
				Init(pick_str);
			}

			public override string ToString()
			{
				return Text;
			}

			private void Init(string pick_str)
			{
				_pick = pick_str;
				_text = TagDemoParser.Parse(_pick);
			}
		}
	}
}
