// Stand-in for Lassalle.Flow's AddFlow: a control that holds nodes and links and draws them. A user draws a link by
// dragging from one node to another (BeforeAddLink may cancel it), moves a link's destination by dragging its arrow
// to another node (BeforeChangeDst may cancel that), selects a link or node by a click and deletes the selection
// with DeleteSel. Written from the call sites of ManageOne.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Lassalle.Flow
{
    public enum ArrowAngle { deg15, deg30, deg45 }
    public enum Jump { None, Arc }
    public enum JumpSize { Small, Medium, Large }
    public enum LineStyle { Polyline, Spline }
    public enum LinkCreationMode { AllNodeArea, MiddleHandle }
    public enum ScrollbarsDisplayMode { None, AsNeeded }
    public enum ShapeStyle { Rectangle, RoundRect, Ellipse }
    public enum ShapeOrientation { so_0, so_90, so_180, so_270 }

    public class Shape
    {
        public Shape(ShapeStyle style, ShapeOrientation orientation) { Style = style; Orientation = orientation; }
        public ShapeStyle Style { get; private set; }
        public ShapeOrientation Orientation { get; private set; }
    }

    public class NodeProperties
    {
        public NodeProperties() { Shape = new Shape(ShapeStyle.Rectangle, ShapeOrientation.so_0); GradientColor = Color.White; }
        public DockStyle Dock { get; set; }
        public bool Gradient { get; set; }
        public Color GradientColor { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public Shape Shape { get; set; }
    }

    public class ArrowProperties
    {
        public ArrowAngle Angle { get; set; }
        public bool Filled { get; set; }
    }

    public class LineProperties
    {
        public LineStyle Style { get; set; }
    }

    public class LinkProperties
    {
        private readonly ArrowProperties _arrowDst = new ArrowProperties();
        private readonly LineProperties _line = new LineProperties();
        public ArrowProperties ArrowDst { get { return _arrowDst; } }
        public LineProperties Line { get { return _line; } }
        public Jump Jump { get; set; }
    }

    public class Link
    {
        private readonly ArrowProperties _arrowDst = new ArrowProperties();
        private readonly LineProperties _line = new LineProperties();

        public ArrowProperties ArrowDst { get { return _arrowDst; } }
        public LineProperties Line { get { return _line; } }
        public Jump Jump { get; set; }
        public Node Org { get; internal set; }
        public Node Dst { get; internal set; }
    }

    public class LinkCollection : List<Link>
    {
        private readonly Node _owner;
        internal LinkCollection(Node owner) { _owner = owner; }

        // Links the owner to dst.
        public Link Add(Link link, Node dst)
        {
            link.Org = _owner;
            link.Dst = dst;
            Add(link);
            dst.InLinks.Add(link);
            if (_owner.Flow != null)
                _owner.Flow.Invalidate();
            return link;
        }
    }

    public class Node
    {
        private readonly LinkCollection _links;
        private readonly List<Link> _inLinks = new List<Link>();

        public Node(float left, float top, float width, float height, string text, NodeProperties properties)
        {
            Bounds = new RectangleF(left, top, width, height);
            Text = text;
            Properties = properties;
            _links = new LinkCollection(this);
        }

        public RectangleF Bounds { get; set; }
        public string Text { get; set; }
        public NodeProperties Properties { get; private set; }
        public LinkCollection Links { get { return _links; } }
        public List<Link> InLinks { get { return _inLinks; } }
        public int Index { get { return Flow == null ? -1 : Flow.Nodes.IndexOf(this); } }
        internal AddFlow Flow { get; set; }
    }

    public class NodeCollection : List<Node>
    {
        private readonly AddFlow _owner;
        internal NodeCollection(AddFlow owner) { _owner = owner; }

        public new void Add(Node node)
        {
            node.Flow = _owner;
            base.Add(node);
            _owner.Invalidate();
        }

        public new void Clear()
        {
            base.Clear();
            _owner.Invalidate();
        }
    }

    public class BeforeAddLinkEventArgs : EventArgs
    {
        public BeforeAddLinkEventArgs(Node org, Node dst) { Org = org; Dst = dst; Cancel = new CancelEventArgs(); }
        public Node Org { get; private set; }
        public Node Dst { get; private set; }
        public CancelEventArgs Cancel { get; private set; }
    }

    public class BeforeChangeDstEventArgs : EventArgs
    {
        public BeforeChangeDstEventArgs(Link link, Node dst) { Link = link; Dst = dst; Cancel = new CancelEventArgs(); }
        public Link Link { get; private set; }
        public Node Dst { get; private set; }
        public CancelEventArgs Cancel { get; private set; }
    }

    public delegate void BeforeAddLinkEventHandler(object sender, BeforeAddLinkEventArgs e);
    public delegate void BeforeChangeDstEventHandler(object sender, BeforeChangeDstEventArgs e);

    public class AddFlow : ScrollableControl
    {
        public delegate void BeforeAddLinkEventHandler(object sender, BeforeAddLinkEventArgs e);
        public delegate void BeforeChangeDstEventHandler(object sender, BeforeChangeDstEventArgs e);

        private readonly NodeCollection _nodes;
        private readonly NodeProperties _defNodeProp = new NodeProperties();
        private readonly LinkProperties _defLinkProp = new LinkProperties();
        private Node _dragFrom;
        private Link _dragLink;
        private Point _dragPoint;
        private int _updating;

        public event BeforeAddLinkEventHandler BeforeAddLink;
        public event BeforeChangeDstEventHandler BeforeChangeDst;

        public AddFlow()
        {
            _nodes = new NodeCollection(this);
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public NodeCollection Nodes { get { return _nodes; } }
        public NodeProperties DefNodeProp { get { return _defNodeProp; } }
        public LinkProperties DefLinkProp { get { return _defLinkProp; } }
        public object SelectedItem { get; private set; }
        public BorderStyle BorderStyle { get; set; }
        /// <summary>
        /// CanDrawNode, CanLabelEdit, LinkCreationMode, ScrollbarsDisplayMode, PageUnit and
        /// BorderStyle are only stored in this stub and change nothing. In AddFlow they let the
        /// user draw nodes and edit labels, and they set how links are started, the scrollbars, the
        /// drawing unit and the border.
        /// </summary>
        public bool CanDrawNode { get; set; }
        public bool CanLabelEdit { get; set; }
        public JumpSize JumpSize { get; set; }
        public LinkCreationMode LinkCreationMode { get; set; }
        public GraphicsUnit PageUnit { get; set; }
        public ScrollbarsDisplayMode ScrollbarsDisplayMode { get; set; }

        public void BeginUpdate() { _updating++; }

        public void EndUpdate()
        {
            _updating--;
            Invalidate();
        }

        // Deletes the selected link or node, with the node's links.
        public void DeleteSel()
        {
            Link link = SelectedItem as Link;
            Node node = SelectedItem as Node;
            if (link != null)
                RemoveLink(link);
            else if (node != null)
            {
                foreach (Link l in node.Links.ToArray())
                    RemoveLink(l);
                foreach (Link l in node.InLinks.ToArray())
                    RemoveLink(l);
                _nodes.Remove(node);
            }
            SelectedItem = null;
            Invalidate();
        }

        private static void RemoveLink(Link link)
        {
            link.Org.Links.Remove(link);
            link.Dst.InLinks.Remove(link);
        }

        public Node NodeAt(Point point)
        {
            for (int i = _nodes.Count - 1; i >= 0; i--)
                if (_nodes[i].Bounds.Contains(point))
                    return _nodes[i];
            return null;
        }

        public Link LinkAt(Point point)
        {
            foreach (Node node in _nodes)
                foreach (Link link in node.Links)
                {
                    PointF a = Start(link), b = End(link);
                    float dx = b.X - a.X, dy = b.Y - a.Y, length = dx * dx + dy * dy;
                    float t = length == 0 ? 0 : Math.Max(0, Math.Min(1, ((point.X - a.X) * dx + (point.Y - a.Y) * dy) / length));
                    float px = a.X + t * dx - point.X, py = a.Y + t * dy - point.Y;
                    if (px * px + py * py <= 16)
                        return link;
                }
            return null;
        }

        private static PointF Start(Link link)
        {
            RectangleF r = link.Org.Bounds;
            return new PointF(r.Right, r.Top + r.Height / 2);
        }

        private static PointF End(Link link)
        {
            RectangleF r = link.Dst.Bounds;
            return new PointF(r.Left, r.Top + r.Height / 2);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Link link = LinkAt(e.Location);
            Node node = NodeAt(e.Location);
            // Near a link's arrow, the link's destination is dragged; on a node, a new link.
            if (link != null && Distance(End(link), e.Location) < 12)
                _dragLink = link;
            else if (node != null)
                _dragFrom = node;
            SelectedItem = (object)link ?? node;
            _dragPoint = e.Location;
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragFrom != null || _dragLink != null)
            {
                _dragPoint = e.Location;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Node target = NodeAt(e.Location);
            if (_dragFrom != null && target != null && target != _dragFrom)
                AddLink(_dragFrom, target);
            else if (_dragLink != null && target != null && target != _dragLink.Dst)
                ChangeDst(_dragLink, target);
            _dragFrom = null;
            _dragLink = null;
            Invalidate();
        }

        // Links org to dst with the default link properties unless BeforeAddLink cancels it.
        public Link AddLink(Node org, Node dst)
        {
            BeforeAddLinkEventArgs args = new BeforeAddLinkEventArgs(org, dst);
            if (BeforeAddLink != null)
                BeforeAddLink(this, args);
            if (args.Cancel.Cancel)
                return null;
            Link link = new Link { Jump = _defLinkProp.Jump };
            link.ArrowDst.Angle = _defLinkProp.ArrowDst.Angle;
            link.ArrowDst.Filled = _defLinkProp.ArrowDst.Filled;
            link.Line.Style = _defLinkProp.Line.Style;
            return org.Links.Add(link, dst);
        }

        // Moves the link's destination unless BeforeChangeDst cancels it.
        public bool ChangeDst(Link link, Node dst)
        {
            BeforeChangeDstEventArgs args = new BeforeChangeDstEventArgs(link, dst);
            if (BeforeChangeDst != null)
                BeforeChangeDst(this, args);
            if (args.Cancel.Cancel)
                return false;
            link.Dst.InLinks.Remove(link);
            link.Dst = dst;
            dst.InLinks.Add(link);
            Invalidate();
            return true;
        }

        private static float Distance(PointF a, PointF b)
        {
            return (float)Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_updating > 0)
                return;
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(Color.Black, 1.5f) { CustomEndCap = new AdjustableArrowCap(4, 5) })
            using (Pen selected = new Pen(Color.Red, 2.5f) { CustomEndCap = new AdjustableArrowCap(4, 5) })
            {
                foreach (Node node in _nodes)
                {
                    RectangleF r = node.Bounds;
                    using (Brush fill = node.Properties.Gradient && r.Width > 0 && r.Height > 0
                        ? (Brush)new LinearGradientBrush(r, Color.White, node.Properties.GradientColor, node.Properties.GradientMode)
                        : new SolidBrush(Color.WhiteSmoke))
                        g.FillRectangle(fill, r);
                    // Every node is drawn as a rectangle whatever its Shape. AddFlow draws the
                    // node's shape style, such as a rounded rectangle or an ellipse.
                    g.DrawRectangle(node == SelectedItem ? Pens.Red : Pens.Black, r.X, r.Y, r.Width, r.Height);
                    g.DrawString(node.Text, Font, Brushes.Black, r, new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
                    foreach (Link link in node.Links)
                        g.DrawLine(link == SelectedItem ? selected : pen, Start(link), link == _dragLink ? (PointF)_dragPoint : End(link));
                }
                if (_dragFrom != null)
                    g.DrawLine(pen, new PointF(_dragFrom.Bounds.Right, _dragFrom.Bounds.Top + _dragFrom.Bounds.Height / 2), _dragPoint);
            }
        }
    }
}
