/*
 * Handles two buttons of the import form and supplies a set of small static helpers. The
 * map-fields click opens a mapping dialog. It fills that dialog with the chosen sheet's columns
 * and the destination captions, stores the returned mapping in mapFields, and enables the import
 * button only when at least one entry maps to non-blank text. The import click reads that same
 * mapFields and the selected sheet to build an ImportTableClass, wires its row and finish events
 * to this form, and runs it on a new thread; the button's own text tells a starting click from a
 * later one. Each of the two clicks first passes an Integrity.Check and returns quietly if it
 * fails. The remaining static members each cast object arguments to one WinForms or DevExpress
 * type and perform a single member access.
 */
using ManageOne.Runtime;

namespace Norsalia.ManageOne.Office
{
	public partial class LinkmanImportForm : DevExpress.XtraEditors.XtraForm
	{
		// Methods
		private void MapFieldsButton_Click(object sender, System.EventArgs e)
		{
			// Stops here when this check, keyed by 1256, fails, as the import handler below does.
			if (!Integrity.Check(1256))
			{
				return;
			}
			// The dialog is handed the current mapFields, so earlier choices travel into it. Its
			// source columns come from the file path and the selected sheet's text, so a sheet
			// must already be selected, since ToString is called on SelectedItem directly.
			LinkmanImportFieldMappingForm mappingForm = new LinkmanImportFieldMappingForm();
			mappingForm.MapFields = mapFields;
			mappingForm.srcColumns = GetFilelinkman(fileEdit.Text, sheetCombo.SelectedItem.ToString());
			mappingForm.destColumns = GetColumnCaption();
			// The dialog's result is not checked: whatever MapFields the dialog holds when it
			// closes replaces the stored mapping, and it is read before the dialog is disposed.
			mappingForm.ShowDialog();
			mapFields = mappingForm.MapFields;
			mappingForm.Dispose();
			// A null or empty mapping leaves nothing to import, so the import button is switched
			// off and the counting below is skipped.
			if (mapFields == null || !(mapFields.Count > 0))
			{
				importButton.Enabled = false;
				return;
			}
			// Counts entries whose value is non-blank after trimming. Keys are copied into an
			// array first so entries can be reached by position. Example: A→"Name", B→"", C→"  "
			// gives mappedCount 1, which enables import.
			int mappedCount = 0;
			string[] keys = new string[mapFields.Keys.Count];
			mapFields.Keys.CopyTo(keys, 0);
			for (int i = 0; i < mapFields.Count; i++)
			{
				if (mapFields[keys[i]].ToString().Trim() != "")
				{
					mappedCount++;
				}
			}
			// The count starts at zero and only grows, so this branch means every entry mapped to
			// blank text; that disables import just as an empty mapping does.
			if (mappedCount <= 0)
			{
				importButton.Enabled = false;
			}
			else
			{
				importButton.Enabled = true;
			}
		}

		private void ImportButton_Click(object sender, System.EventArgs e)
		{
			if (!Integrity.Check(1260))
			{
				return;
			}
			// The button text doubles as the run state. Unless it equals the StringTable 137818
			// text, a click starts an import; otherwise control drops to the stop-flag path at the
			// end of the method.
			if (importButton.Text != StringTable.Get(137818))
			{
				// Both values feed the importer's constructor; one message, 137846, covers either
				// being missing.
				if (sheetCombo.SelectedItem == null || mapFields == null)
				{
					Tools.ShowError(StringTable.Get(137846));
					return;
				}
				// The importer gets the file path from fileEdit, the selected sheet's text,
				// rowFilter, the mapping and importType. It is kept in a field so a later click
				// can reach its Stopped flag.
				importer = new ImportTableClass(fileEdit.Text, sheetCombo.SelectedItem.ToString(), rowFilter, mapFields, importType);
				// Handlers are attached before the thread starts, so events raised early in the
				// run still reach OnImportRow and OnImport.
				importer.ImportRowEvent += new ImportTableClass.ImportRowEventHandler(OnImportRow);
				importer.ImportEvent += new ImportTableClass.ImportEventHandler(OnImport);
				// importer.Start runs on its own thread, so this handler returns at once while the
				// import proceeds; the thread object is kept in importThread.
				importThread = new System.Threading.Thread(new System.Threading.ThreadStart(importer.Start));
				importThread.Start();
				// The button and progress bar are relabelled and closing is disabled while the
				// import runs; nothing in this handler re-enables closeButton.
				importButton.Text = StringTable.Get(137880);
				progressBar.Text = StringTable.Get(137896);
				closeButton.Enabled = false;
				return;
			}
			// This path resets the button text first. Then, if an importer exists, it only sets
			// importer.Stopped; the worker thread is neither joined nor aborted here.
			importButton.Text = StringTable.Get(137826);
			// importer stays null until a start click gets past the null checks, so a click before
			// any import began ends here.
			if (importer == null)
			{
				return;
			}
			importer.Stopped = true;
		}

		/// <summary>
		/// Picks between two caption settings by comparing importType with a fixed text; any other
		/// value, null included, falls through to the Customer variant.
		/// </summary>
		private string CurrentDestColumnCaption
		{
			get
			{
				if (importType == StringTable.Get(137902))
				{
					return SystemSettings.DestColumnCaption;
				}
				return SystemSettings.DestColumnCaptionCustomer;
			}
		}

		/// <summary>
		/// Same two-way choice as the caption property, but tested against the 137930 text; any
		/// other importType, null included, yields DestColumnNameCustomer.
		/// </summary>
		private string CurrentDestColumnName
		{
			get
			{
				if (importType == StringTable.Get(137930))
				{
					return SystemSettings.DestColumnName;
				}
				return SystemSettings.DestColumnNameCustomer;
			}
		}

		/// <summary>
		/// Casts e to FileDialog and m to string. Every helper below follows this pattern, so an
		/// argument of the wrong type raises InvalidCastException at the cast, and NoInlining keeps
		/// each helper as its own call frame.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetDialogFilter(object e, object m) => ((System.Windows.Forms.FileDialog)e).Filter = (string)m;

		/// <summary>
		/// Blocks until the modal dialog closes, then returns its DialogResult.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.Windows.Forms.DialogResult ShowCommonDialog(object e) => ((System.Windows.Forms.CommonDialog)e).ShowDialog();

		/// <summary>
		/// Returns the FileName string typed as object, so callers cast it back to string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetDialogFileName(object e) => ((System.Windows.Forms.FileDialog)e).FileName;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlText(object e, object m) => ((System.Windows.Forms.Control)e).Text = (string)m;

		/// <summary>
		/// Returns false for a null path, a missing file, or one the process cannot access, rather
		/// than throwing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool FileExists(object e)
		{
			return System.IO.File.Exists((string)e);
		}

		/// <summary>
		/// Pumps pending window messages on the calling thread, so UI handlers, button clicks
		/// included, can run before the caller continues.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DoEvents()
		{
			System.Windows.Forms.Application.DoEvents();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisposeComponent(object e) => ((System.ComponentModel.Component)e).Dispose();

		/// <summary>
		/// Empties the table in place, so every holder of the same instance then sees it empty.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ClearHashtable(object e) => ((System.Collections.Hashtable)e).Clear();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisposeMarshalByValueComponent(object e) => ((System.ComponentModel.MarshalByValueComponent)e).Dispose();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlEnabled(object e, bool m) => ((System.Windows.Forms.Control)e).Enabled = m;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetControlText(object e) => ((System.Windows.Forms.Control)e).Text;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSelectedItem(object e) => ((DevExpress.XtraEditors.ComboBoxEdit)e).SelectedItem;

		/// <summary>
		/// DisposeObject accepts anything implementing IDisposable, unlike the typed Component and
		/// MarshalByValueComponent variants above.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object e) => ((System.IDisposable)e).Dispose();

		/// <summary>
		/// The bool m argument is ignored; the parameterless Dispose is called.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisposeForm(object e, bool m) => ((DevExpress.XtraEditors.XtraForm)e).Dispose();

		/// <summary>
		/// Runs delegate m with arguments o on the thread that owns control e, blocks until it
		/// finishes, and passes back its return value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object InvokeOnControl(object e, object m, object o) => ((System.Windows.Forms.Control)e).Invoke((System.Delegate)m, (object[])o);

		/// <summary>
		/// Compares by string value, not by reference: two nulls are equal, and null against any
		/// string is not.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool StringEquals(object e, object m)
		{
			return (string)e == (string)m;
		}

		/// <summary>
		/// Passes straight through to Type.GetTypeFromHandle.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle e)
		{
			return System.Type.GetTypeFromHandle(e);
		}

		/// <summary>
		/// BeginInit defers the panel's initialisation until a matching EndInit call on the same
		/// object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void BeginInitPanel(object e) => ((DevExpress.XtraEditors.PanelControl)e).BeginInit();

		/// <summary>
		/// Layout stays suspended until ResumeLayout is called on the same control. Suspends nest,
		/// so each one needs its own resume.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SuspendControlLayout(object e) => ((System.Windows.Forms.Control)e).SuspendLayout();

		/// <summary>
		/// The properties getters return object, so callers must cast the result back to the
		/// matching DevExpress repository item type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetProgressBarProperties(object e) => ((DevExpress.XtraEditors.ProgressBarControl)e).Properties;

		/// <summary>
		/// Like the panel variant, this BeginInit must be paired with EndInit on the same
		/// repository item.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void BeginInitRepositoryItem(object e) => ((DevExpress.XtraEditors.Repository.RepositoryItem)e).BeginInit();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetComboBoxProperties(object e) => ((DevExpress.XtraEditors.ComboBoxEdit)e).Properties;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetButtonEditProperties(object e) => ((DevExpress.XtraEditors.ButtonEdit)e).Properties;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SuspendFormLayout(object e) => ((DevExpress.XtraEditors.XtraForm)e).SuspendLayout();

		/// <summary>
		/// Returns the collection that AddControl expects as its first argument.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetControls(object e) => ((System.Windows.Forms.Control)e).Controls;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddControl(object e, object m) => ((System.Windows.Forms.Control.ControlCollection)e).Add((System.Windows.Forms.Control)m);

		/// <summary>
		/// Location and size are passed as value types, so no cast is applied to m.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlLocation(object e, System.Drawing.Point m) => ((System.Windows.Forms.Control)e).Location = m;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlName(object e, object m) => ((System.Windows.Forms.Control)e).Name = (string)m;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlSize(object e, System.Drawing.Size m) => ((System.Windows.Forms.Control)e).Size = m;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetControlTabIndex(object e, int m) => ((System.Windows.Forms.Control)e).TabIndex = m;

		/// <summary>
		/// Returns the button collection that AddEditorButtons takes as e; m there must be an
		/// EditorButton array.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetEditorButtons(object e) => ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)e).Buttons;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddEditorButtons(object e, object m) => ((DevExpress.XtraEditors.Controls.EditorButtonCollection)e).AddRange((DevExpress.XtraEditors.Controls.EditorButton[])m);

		/// <summary>
		/// Cast to the auto-search popup base type, so e must be a repository item derived from it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetPopupSizeable(object e, bool m) => ((DevExpress.XtraEditors.Repository.RepositoryItemPopupBaseAutoSearchEdit)e).PopupSizeable = m;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetTextEditStyle(object e, DevExpress.XtraEditors.Controls.TextEditStyles m) => ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)e).TextEditStyle = m;

		/// <summary>
		/// The event helpers subscribe with +=, so calling one twice attaches the handler twice and
		/// it then runs twice per event.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddSelectedIndexChanged(object e, object m) => ((DevExpress.XtraEditors.ComboBoxEdit)e).SelectedIndexChanged += (System.EventHandler)m;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddClick(object e, object m) => ((System.Windows.Forms.Control)e).Click += (System.EventHandler)m;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetEditValue(object e, object m) => ((DevExpress.XtraEditors.BaseEdit)e).EditValue = m;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddButtonClick(object e, object m) => ((DevExpress.XtraEditors.ButtonEdit)e).ButtonClick += (DevExpress.XtraEditors.Controls.ButtonPressedEventHandler)m;

		/// <summary>
		/// Sets the DialogResult that the button hands to its form when clicked.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetButtonDialogResult(object e, System.Windows.Forms.DialogResult m) => ((DevExpress.XtraEditors.BaseButton)e).DialogResult = m;

		/// <summary>
		/// The bar item setters each assign a single property after casting e to BarItem or to the
		/// named subclass.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetBarItemCategoryGuid(object e, System.Guid m) => ((DevExpress.XtraBars.BarItem)e).CategoryGuid = m;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetBarItemId(object e, int m) => ((DevExpress.XtraBars.BarItem)e).Id = m;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetBarItemName(object e, object m) => ((DevExpress.XtraBars.BarItem)e).Name = (string)m;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetBarItemImageIndex(object e, int m) => ((DevExpress.XtraBars.BarItem)e).ImageIndex = m;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetBarStaticItemTextAlignment(object e, System.Drawing.StringAlignment m) => ((DevExpress.XtraBars.BarStaticItem)e).TextAlignment = m;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetBarItemAlignment(object e, DevExpress.XtraBars.BarItemLinkAlignment m) => ((DevExpress.XtraBars.BarItem)e).Alignment = m;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetBarEditItemCanOpenEdit(object e, bool m) => ((DevExpress.XtraBars.BarEditItem)e).CanOpenEdit = m;

		/// <summary>
		/// m must be a RepositoryItem; it becomes the in-place editor of the bar edit item.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetBarEditItemEdit(object e, object m) => ((DevExpress.XtraBars.BarEditItem)e).Edit = (DevExpress.XtraEditors.Repository.RepositoryItem)m;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetBarItemWidth(object e, int m) => ((DevExpress.XtraBars.BarItem)e).Width = m;

		/// <summary>
		/// Returns the collection that AddRibbonPageGroups fills from an array of RibbonPageGroup.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetRibbonPageGroups(object e) => ((DevExpress.XtraBars.Ribbon.RibbonPage)e).Groups;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddRibbonPageGroups(object e, object m) => ((DevExpress.XtraBars.Ribbon.RibbonPageGroupCollection)e).AddRange((DevExpress.XtraBars.Ribbon.RibbonPageGroup[])m);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetRibbonPageKeyTip(object e, object m) => ((DevExpress.XtraBars.Ribbon.RibbonPage)e).KeyTip = (string)m;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetRibbonPageName(object e, object m) => ((DevExpress.XtraBars.Ribbon.RibbonPage)e).Name = (string)m;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetRibbonPageText(object e, object m) => ((DevExpress.XtraBars.Ribbon.RibbonPage)e).Text = (string)m;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetRibbonPageGroupImageIndex(object e, int m) => ((DevExpress.XtraBars.Ribbon.RibbonPageGroup)e).ImageIndex = m;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetRibbonPageGroupItemLinks(object e) => ((DevExpress.XtraBars.Ribbon.RibbonPageGroup)e).ItemLinks;

		/// <summary>
		/// Both AddItemLink helpers return the newly created link typed as object; the second
		/// forwards o as Add's second argument.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object AddItemLink(object e, object m) => ((DevExpress.XtraBars.BarItemLinkCollection)e).Add((DevExpress.XtraBars.BarItem)m);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object AddItemLinkBeginGroup(object e, object m, bool o) => ((DevExpress.XtraBars.BarItemLinkCollection)e).Add((DevExpress.XtraBars.BarItem)m, o);

		/// <summary>
		/// Key tip and name are plain string assignments on the ribbon page group.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetRibbonPageGroupKeyTip(object e, object m) => ((DevExpress.XtraBars.Ribbon.RibbonPageGroup)e).KeyTip = (string)m;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetRibbonPageGroupName(object e, object m) => ((DevExpress.XtraBars.Ribbon.RibbonPageGroup)e).Name = (string)m;
	}
}
