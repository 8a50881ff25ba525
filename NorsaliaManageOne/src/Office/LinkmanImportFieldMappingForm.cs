/*
 * Lets the user map source column names to destination column names by drawing links in an AddFlow
 * diagram, with source nodes in a left column and destination nodes in a right column. The public
 * srcColumns, destColumns and optional MapFields must be set before the form loads. Load calls
 * InitFlow, which builds the nodes and draws either the links stored in MapFields or links guessed
 * from similar names. Link events let each node take part in at most one link, and the check
 * button writes the drawn links back into MapFields and closes the form.
 */
using System;
using System.Data.OleDb;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lassalle.Flow;
using System.Drawing;

namespace Norsalia.ManageOne.Office
{
	public class LinkmanImportFieldMappingForm : DevExpress.XtraEditors.XtraForm
	{
		private Lassalle.Flow.AddFlow ctrlFlow;
		private System.ComponentModel.IContainer components;
        private SimpleButton btnOk;
        private SimpleButton btnExport;
        private SimpleButton btnCancel;
        private SimpleButton btnCheck;
        /// <summary>
        /// Left-hand node texts; their order fixes node indices 0 to SrcCount-1, which the link
        /// handlers use to tell source nodes from destination nodes.
        /// </summary>
        public string[] srcColumns;
        public string[] destColumns;
        /// <summary>
        /// Keys are source column names and values are destination column names, or "" for a source
        /// left unmapped; read by InitFlow and filled by btnCheck_Click.
        /// </summary>
        public Hashtable MapFields;

		public LinkmanImportFieldMappingForm()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Returns 0 when srcColumns is null, so every loop over source nodes then does nothing.
        /// </summary>
        private int SrcCount
        {
            get
            {
                if ((srcColumns != null))
                {
                    return srcColumns.Length;
                }
                else
                {
                    return 0;
                }
            }
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        private void InitializeComponent()
        {
            this.ctrlFlow = new Lassalle.Flow.AddFlow();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // ctrlFlow
            // 
            this.ctrlFlow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ctrlFlow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctrlFlow.Location = new System.Drawing.Point(12, 12);
            this.ctrlFlow.Name = "ctrlFlow";
            this.ctrlFlow.Size = new System.Drawing.Size(534, 426);
            this.ctrlFlow.TabIndex = 0;
            this.ctrlFlow.BeforeAddLink += new Lassalle.Flow.AddFlow.BeforeAddLinkEventHandler(this.ctrlFlow_BeforeAddLink);
            this.ctrlFlow.BeforeChangeDst += new Lassalle.Flow.AddFlow.BeforeChangeDstEventHandler(this.ctrlFlow_BeforeChangeDst);
            this.ctrlFlow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctrlFlow_KeyDown);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.Location = new System.Drawing.Point(12, 444);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(134, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "应用字段映射输入";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExport.Location = new System.Drawing.Point(152, 444);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(83, 23);
            this.btnExport.TabIndex = 1;
            this.btnExport.Text = "恢复缺省映射";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(471, 444);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(390, 444);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(75, 23);
            this.btnCheck.TabIndex = 1;
            this.btnCheck.Text = "校验";
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // LinkmanImportFieldMappingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(558, 479);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.ctrlFlow);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(420, 430);
            this.Name = "LinkmanImportFieldMappingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "联系人字段对应设置";
            this.Load += new System.EventHandler(this.LinkmanImportFieldMappingForm_Load);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Builds a link styled like DefLinkProp: a spline with arc jumps and a filled 15-degree
        /// arrow at the destination end.
        /// </summary>
        private Link CreateLink()
        {
            Link link = null;
            link = new Link();
            link.Line.Style = LineStyle.Spline;
            link.Jump = Lassalle.Flow.Jump.Arc;
            link.ArrowDst.Angle = ArrowAngle.deg15;
            link.ArrowDst.Filled = true;
            return link;
        }

        /// <summary>
        /// Rebuilds the diagram from scratch, so calling it again discards the user's links. Source
        /// nodes are added first and destination nodes after them, which keeps every destination
        /// node at an index of SrcCount or above.
        /// </summary>
        private void InitFlow()
        {
            string dstColumn = null;
            Node node = null;
            Node dstNode = null;
            string sch = null;
            string dch = null;
            bool res = false;
            int i = 0, j = 0;

            ctrlFlow.Nodes.Clear();
            ctrlFlow.PageUnit = System.Drawing.GraphicsUnit.Pixel;
            ctrlFlow.LinkCreationMode = (LinkCreationMode.MiddleHandle);
            ctrlFlow.CanDrawNode = (false);
            ctrlFlow.CanLabelEdit = (false);
            this.ctrlFlow.AllowDrop = true;
            ctrlFlow.AutoScroll = (true);
            ctrlFlow.AutoScrollMinSize = (new System.Drawing.Size(556, 447));
            ctrlFlow.BorderStyle = (System.Windows.Forms.BorderStyle.FixedSingle);
            ctrlFlow.JumpSize = (JumpSize.Small);
            ctrlFlow.ScrollbarsDisplayMode = (ScrollbarsDisplayMode.AsNeeded);
            ctrlFlow.DefNodeProp.Dock = (System.Windows.Forms.DockStyle.Fill);
            ctrlFlow.DefNodeProp.Gradient = (true);
            ctrlFlow.DefNodeProp.GradientColor = (Color.LightBlue);
            ctrlFlow.DefNodeProp.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
            ctrlFlow.DefNodeProp.Shape = (new Lassalle.Flow.Shape((ShapeStyle)36, ShapeOrientation.so_0));
            ctrlFlow.DefLinkProp.Jump = Lassalle.Flow.Jump.Arc;
            ctrlFlow.DefLinkProp.ArrowDst.Angle = ArrowAngle.deg15;
            ctrlFlow.DefLinkProp.ArrowDst.Filled = true;
            ctrlFlow.DefLinkProp.Line.Style = LineStyle.Spline;
            ctrlFlow.BeginUpdate();

            #region

            // Source nodes stack 40 pixels apart at x=4, so the third column (i=2) sits at y=84;
            // each node is 30 high, leaving a 10-pixel gap.
            for (i = 0; i < SrcCount; i++)
            {
                //创建源输出节点
                Node ndat = new Node((float)4, 4 + i * 40, (float)100, (float)30, srcColumns[i], ctrlFlow.DefNodeProp);
                ctrlFlow.Nodes.Add(ndat);
            }

            // Changed between the loops so destination nodes are created with green instead of the
            // blue used for source nodes.
            ctrlFlow.DefNodeProp.GradientColor = Color.LightGreen;
            // Destination nodes use the same vertical spacing at x=364.
            for (j = 0; j < destColumns.Length; j++)
            {
                //先在右面创建字段节点
                Node tNode = new Node(364, 4 + j * 40, (float)100, (float)30, this.destColumns[j], ctrlFlow.DefNodeProp);
                ctrlFlow.Nodes.Add(tNode);
            }

            // Without a stored mapping, each nonempty source is linked to the first destination
            // that has no incoming link yet and whose name equals, contains, is contained in, or
            // shares a two-character piece with the source name.
            if (this.MapFields == null)
            {
                for (i = 0; i < SrcCount; i++)
                {
                    sch = srcColumns[i];
                    if (sch == "")
                    {
                        continue;
                    }

                    res = false;
                    for (j = 0; j < destColumns.Length; j++)
                    {
                        dch = destColumns[j];
                        // Skipping destinations that already have a link keeps the guessed mapping
                        // one-to-one, as ctrlFlow_BeforeAddLink requires for links the user draws.
                        if (FindNode(SrcCount, dch).InLinks.Count != 0)
                        {
                            continue;
                        }
                        if ((sch == dch) ||
                            (sch.IndexOf(dch) >= 0) ||
                            (dch.IndexOf(sch) >= 0) ||
                            IsSimilar(sch, dch, 2))
                        {
                            res = true;
                            break;
                        }
                    }
                    if (res == true)
                    {
                        //顺序连线
                        Link dlink = CreateLink();
                        // After the break, j still indexes the matched destination column;
                        // FindNode starts at SrcCount so a source node with the same text is never
                        // picked.
                        dstNode = FindNode(SrcCount, destColumns[j]);
                        if (dstNode == null) continue;
                        ((Node)(ctrlFlow.Nodes[i])).Links.Add(dlink, dstNode);
                    }
                }
            }
            else
            {
                // With a stored mapping, only sources present as keys with a nonempty value get a
                // link; a value that names no destination node is ignored.
                for (i = 0; i < SrcCount; i++)
                {
                    if (!MapFields.Contains(srcColumns[i]))
                    {
                        continue;
                    }
                    dstColumn = MapFields[srcColumns[i]].ToString();
                    if (dstColumn == "")
                    {
                        continue;
                    }

                    //src --> dest
                    Link srcLink = CreateLink();
                    node = FindNode(SrcCount, dstColumn);
                    if (node == null) continue;
                    ((Node)(ctrlFlow.Nodes[i])).Links.Add(srcLink, node);
                }
            }
            #endregion
            ctrlFlow.EndUpdate();
        }

        /// <summary>
        /// Slides a window of the given length over sch and returns true if any window occurs in
        /// dch or contains dch. Example with length 2: "Phone1" and "Phone2" match on the first
        /// window "Ph". If either string is shorter than length, the result is false.
        /// </summary>
        private bool IsSimilar(string sch, string dch, int length)
        {
            int i = 0;
            string scht = null;
            bool res = false;

            res = false;
            if (sch.Length >= length)
            {
                if (dch.Length >= length)
                {
                    for (i = 0; i <= sch.Length - length; i++)
                    {
                        scht = sch.Substring(i, length);
                        if ((scht.IndexOf(dch) >= 0) || (dch.IndexOf(scht) >= 0))
                        {
                            res = true;
                            break;
                        }
                    }
                    return res;
                }
            }

            return false;
        }

        /// <summary>
        /// Linear search from index idx to the end, returning the first node whose text matches
        /// exactly, or null.
        /// </summary>
        private Node FindNode(int idx, string itext)
        {
            for (int i = idx; i < ctrlFlow.Nodes.Count; i++)
            {
                if (((Node)(ctrlFlow.Nodes[i])).Text == itext)
                {
                    return (Node)(ctrlFlow.Nodes[i]);
                }
            }

            return null;
        }

        /// <summary>
        /// An empty source name is never stored. An existing entry for MapFrom is replaced, and
        /// MapTo "" records that the source is unmapped.
        /// </summary>
        private void SetMapping(string MapFrom, string MapTo)
        {
            if (MapFrom != "")
            {
                if (this.MapFields.Contains(MapFrom))
                {
                    this.MapFields.Remove(MapFrom);
                }
                this.MapFields[MapFrom] = MapTo;
            }
        }

        #region 事件

		/// <summary>
		/// Any exception from building the diagram is shown by its message instead of escaping the
		/// Load event.
		/// </summary>
		private void LinkmanImportFieldMappingForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				this.InitFlow();
			} 
			catch (System.Exception ex) 
			{
				Tools.ShowError(ex.Message);
			}
		}

		/// <summary>
		/// Reads the link of every source node into MapFields, creating the table when absent, then
		/// closes the form. Entries whose keys are not current source names are left in place.
		/// </summary>
		private void btnCheck_Click(object sender, System.EventArgs e)
		{
            int i0 = 0;

            if (this.MapFields == null)
            {
                this.MapFields = new Hashtable();
            }
            // Collect links
            for (i0 = 0; i0 < SrcCount; ++i0)
            {
                if (((Node)ctrlFlow.Nodes[i0]).Links.Count > 0)
                {
                    // ctrlFlow_BeforeAddLink allows at most one outgoing link per source, so
                    // Links[0] is its only link.
                    SetMapping(((Node)ctrlFlow.Nodes[i0]).Text, ((Node)ctrlFlow.Nodes[i0]).Links[0].Dst.Text);
                }
                else
                {
                    SetMapping(((Node)ctrlFlow.Nodes[i0]).Text, "");
                }
            }
            this.Close();
		}

        /// <summary>
        /// Deletes the current selection only when it is a link, so nodes cannot be removed from
        /// the diagram this way.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            if ((ctrlFlow.SelectedItem != null) &&
                (ctrlFlow.SelectedItem.GetType() == typeof(Link)))
            {
                ctrlFlow.DeleteSel();
            }
        }

        private void btnExport_Click(object sender, System.EventArgs e)
        {
            // Without a mapping InitFlow guesses the links from the names again.
            this.MapFields = null;
            this.InitFlow();
        }
        #endregion

        /// <summary>
        /// Cancels a new link unless it runs from a source node that has no link yet to a
        /// destination node that has no incoming link, keeping the mapping one-to-one and directed
        /// from left to right.
        /// </summary>
        private void ctrlFlow_BeforeAddLink(object sender, BeforeAddLinkEventArgs ev)
        {
            if ((ev.Org.Links.Count > 0)
                || (ev.Org.Index >= SrcCount)
                || (ev.Dst.Index < SrcCount)
                || (ev.Dst.InLinks.Count > 0))
            {
                ev.Cancel.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// When the user drags a link's arrow end to another node, the new target must be a
        /// destination node with no incoming link.
        /// </summary>
        private void ctrlFlow_BeforeChangeDst(object sender, BeforeChangeDstEventArgs ev)
        {
            if ((ev.Dst.Index < SrcCount)
                || (ev.Dst.InLinks.Count > 0))
            {
                ev.Cancel.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// The Delete key goes through btnOk's click handler, so it too removes only a selected
        /// link.
        /// </summary>
        private void ctrlFlow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                btnOk.PerformClick();
            }
        }
    }

}
