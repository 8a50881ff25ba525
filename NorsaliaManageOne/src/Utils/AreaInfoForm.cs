/*
 * Builds its controls in code and loads the whole Area table into the tree on Load. Each node's
 * Name holds the row's Id, which Add and the delete handler parse back to find the record. After
 * either change the tree is rebuilt from the table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Norsalia.ManageOne.Utils
{
	/// <summary>
	/// 地区：省份、城市、区县，每个在它的上级之下，保存在 Area 表
	/// </summary>
	public class AreaInfoForm : XtraForm
	{
		private TreeView areaTree;
		private TextEdit nameEdit;
		private SimpleButton addTopButton;
		private SimpleButton addChildButton;
		private SimpleButton deleteButton;

		public AreaInfoForm()
		{
			areaTree = new TreeView { Name = "areaTree", Dock = DockStyle.Fill, HideSelection = false };
			nameEdit = new TextEdit { Name = "nameEdit", Width = 150 };
			addTopButton = new SimpleButton { Name = "addTopButton", Text = "添加省份" };
			addTopButton.Click += delegate { Add(null); };
			addChildButton = new SimpleButton { Name = "addChildButton", Text = "添加下级" };
			addChildButton.Click += delegate { if (areaTree.SelectedNode != null) Add(areaTree.SelectedNode); };
			deleteButton = new SimpleButton { Name = "deleteButton", Text = "删除" };
			deleteButton.Click += new EventHandler(deleteButton_Click);
			FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
			bar.Controls.AddRange(new Control[] { nameEdit, addTopButton, addChildButton, deleteButton });
			ClientSize = new System.Drawing.Size(420, 360);
			Controls.Add(areaTree);
			Controls.Add(bar);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "地区";
			Load += delegate { LoadAreas(); };
		}

		private void LoadAreas()
		{
			areaTree.Nodes.Clear();
			DataTable areas = AppObjects.AccessDB.GetDataTable("Area", "Id");
			// Top-level areas have ParentId 0; a row whose ParentId matches no shown area never
			// appears.
			AddChildren(areaTree.Nodes, areas, 0);
			areaTree.ExpandAll();
		}

		private static void AddChildren(TreeNodeCollection nodes, DataTable areas, int parentId)
		{
			// Each level runs a fresh Select over the full table, recursing with the row's Id as
			// the new parent.
			foreach (DataRow area in areas.Select("ParentId = " + parentId))
				AddChildren(nodes.Add(area["Id"].ToString(), area["AreaName"].ToString()).Nodes, areas, (int)area["Id"]);
		}

		// A new area under the node (a province when there is none).
		private void Add(TreeNode parent)
		{
			// A blank name is ignored without a message.
			if (nameEdit.Text.Trim() == "")
				return;
			SqlRecord area = new SqlRecord("Area", 0);
			area["AreaName"] = nameEdit.Text.Trim();
			// A top-level area is stored with ParentId 0, the value LoadAreas starts from.
			area["ParentId"] = parent == null ? 0 : int.Parse(parent.Name);
			area.Save();
			nameEdit.Text = "";
			LoadAreas();
		}

		private void deleteButton_Click(object sender, EventArgs e)
		{
			TreeNode node = areaTree.SelectedNode;
			// Only leaf nodes can be deleted, so removing an area never leaves children pointing
			// at a missing parent.
			if (node == null || node.Nodes.Count > 0 || !Tools.ShowConfirm("您要删除地区吗?" + node.Text))
				return;
			new SqlRecord("Area", int.Parse(node.Name)).Delete();
			LoadAreas();
		}
	}
}
