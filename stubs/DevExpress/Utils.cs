// Stand-in for DevExpress.Utils and DevExpress.Utils.Drawing: images, tooltips and appearance objects that hold what
// they are given. Written from the call sites of ManageOne.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum DefaultBoolean { Default, True, False }

    // Images by index and key, as an ImageList holds them.
    public class ImageCollection : Component, ISupportInitialize
    {
        private readonly ImageList _list = new ImageList();

        public ImageCollection()
        {
            _list.ColorDepth = ColorDepth.Depth32Bit;
        }

        public ImageCollection(IContainer container) : this()
        {
            container.Add(this);
        }

        public Size ImageSize { get { return _list.ImageSize; } set { _list.ImageSize = value; } }
        public ImageCollectionImages Images { get { return new ImageCollectionImages(_list); } }
        public ImageList ImageList { get { return _list; } }

        // Designer image data; the stand-in ships no images.
        public ImageCollectionStreamer ImageStream { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ImageCollectionStreamer
    {
    }

    // The images of an image collection. The designer's image data is not shipped, so naming an image past the end
    // adds blank images up to it.
    public class ImageCollectionImages
    {
        private readonly ImageList _list;

        internal ImageCollectionImages(ImageList list) { _list = list; }

        public int Count { get { return _list.Images.Count; } }
        public Image this[int index] { get { return _list.Images[index]; } }

        public void SetKeyName(int index, string name)
        {
            while (_list.Images.Count <= index)
                _list.Images.Add(new Bitmap(_list.ImageSize.Width, _list.ImageSize.Height));
            _list.Images.SetKeyName(index, name);
        }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
        public bool UseBorderColor { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    public enum WordWrap { Default, Wrap, NoWrap }

    // Colours, font and text options of a control part.
    public class AppearanceObject
    {
        private readonly AppearanceOptions _options = new AppearanceOptions();
        private readonly TextOptions _textOptions = new TextOptions();
        public Font Font { get; set; } = Control.DefaultFont;
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public Image Image { get; set; }
        public AppearanceOptions Options { get { return _options; } }
        public TextOptions TextOptions { get { return _textOptions; } }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    public class ToolTipItem
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();
        public AppearanceObject Appearance { get { return _appearance; } }
        public int LeftIndent { get; set; }
        public string Text { get; set; }
        public Image Image { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem
    {
    }

    // A tooltip of a title and lines; its text is the items' texts, a line each.
    public class SuperToolTip
    {
        private readonly List<ToolTipItem> _items = new List<ToolTipItem>();
        public List<ToolTipItem> Items { get { return _items; } }

        public override string ToString()
        {
            return string.Join(Environment.NewLine, _items.ConvertAll(i => i.Text).ToArray());
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; private set; }
    }

    public class StyleObjectInfoArgs
    {
        public StyleObjectInfoArgs(GraphicsCache cache) { Cache = cache; }
        public GraphicsCache Cache { get; private set; }
        public Rectangle Bounds { get; set; }
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.XtraLayout
{
    // Layout items of a layout control; ManageOne only declares them.
    public class LayoutControlGroup
    {
    }

    public class EmptySpaceItem
    {
    }
}
