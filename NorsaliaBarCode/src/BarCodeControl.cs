using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Norsalia.BarCode
{
	/// <summary>Windows Forms control to display a barcode image</summary>
	public class BarCodeControl : Control
	{
		#region Events
		// Handlers of the BarCodeChanged event
		private EventHandler BarCodeChanged_CustomEvent;
		/// <summary>Raised when the barcode changes</summary>
		[Description("Raised when the barcode changes")]
		public event EventHandler BarCodeChanged
		{
			add
			{
				// This is a lock-free add. If another thread swapped the delegate between the read
				// and the exchange, CompareExchange returns the newer value and the loop retries
				// with it, so no subscription is lost.
				EventHandler handler = BarCodeChanged_CustomEvent;
				EventHandler assumed;

				do
				{
					assumed = handler;
					EventHandler newEvent = (EventHandler) Delegate.Combine(assumed, value);
					handler = System.Threading.Interlocked.CompareExchange(ref BarCodeChanged_CustomEvent, newEvent, assumed);
				}
				while (handler != assumed);
			}
			remove
			{
				// This is the same compare-and-retry loop as add, so concurrent removes and adds
				// do not overwrite each other.
				EventHandler handler = BarCodeChanged_CustomEvent;
				EventHandler assumed;

				do
				{
					assumed = handler;
					EventHandler newEvent = (EventHandler) Delegate.Remove(assumed, value);
					handler = System.Threading.Interlocked.CompareExchange(ref BarCodeChanged_CustomEvent, newEvent, assumed);
				}
				while (handler != assumed);
			}
		}
		#endregion

		#region Fields

		/// <summary>
		/// The control only forwards to this object. All barcode state lives here, and its change
		/// event drives repainting.
		/// </summary>
		private BarCode _barcode = new BarCode();
		[Description("Bar type widths collection.")]
		public readonly StripeTypeWidthCollection BarTypeWidths;
		[Description("BarCode clear areas collection.")]
		public readonly ClearAreaCollection ClearAreas;
		[Description("Space type widths collection.")]
		public readonly StripeTypeWidthCollection SpaceTypeWidths;

		#endregion

		#region Construction
		public BarCodeControl()
		{
			// The base Control properties are seeded from the barcode so that the control's
			// ambient font and colours start out matching what is drawn.
			base.Font = _barcode.Font;
			base.BackColor = _barcode.BackColor;
			base.ForeColor = _barcode.ForeColor;
			ClearAreas = _barcode.ClearAreas;
			BarTypeWidths = _barcode.BarTypeWidths;
			SpaceTypeWidths = _barcode.SpaceTypeWidths;
			// Spec says control should be re-drawn when resized.
			ResizeRedraw = true;

			// Don't need to observe properties changing in child classes.
			// Can get away with only observing their changed events.
			// As property changed events cause these changed events to be raised.
			_barcode.BarCodeChanged += new EventHandler(BarCode_BarCodeChanged);
		}
		protected override void Dispose( bool disposing )
		{
			// The BarCode object may live on elsewhere, so this control stops observing it.
			if( disposing )
				_barcode.BarCodeChanged -= new EventHandler(BarCode_BarCodeChanged);
			base.Dispose( disposing );
		}
		#endregion

		#region Methods

		#region Public

		/// <summary>Draws the barcode to a Graphics object.</summary>
		[Description("Draws the barcode to a Graphics object.")]
		public void Draw
			(
			Graphics g,
			RectangleF rect,
			BarCodeDrawFlags extraFlags,
			string textOnlyString
			)
		{
			// These overloads pass straight through to the BarCode object and do not touch the
			// control's own drawing or invalidation.
			_barcode.Draw(g, rect, extraFlags, textOnlyString);
		}

		/// <summary>Draws the barcode to a Graphics object.</summary>
		[Description("Draws the barcode to a Graphics object.")]
		public void Draw
			(
			Graphics g,
			RectangleF rect,
			GraphicsUnit unit,
			float scale,
			BarCodeDrawFlags extraFlags,
			string textOnlyString
			)
		{
			_barcode.Draw(g, rect, unit, scale, extraFlags, textOnlyString);
		}

		/// <summary>Draws the barcode to a Graphics object.</summary>
		[Description("Draws the barcode to a Graphics object.")]
		public void Draw
			(
			Graphics g,
			RectangleF rect,
			GraphicsUnit unit,
			float scale,
			BarCodeOrientation orientation,
			Font font,
			Color clrFore,
			Color clrBack,
			BarCodeDrawFlags flags,
			string textOnlyString
			)
		{
			_barcode.Draw(g, rect, unit, scale, orientation, font, clrFore, clrBack, flags, textOnlyString);
		}

		/// <summary>Returns an enumerator to enumerate the supported barcode types/symbologies.</summary>
		[Description("Returns an enumerator to enumerate the supported barcode types/symbologies.")]
		public static BarCodeTypeEnumerator EnumerateBarCodeTypes()
		{
			BarCodeTypeEnumerator	ret;

			ret = BarCode.EnumerateBarCodeTypes();

			return ret;
		}

		/// <summary>
		/// Returns an enumerator to enumerate the bars in the barcode image.
		/// The coordinate system origin is the top left corner with y growing downwards.
		/// </summary>
		[Description("Returns an enumerator to enumerate the bars in the barcode image.")]
		public BarEnumerator EnumerateBars(int moduleWidth)
		{
			BarEnumerator	ret;

			ret = _barcode.EnumerateBars(moduleWidth);

			return ret;
		}

		/// <summary>Gets the actual add-on barcode data corresponding to the add-on barcode image.</summary>
		[Description("Gets the actual add-on barcode data corresponding to the add-on barcode image.")]
		public char[] GetActualAddOnData()
		{
			char[] ret;

			ret = _barcode.GetActualAddOnData();

			return ret;
		}

		/// <summary>Gets the actual data corresponding to the barcode image.</summary>
		[Description("Gets the actual data corresponding to the barcode image.")]
		public char[] GetActualData()
		{
			char[] ret;

			ret = _barcode.GetActualData();

			return ret;
		}

		/// <summary>Gets the add-on barcode caption</summary>
		[Description("Gets the add-on barcode caption")]
		public char[] GetAddOnCaption()
		{
			char[] ret;

			ret = _barcode.GetAddOnCaption();

			return ret;
		}

		/// <summary>Gets the add-on barcode data.</summary>
		[Description("Gets the add-on barcode data.")]
		public char[] GetAddOnData()
		{
			char[] ret;

			ret = _barcode.GetAddOnData();

			return ret;
		}

		/// <summary>Gets the barcode characteristics given a barcode type.</summary>
		[Description("Gets the barcode characteristics given a barcode type.")]
		public static BarCodeCharacteristics GetBarCodeCharacteristics(BarCodeType barcodeType)
		{
			BarCodeCharacteristics ret;

			ret = BarCode.GetBarCodeCharacteristics(barcodeType);

			return ret;
		}

		/// <summary>Gets the default draw flags given a barcode type.</summary>
		[Description("Gets the default draw flags given a barcode type.")]
		public static BarCodeDrawFlags GetBarCodeDefaultDrawFlags(BarCodeType barcodeType)
		{
			BarCodeDrawFlags ret;

			ret = BarCode.GetBarCodeDefaultDrawFlags(barcodeType);

			return ret;
		}

		/// <summary>Gets the default draw flags mask given a barcode type.</summary>
		[Description("Gets the default draw flags mask given a barcode type.")]
		public static BarCodeDrawFlags GetBarCodeDrawFlagsMask(BarCodeType barcodeType)
		{
			BarCodeDrawFlags ret;

			ret = BarCode.GetBarCodeDrawFlagsMask(barcodeType);

			return ret;
		}

		/// <summary>Gets the barcode caption</summary>
		[Description("Gets the barcode caption")]
		public char[] GetCaption()
		{
			char[] ret;

			ret = _barcode.GetCaption();

			return ret;
		}

		/// <summary>Gets the check character(s) of the barcode data.</summary>
		[Description("Gets the check character(s) of the barcode data.")]
		public char[] GetCheckChars()
		{
			char[] ret;

			ret = _barcode.GetCheckChars();

			return ret;
		}

		/// <summary>Gets the barcode data.</summary>
		[Description("Gets the barcode data.")]
		public char[] GetData()
		{
			char[] ret;

			ret = _barcode.GetData();

			return ret;
		}

		/// <summary>Gets the default barcode caption.</summary>
		[Description("Gets the default barcode caption.")]
		public char[] GetDefaultCaption()
		{
			char[] ret;

			ret = _barcode.GetDefaultCaption();

			return ret;
		}

		/// <summary>Gets the full barcode data including any check character(s).</summary>
		[Description("Gets the full barcode data including any check character(s).")]
		public char[] GetFullData()
		{
			char[] ret;

			ret = _barcode.GetFullData();

			return ret;
		}

		/// <summary>Converts an image format to a MIME type.</summary>
		[Description("Converts an image format to a MIME type.")]
		public static string ImageFormatToMimeType(ImageFormat format)
		{
			string	ret;

			ret = BarCode.ImageFormatToMimeType(format);

			return ret;
		}

		/// <summary>Generates a barcode image and writes it to an output stream.</summary>
		[Description("Generates a barcode image and writes it to an output stream.")]
		public void MakeImage
			(
			ImageFormat imageType,
			int barcodeWidth,
			int barcodeHeight,
			bool isBarWidth,
			bool transparent,
			string textOnly,
			Stream os
			)
		{
			// The image comes from the BarCode object's current properties, not from what is on
			// screen, so the control size plays no part.
			_barcode.MakeImage(imageType, barcodeWidth, barcodeHeight, isBarWidth, transparent, textOnly, os);
		}

		/// <summary>Raises the barcode changed event.</summary>
		[Description("Raises the barcode changed event.")]
		protected internal virtual void OnBarCodeChanged(EventArgs e)
		{
			// The spec says this event should cause the control to redraw.
			Invalidate();

			// Raise our own event.
			if (BarCodeChanged_CustomEvent != null)
				BarCodeChanged_CustomEvent(this, e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
            // The gray fill covers the client area before the barcode is drawn. Areas the barcode
            // draw does not paint stay gray.
            e.Graphics.FillRectangle(Brushes.Gray, 0, 0, ClientSize.Width, ClientSize.Height);
			// PaintWholeRect is passed so the barcode draw paints the whole client rectangle, not
			// only the symbol.
			_barcode.Draw(e.Graphics, ClientRectangle, BarCodeDrawFlags.PaintWholeRect, null);
		}
		/// <summary>
		/// Not called from the shown code. Repainting normally follows BarCodeChanged through
		/// OnBarCodeChanged.
		/// </summary>
		private void OnPropertyChanged()
		{
			Invalidate();
		}

		/// <summary>Resets the barcode properties to default values.</summary>
		[Description("Resets the barcode properties to default values.")]
		public void ResetProperties()
		{
			// Reset goes through the BarCode object, so the control repaints through its change
			// event. The base Control's font and colours are not reset here.
			_barcode.ResetProperties();
		}

		/// <summary>Generates a barcode image and saves it to a file.</summary>
		[Description("Generates a barcode image and saves it to a file.")]
		public void SaveImage
			(
			ImageFormat imageType,
			int barcodeWidth,
			int barcodeHeight,
			bool isBarWidth,
			bool transparent,
			string textOnly,
			string pathFile
			)
		{
			_barcode.SaveImage(imageType, barcodeWidth, barcodeHeight, isBarWidth, transparent, textOnly, pathFile);
		}

		/// <summary>Sets the add-on barcode caption</summary>
		[Description("Sets the add-on barcode caption")]
		public void SetAddOnCaption(char[] caption)
		{
			_barcode.SetAddOnCaption(caption);
		}

		/// <summary>Sets the add-on barcode data.</summary>
		[Description("Sets the add-on barcode data.")]
		public void SetAddOnData(char[] data)
		{
			_barcode.SetAddOnData(data);
		}

		/// <summary>Sets the barcode caption</summary>
		[Description("Sets the barcode caption")]
		public void SetCaption(char[] caption)
		{
			_barcode.SetCaption(caption);
		}

		/// <summary>Sets the barcode data.</summary>
		[Description("Sets the barcode data.")]
		public void SetData(char[] data)
		{
			// Setting data may cause InvalidDataAction to be applied. Check DataInvalid or
			// ActualData for what will actually be drawn.
			_barcode.SetData(data);
		}

		/// <summary>Sets the barcode properties based on the given draw flags.</summary>
		[Description("Sets the barcode properties based on the given draw flags.")]
		public void SetPropertiesFromDrawFlags(BarCodeDrawFlags flags)
		{
			_barcode.SetPropertiesFromDrawFlags(flags);
		}

		/// <summary>Do special processing.</summary>
		[Description("Do special processing.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static String SpecialProcess(String special)
		{
			string	strRet;

			strRet = BarCode.SpecialProcess(special);

			return strRet;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void UseDefaultAddOnData()
		{
			_barcode.UseDefaultAddOnData();
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void UseDefaultData()
		{
			_barcode.UseDefaultData();
		}
		#endregion

		#region Private

		/// <summary>Handles the BarCodeChanged event of the BarCode object.</summary>
		private void BarCode_BarCodeChanged(Object sender, EventArgs e)
		{
			// Raise event from this object when BarCode object reports a change.
			OnBarCodeChanged(e);
		}

		#endregion
		#endregion

		#region Properties

		/// <summary>Indicates the actual add-on barcode data corresponding to the add-on barcode image.</summary>
		[Category("Data")]
		[Description("Indicates the actual add-on barcode data corresponding to the add-on barcode image.")]
		[Browsable(false)]
		public string ActualAddOnData
		{
			get
			{
				string	ret;

				ret = _barcode.ActualAddOnData;

				return ret;
			}
		}

		/// <summary>Indicates the actual rectangle occupied by the add-on barcode.</summary>
		[Category("Layout")]
		[Description("Indicates the actual rectangle occupied by the add-on barcode.")]
		[Browsable(false)]
		public RectangleF ActualAddOnRectangle
		{
			get
			{
				RectangleF	ret;

				ret = _barcode.ActualAddOnRectangle;

				return ret;
			}
		}

		/// <summary>Indicates the actual data corresponding to the barcode image.</summary>
		[Category("Data")]
		[Description("Indicates the actual data corresponding to the barcode image.")]
		[Browsable(false)]
		public string ActualData
		{
			get
			{
				string	ret;

				ret = _barcode.ActualData;

				return ret;
			}
		}

		/// <summary>Indicates the actual rectangle occupied by the main barcode.</summary>
		[Category("Layout")]
		[Description("Indicates the actual rectangle occupied by the main barcode.")]
		[Browsable(false)]
		public RectangleF ActualMainRectangle
		{
			get
			{
				RectangleF	ret;

				ret = _barcode.ActualMainRectangle;

				return ret;
			}
		}

		/// <summary>Indicates the actual rectangle occupied by the entire barcode.</summary>
		[Category("Layout")]
		[Description("Indicates the actual rectangle occupied by the entire barcode.")]
		[Browsable(false)]
		public RectangleF ActualRectangle
		{
			get
			{
				RectangleF	ret;

				ret = _barcode.ActualRectangle;

				return ret;
			}
		}

		/// <summary>Specifies the add-on barcode caption</summary>
		[Bindable(true)]
		[Category("Data")]
		[Description("Specifies the add-on barcode caption")]
		public string AddOnCaption
		{
			get
			{
				string	ret;

				ret = _barcode.AddOnCaption;

				return ret;
			}
			set
			{
				_barcode.AddOnCaption = value;
			}
		}

		/// <summary>Specifies the add-on barcode data.</summary>
		[RefreshProperties(RefreshProperties.All)]
		[Bindable(true)]
		[Category("Data")]
		[Description("Specifies the add-on barcode data.")]
		public string AddOnData
		{
			get
			{
				string	ret;

				ret = _barcode.AddOnData;

				return ret;
			}
			set
			{
				_barcode.AddOnData = value;
			}
		}

		/// <summary>Indicates whether the barcode add-on data is valid.</summary>
		[Category("Data")]
		[Description("Indicates whether the barcode add-on data is valid.")]
		[Browsable(false)]
		public bool AddOnDataInvalid
		{
			get
			{
				bool	ret;

				ret = _barcode.AddOnDataInvalid;

				return ret;
			}
		}

		/// <summary>Specifies the position of the add-on barcode caption.</summary>
		[Category("Appearance")]
		[DefaultValue(BarCodeTextPosition.NotShown)]
		[Description("Specifies the position of the add-on barcode caption.")]
		public BarCodeTextPosition AddOnTextPosition
		{
			get
			{
				BarCodeTextPosition	ret;

				ret = _barcode.AddOnTextPosition;

				return ret;
			}
			set
			{
				_barcode.AddOnTextPosition = value;
			}
		}

		/// <summary>Specifies the background color of the barcode image.</summary>
		[Category("Appearance"),
		DefaultValue("White"),
		Description("Specifies the background color of the barcode image.")]
		public override Color BackColor
		{
			get
			{
				Color ret;

				ret = _barcode.BackColor;

				return ret;
			}
			set
			{
				// The base is updated first so that Control's own colour-change handling runs,
				// then the barcode object, which raises BarCodeChanged. The getter reads only the
				// barcode object.
				base.BackColor = value;
				_barcode.BackColor = value;
			}
		}

		/// <summary>
		/// Gets the barcode object.
		/// The best reason for this would be to be able set event handlers for the BarCode object.
		/// </summary>
		[Browsable(false)]
		public BarCode BarCode
		{
			get
			{
				BarCode ret;

				// This returns the shared instance, not a copy. Changes made through it show in
				// this control.
				ret = _barcode;

				return ret;
			}
		}

		/// <summary>Specifies the barcode type/symbology.</summary>
		[Category("BarCode"),
		DefaultValue(BarCodeType.EAN128B),
		Description("Specifies the barcode type/symbology."),
		RefreshProperties(RefreshProperties.All)]
		public BarCodeType BarCodeType
		{
			get
			{
				BarCodeType ret;

				ret = _barcode.BarCodeType;

				return ret;
			}
			set
			{
				// Changing the symbology can change the defaults, flags and validity of other
				// properties, hence RefreshProperties.All.
				_barcode.BarCodeType = value;
			}
		}

		/// <summary>Specifies the barcode caption</summary>
		[Bindable(true)]
		[Category("Data")]
		[Description("Specifies the barcode caption")]
		public string Caption
		{
			get
			{
				string	ret;

				ret = _barcode.Caption;

				return ret;
			}
			set
			{
				_barcode.Caption = value;
			}
		}

		/// <summary>Indicates the barcode characteristics.</summary>
		[Category("BarCode")]
		[Description("Indicates the barcode characteristics.")]
		[Browsable(false)]
		public BarCodeCharacteristics Characteristics
		{
			get
			{
				BarCodeCharacteristics	ret;

				ret = _barcode.Characteristics;

				return ret;
			}
		}

		/// <summary>Indicates the check character(s) of the barcode data.</summary>
		[Category("Data")]
		[Description("Indicates the check character(s) of the barcode data.")]
		public string CheckChars
		{
			get
			{
				string	ret;

				ret = _barcode.CheckChars;

				return ret;
			}
		}

		/// <summary>Specifies the barcode data.</summary>
		[Category("Data")]
		[RefreshProperties(RefreshProperties.All)]
		[Bindable(true)]
		[Description("Specifies the barcode data.")]
		public String Data
		{
			get
			{
				string	ret;

				ret = _barcode.Data;

				return ret;
			}
			set
			{
				// Data is stored on the BarCode object as given. Validity is reported separately
				// through DataInvalid.
				_barcode.Data = value;
			}
		}

		/// <summary>Indicates whether the barcode data is valid.</summary>
		[Category("Data")]
		[Browsable(true)]
		[Description("Indicates whether the barcode data is valid.")]
		public bool DataInvalid
		{
			get
			{
				bool	ret;

				ret = _barcode.DataInvalid;

				return ret;
			}
		}

		/// <summary>Indicates the default barcode caption.</summary>
		[Category("Data")]
		[Browsable(false)]
		[Description("Indicates the default barcode caption.")]
		public string DefaultCaption
		{
			get
			{
				string	ret;

				ret = _barcode.DefaultCaption;

				return ret;
			}
		}

		/// <summary>Indicates the default draw flags.</summary>
		[Category("Appearance")]
		[Browsable(false)]
		[Description("Indicates the default draw flags.")]
		public BarCodeDrawFlags DefaultDrawFlags
		{
			get
			{
				BarCodeDrawFlags	ret;

				ret = _barcode.DefaultDrawFlags;

				return ret;
			}
		}

		/// <summary>
		/// Indicates the draw flags corresponding to the current values of the barcode properties.
		/// </summary>
		[Category("Appearance")]
		[Browsable(false)]
		[Description("Indicates the draw flags corresponding to the current values of the barcode properties.")]
		public virtual BarCodeDrawFlags DrawFlagsFromProperties
		{
			get
			{
				BarCodeDrawFlags	ret;

				ret = _barcode.DrawFlagsFromProperties;

				return ret;
			}
		}

		/// <summary>Indicates the default draw flags mask.</summary>
		[Category("Appearance")]
		[Browsable(false)]
		[Description("Indicates the default draw flags mask.")]
		public BarCodeDrawFlags DrawFlagsMask
		{
			get
			{
				BarCodeDrawFlags	ret;

				ret = _barcode.DrawFlagsMask;

				return ret;
			}
		}

		/// <summary>Specifies the font to use to draw the barcode caption.</summary>
		[Category("Appearance"),
		DefaultValue("Arial; 9pt"),
		Description("Specifies the font to use to draw the barcode caption.")]
		public override Font Font
		{
			get
			{
				Font ret;

				ret = _barcode.Font;

				return ret;
			}
			set
			{
				// The base font is set first so that inherited font handling sees the change, then
				// the barcode font. Both must stay in step, since the getter reads only the
				// barcode.
				base.Font = value;
				_barcode.Font = value;
			}
		}

		/// <summary>Specifies the color of the barcode bars and caption(s).</summary>
		[Category("Appearance"),
		DefaultValue("Black"),
		Description("Specifies the color of the barcode bars and caption(s).")]
		public override Color ForeColor
		{
			get
			{
				Color ret;

				ret = _barcode.ForeColor;

				return ret;
			}
			set
			{
				// This follows the same order as BackColor and Font: the base first, then the
				// barcode object, which alone backs the getter.
				base.ForeColor = value;
				_barcode.ForeColor = value;
			}
		}

		/// <summary>Indicates the complete barcode data including any check character(s).</summary>
		[Category("Data")]
		[Browsable(false)]
		[Description("Indicates the complete barcode data including any check character(s).")]
		public string FullData
		{
			get
			{
				string	ret;

				ret = _barcode.FullData;

				return ret;
			}
		}

		/// <summary>Specifies the horizontal alignment of the barcode image within the target rectangle.</summary>
		[Category("Appearance"),
		DefaultValue(BarCodeHorizontalAlignment.Center),
		Description("Specifies the horizontal alignment of the barcode image within the target rectangle.")]
		public BarCodeHorizontalAlignment HorizontalAlignment
		{
			get
			{
				BarCodeHorizontalAlignment ret;

				ret = _barcode.HorizontalAlignment;

				return ret;
			}
			set
			{
				_barcode.HorizontalAlignment = value;
			}
		}

		/// <summary>Specifies the inter-character spacing that appies to certain barcode types.</summary>
		[Category("BarCode")]
		[Browsable(false)]
		[Description("Specifies the inter-character spacing that appies to certain barcode types.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int InterCharSpace
		{
			get
			{
				int ret;

				ret = _barcode.InterCharSpace;

				return ret;
			}
			set
			{
				_barcode.InterCharSpace = value;
			}
		}

		/// <summary>Specifies the action to take when the barcode data is invalid.</summary>
		[Category("Action"),
		DefaultValue(InvalidDataAction.DisplayDefaultBarCode),
		Description("Specifies the action to take when the barcode data is invalid.")]
		public InvalidDataAction InvalidDataAction
		{
			get
			{
				InvalidDataAction ret;

				ret = _barcode.InvalidDataAction;

				return ret;
			}
			set
			{
				_barcode.InvalidDataAction = value;
			}
		}

		/// <summary>Specifies by how much to adjust the top caption lower.</summary>
		[Category("Appearance")]
		[Browsable(false)]
		[Description("Specifies by how much to adjust the top caption lower.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public float LowerTopTextBy
		{
			get
			{
				float ret;

				ret = _barcode.LowerTopTextBy;

				return ret;
			}
			set
			{
				_barcode.LowerTopTextBy = value;
			}
		}

		/// <summary>
		/// Indicates the number of modules making up the barcode,
		/// a module being the thinnest bar or space width.
		/// </summary>
		[Category("BarCode")]
		[Description("Indicates the number of modules making up the barcode, a module being the thinnest bar or space width.")]
		public int ModuleCount
		{
			get
			{
				int ret;

				ret = _barcode.ModuleCount;

				return ret;
			}
		}

		/// <summary>Specifies the orientation of the barcode image.</summary>
		[Category("Appearance"),
		DefaultValue(BarCodeOrientation.BottomFacing),
		Description("Specifies the orientation of the barcode image.")]
		public BarCodeOrientation Orientation
		{
			get
			{
				BarCodeOrientation ret;

				ret = _barcode.Orientation;

				return ret;
			}
			set
			{
				_barcode.Orientation = value;
			}
		}

		/// <summary>
		/// Specifies whether to ensure the bars/spaces of the same width
		/// are all rendered with the same number of pixels.
		/// </summary>
		[Category("BarCode"),
		DefaultValue(true),
		Description("Specifies whether to ensure the bars/spaces of the same width are all rendered with the same number of pixels.")]
		public bool PixelAligned
		{
			get
			{
				bool ret;

				ret = _barcode.PixelAligned;

				return ret;
			}
			set
			{
				// When this is true, the rendered width may differ from the one requested.
				// RetainAspectRatio decides whether the height follows.
				_barcode.PixelAligned = value;
			}
		}

		/// <summary>Specifies by how much to adjust the bottom caption higher.</summary>
		[Category("Appearance")]
		[Browsable(false)]
		[Description("Specifies by how much to adjust the bottom caption higher.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public float RaiseBottomTextBy
		{
			get
			{
				float ret;

				ret = _barcode.RaiseBottomTextBy;

				return ret;
			}
			set
			{
				_barcode.RaiseBottomTextBy = value;
			}
		}

		/// <summary>
		/// Specifies whether to adjust proportionally the barcode height
		/// when the barcode width is changed due to pixel alignment.
		/// </summary>
		[Category("Appearance"),
		DefaultValue(false),
		Description("Specifies whether to adjust proportionally the barcode height when the barcode width is changed due to pixel alignment.")]
		public bool RetainAspectRatio
		{
			get
			{
				bool ret;

				ret = _barcode.RetainAspectRatio;

				return ret;
			}
			set
			{
				_barcode.RetainAspectRatio = value;
			}
		}

		/// <summary>
		/// Specifies whether to use a "*" to start and end the caption of a Code 39 barcode.
		/// </summary>
		[Category("Appearance"),
		DefaultValue(true),
		Description("Specifies whether to use a \"*\" to start and end the caption of a Code 39 barcode.")]
		public bool ShowCode39StartStop
		{
			get
			{
				bool ret;

				ret = _barcode.ShowCode39StartStop;

				return ret;
			}
			set
			{
				_barcode.ShowCode39StartStop = value;
			}
		}

		/// <summary>
		/// Specifies whether to stretch the barcode caption to fit the full width of the barcode.
		/// </summary>
		[Category("Appearance"),
		DefaultValue(true),
		Description("Specifies whether to stretch the barcode caption to fit the full width of the barcode.")]
		public bool StretchText
		{
			get
			{
				bool ret;

				ret = _barcode.StretchText;

				return ret;
			}
			set
			{
				_barcode.StretchText = value;
			}
		}

		/// <summary>Specifies the position of the barcode caption.</summary>
		[Category("Appearance"),
		DefaultValue(BarCodeTextPosition.Below),
		Description("Specifies the position of the barcode caption.")]
		public BarCodeTextPosition TextPosition
		{
			get
			{
				BarCodeTextPosition ret;

				ret = _barcode.TextPosition;

				return ret;
			}
			set
			{
				_barcode.TextPosition = value;
			}
		}

		/// <summary>
		/// Specifies whether to use a single bar length to draw both the long and short bars.
		/// </summary>
		[Category("Appearance"),
		DefaultValue(false),
		Description("Specifies whether to use a single bar length to draw both the long and short bars.")]
		public bool UniBarHeight
		{
			get
			{
				bool ret;

				ret = _barcode.UniBarHeight;

				return ret;
			}
			set
			{
				_barcode.UniBarHeight = value;
			}
		}

		/// <summary>
		/// Specifies whether to use a smaller font to draw the first and last characters of a UPC barcode caption.
		/// </summary>
		[Category("Appearance"),
		DefaultValue(true),
		Description("Specifies whether to use a smaller font to draw the first and last characters of a UPC barcode caption.")]
		public bool UpcSmallFont
		{
			get
			{
				bool ret;

				ret = _barcode.UpcSmallFont;

				return ret;
			}
			set
			{
				_barcode.UpcSmallFont = value;
			}
		}

		/// <summary>Specifies the vertical alignment of the barcode image within the target rectangle.</summary>
		[Category("Appearance"),
		DefaultValue(BarCodeVerticalAlignment.Middle),
		Description("Specifies the vertical alignment of the barcode image within the target rectangle.")]
		public BarCodeVerticalAlignment VerticalAlignment
		{
			get
			{
				BarCodeVerticalAlignment ret;

				ret = _barcode.VerticalAlignment;

				return ret;
			}
			set
			{
				_barcode.VerticalAlignment = value;
			}
		}
		#endregion
	}
}
