// Stand-in for DevExpress.LookAndFeel and DevExpress.Skins: skins are names, and a look-and-feel paints its parts with
// Windows Forms' own painting in a colour of its skin. Written from the call sites of ManageOne.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Skins
{
    public class SkinContainer
    {
        public SkinContainer(string skinName) { SkinName = skinName; }
        public string SkinName { get; private set; }
    }

    public class SkinManager
    {
        private static readonly SkinManager _default = new SkinManager();
        private readonly List<SkinContainer> _skins = new List<SkinContainer>();

        /// <summary>
        /// Seven fixed names, SKIN_1 to SKIN_7, unlike DevExpress, where the list holds the skins
        /// registered by loaded skin assemblies.
        /// </summary>
        private SkinManager()
        {
            // The skins whose captions ManageOne knows.
            for (int i = 1; i <= 7; i++)
                _skins.Add(new SkinContainer("SKIN_" + i));
        }

        public static SkinManager Default { get { return _default; } }
        public List<SkinContainer> Skins { get { return _skins; } }
    }
}

namespace DevExpress.LookAndFeel
{
    // Paints one part of a control in the skin's colour.
    public class ObjectPainter
    {
        private readonly UserLookAndFeel _owner;
        private readonly ButtonBorderStyle _border;

        internal ObjectPainter(UserLookAndFeel owner, ButtonBorderStyle border)
        {
            _owner = owner;
            _border = border;
        }

        /// <summary>
        /// Draws a flat fill and border instead of the skin's images.
        /// </summary>
        public void DrawObject(StyleObjectInfoArgs e)
        {
            Graphics g = e.Cache.Graphics;
            using (Brush brush = new SolidBrush(_owner.SkinColor))
                g.FillRectangle(brush, e.Bounds);
            ControlPaint.DrawBorder(g, e.Bounds, ControlPaint.Dark(_owner.SkinColor), _border);
        }
    }

    public class LookAndFeelPainters
    {
        internal LookAndFeelPainters(UserLookAndFeel owner)
        {
            Border = new ObjectPainter(owner, ButtonBorderStyle.Solid);
            Button = new ObjectPainter(owner, ButtonBorderStyle.Outset);
            GroupPanel = new ObjectPainter(owner, ButtonBorderStyle.None);
        }

        public ObjectPainter Border { get; private set; }
        public ObjectPainter Button { get; private set; }
        public ObjectPainter GroupPanel { get; private set; }
    }

    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel _default = new UserLookAndFeel();
        private string _skinName = "SKIN_1";

        public UserLookAndFeel()
        {
            Painter = new LookAndFeelPainters(this);
        }

        public static UserLookAndFeel Default { get { return _default; } }
        public string SkinName { get { return _skinName; } }
        public LookAndFeelPainters Painter { get; private set; }

        /// <summary>
        /// Only stores the name, unlike DevExpress, which also switches the style to Skin.
        /// </summary>
        public void SetSkinStyle(string skinName)
        {
            _skinName = skinName;
        }

        // A light colour of its own for each skin name.
        internal Color SkinColor
        {
            get
            {
                int h = (_skinName ?? "").GetHashCode();
                return Color.FromArgb(160 + (h & 0x5F), 160 + ((h >> 8) & 0x5F), 160 + ((h >> 16) & 0x5F));
            }
        }
    }
}
