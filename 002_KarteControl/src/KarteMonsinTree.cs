/*
 * Shows a two-level menu as a tree under the roots 共通 and 患者 (root, then category, then set), with
 * a toolbar for adding, cutting, copying, pasting, deleting and reordering nodes. TreeData links
 * each set-level node's Handle to its Set object; category and root nodes have no entry, and the
 * handlers use that to tell a set from a category. CreateTree loads both branches from the Consult
 * directories and creates TreeData, so it has to run before any selection or toolbar handler. Copy
 * or cut keeps a clone and its Set objects, and paste attaches them again under the new node
 * handles. Save and Save患者ノード write the tree back in its displayed order.
 */
namespace KarteControl
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class KarteMonsinTree : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TreeView treeView1;
		private KarteToolMonsin karteToolMonsin1;
		/// <summary>
		/// Maps a set node's Handle to its Set; created again on each CreateTree.
		/// </summary>
		private Hashtable TreeData;
		private System.Windows.Forms.TreeNode 共通ノード = null;
		private System.Windows.Forms.TreeNode 患者ノード = null;
		private Consult 共通consult;
		private Consult 患者consult;

		/// <summary>
		/// Clipboard state written by copy and cut, read by paste: the cloned node, 1 for a set or
		/// 0 for a category, and the Set objects in the clone's child order.
		/// </summary>
		private TreeNode 保存用ノード;
		private int 保存用ノードレベル;
		private ArrayList 保存用SetData;
		/// <summary>
		/// Topmost ancestor of the last selected node, or null when a root itself is selected,
		/// because the walk starts from its null Parent.
		/// </summary>
		private TreeNode rootNode = null;
		/// <summary>
		/// True between a copy or cut and the next paste; decides whether paste is enabled on
		/// selection.
		/// </summary>
		private bool 保存フラグ = false;
        private bool _EditMode = false;
		private bool _ReadOnly = false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private string _共通用ディレクトリ = "";
		private string _患者用ディレクトリ = "";
		/// <summary>
		/// Stored for the next CreateTree or Save, and passed on at once to a Consult that is
		/// already loaded.
		/// </summary>
		public string 共通用ディレクトリ
		{
			set
			{
                _共通用ディレクトリ = value;
				if(this.共通consult != null)
				{
					this.共通consult.SetDirectory(_共通用ディレクトリ);
				}
			}

		}
		public string 患者用ディレクトリ
		{
			set
			{
                _患者用ディレクトリ = value;
				if(this.患者consult != null)
				{
					this.患者consult.SetDirectory(_患者用ディレクトリ);
				}
			}
		}
		public KarteMonsinTree()
		{
			InitializeComponent();
		}
		#region ノード情報
		public TreeNode LastSelectNode
		{
			get
			{
				return treeView1.SelectedNode;
			}
		}

		#endregion
		public bool EditMode
		{
			get
			{
				return _EditMode;
			}
			set
			{
				_EditMode = value;
			}
		}

		/// <summary>
		/// Turns off label editing and hides the toolbar.
		/// </summary>
		public bool ReadOnly
		{
			set
			{
				_ReadOnly = value;
                treeView1.LabelEdit = !_ReadOnly;
                this.karteToolMonsin1.Visible = !_ReadOnly;
			}
			get
			{
				return _ReadOnly;
			}
		}
		/// <summary>
		/// bFlg is true when the selected node is under 共通 while not in edit mode; Set is null for
		/// roots and categories.
		/// </summary>
		public delegate void AfterSelectHandler(Set SetData
			, bool bFlg
			);
		/// <summary>
		/// Receives the node being left, or null when that node is not a set.
		/// </summary>
		public delegate void BeforeSelectHandler(TreeNode LastSelectNode);

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.karteToolMonsin1 = new KarteControl.KarteToolMonsin();
			this.SuspendLayout();
			// 
			// treeView1
			// 
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.HideSelection = false;
			this.treeView1.ImageIndex = -1;
			this.treeView1.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.treeView1.LabelEdit = true;
			this.treeView1.Location = new System.Drawing.Point(0, 28);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = -1;
			this.treeView1.Size = new System.Drawing.Size(320, 332);
			this.treeView1.TabIndex = 5;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeSelect);
			// 
			// karteToolMonsin1
			// 
			this.karteToolMonsin1.Dock = System.Windows.Forms.DockStyle.Top;
			this.karteToolMonsin1.EditMode = true;
			this.karteToolMonsin1.IsAdd = false;
			this.karteToolMonsin1.IsCopy = false;
			this.karteToolMonsin1.IsCut = false;
			this.karteToolMonsin1.IsDown = false;
			this.karteToolMonsin1.IsPaste = false;
			this.karteToolMonsin1.IsSakujo = false;
			this.karteToolMonsin1.IsUp = false;
			this.karteToolMonsin1.IsコンボAdd = true;
			this.karteToolMonsin1.IsラジオAdd = true;
			this.karteToolMonsin1.Is数値Add = true;
			this.karteToolMonsin1.Location = new System.Drawing.Point(0, 0);
			this.karteToolMonsin1.Name = "karteToolMonsin1";
			this.karteToolMonsin1.Size = new System.Drawing.Size(320, 28);
			this.karteToolMonsin1.TabIndex = 4;
			this.karteToolMonsin1.TreeViewMode = true;
			this.karteToolMonsin1.UpDown = true;
			this.karteToolMonsin1.DownClick += new KarteControl.KarteToolMonsin.ToolButtonClickHandler(this.karteToolMonsin1_DownClick);
			this.karteToolMonsin1.PasteClick += new KarteControl.KarteToolMonsin.ToolButtonClickHandler(this.karteToolMonsin1_PasteClick);
			this.karteToolMonsin1.TuikaClick += new KarteControl.KarteToolMonsin.ToolButtonClickHandler(this.karteToolMonsin1_TuikaClick);
			this.karteToolMonsin1.CopyClick += new KarteControl.KarteToolMonsin.ToolButtonClickHandler(this.karteToolMonsin1_CopyClick);
			this.karteToolMonsin1.UpClick += new KarteControl.KarteToolMonsin.ToolButtonClickHandler(this.karteToolMonsin1_UpClick);
			this.karteToolMonsin1.SakujoClick += new KarteControl.KarteToolMonsin.ToolButtonClickHandler(this.karteToolMonsin1_SakujoClick);
			this.karteToolMonsin1.CutClick += new KarteControl.KarteToolMonsin.ToolButtonClickHandler(this.karteToolMonsin1_CutClick);
			// 
			// KarteMonsinTree
			// 
			this.Controls.Add(this.treeView1);
			this.Controls.Add(this.karteToolMonsin1);
			this.Name = "KarteMonsinTree";
			this.Size = new System.Drawing.Size(320, 360);
			this.Resize += new System.EventHandler(this.KarteMonsinTree_Resize);
			this.ResumeLayout(false);

		}
		#endregion
		#region イベント
		public event AfterSelectHandler AfterSelect;
		public event BeforeSelectHandler BeforeSelect;
		#endregion
		/// <summary>
		/// Keeps a minimum width of 80 and makes the toolbar taller as the control narrows; for
		/// example, a width of 150 gives a height of 54.
		/// </summary>
		private void KarteMonsinTree_Resize(object sender, System.EventArgs e)
		{
			if(this.Width < 80)
			{
				this.Width = 80;
			}
			if(this.Width < 124)
			{
				this.karteToolMonsin1.Height = 84;
			}
			else if(this.Width < 176)
			{
				this.karteToolMonsin1.Height = 54;
			}
			else
			{
				this.karteToolMonsin1.Height = 26;
			}
		}

		/// <summary>
		/// Enables toolbar buttons for the new selection, then raises AfterSelect with the node's
		/// Set.
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			bool bFlg = false;
			// A root cannot be renamed, copied, cut or deleted, but categories can be added under
			// it.
			if(e.Node == 共通ノード || e.Node == 患者ノード)
			{
				treeView1.LabelEdit = false;
				this.karteToolMonsin1.IsCopy = false;
				this.karteToolMonsin1.IsCut = false;
				this.karteToolMonsin1.IsSakujo = false;
				this.karteToolMonsin1.IsAdd = true;
			}
			else
			{
				treeView1.LabelEdit = true;
				this.karteToolMonsin1.IsCopy = true;
				this.karteToolMonsin1.IsCut = true;
				this.karteToolMonsin1.IsSakujo = true;
				this.karteToolMonsin1.IsAdd = true;
			}
			if(e.Node != 共通ノード && e.Node != 患者ノード)
			{
				TreeNode node = e.Node.Parent;
				// Up needs a previous sibling and down needs a next one; a node at index 2 of 3
				// gets up but not down.
				if(e.Node.Index > 0 && node.Nodes.Count > 1)
				{
					this.karteToolMonsin1.IsUp = true;
				}
				else
				{
					this.karteToolMonsin1.IsUp = false;
				}
				if(e.Node.Index < node.Nodes.Count - 1 && node.Nodes.Count > 1)
				{
					this.karteToolMonsin1.IsDown = true;
				}
				else
				{
					this.karteToolMonsin1.IsDown = false;
				}
			}
			else
			{
				this.karteToolMonsin1.IsUp = false;
				this.karteToolMonsin1.IsDown = false;
			}
			// Climbs to the root; for a set under 共通 this gives 共通ノード.
			TreeNode pNode = e.Node.Parent;
			rootNode = pNode;
			while(pNode != null)
			{
				rootNode = pNode;
				pNode = pNode.Parent;
			}
			// The common branch is read-only outside edit mode, so these buttons are disabled
			// again even after the checks above.
			if(rootNode == 共通ノード && !this._EditMode)
			{
				treeView1.LabelEdit = false;
				this.karteToolMonsin1.IsCut = false;
				this.karteToolMonsin1.IsSakujo = false;
				this.karteToolMonsin1.IsAdd = false;
				this.karteToolMonsin1.IsUp = false;
				this.karteToolMonsin1.IsDown = false;
				bFlg = true;
			}
			if(保存フラグ)
			{
				this.karteToolMonsin1.IsPaste = true;
				if(rootNode == 共通ノード && !this._EditMode)
				{
					this.karteToolMonsin1.IsPaste = false;
				}
			}
			else
			{
				this.karteToolMonsin1.IsPaste = false;
			}
			if(this.AfterSelect != null)
			{
				Set Args = null;
				// Roots and categories have no TreeData entry, so subscribers get null for them.
				if(TreeData.Contains(e.Node.Handle)) Args = ((Set)TreeData[e.Node.Handle]);
				this.AfterSelect(Args
					, bFlg
					);
			}
		}

		/// <summary>
		/// Reports the node that is still selected, before the selection changes.
		/// </summary>
		private void treeView1_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if(this.BeforeSelect != null)
			{
				if(treeView1.SelectedNode != null && TreeData.Contains(treeView1.SelectedNode.Handle))
				{
					this.BeforeSelect(treeView1.SelectedNode);
				}
				else
				{
					this.BeforeSelect(null);
				}
			}
		}

		/// <summary>
		/// Adds a category under a root, or a set inside the category that is selected or that
		/// holds the selected set.
		/// </summary>
		private void karteToolMonsin1_TuikaClick()
		{
			if(treeView1.SelectedNode == null) return;
			TreeNode node = treeView1.SelectedNode;
			if(node == 共通ノード || node == 患者ノード)
			{
				node.Nodes.Add("新規カテゴリー");
				node.Nodes[node.Nodes.Count - 1].EnsureVisible();
				node.ExpandAll();
			}
			else
			{
				// A selected set is replaced by its parent, so the new set becomes its sibling.
				if(TreeData.Contains(node.Handle))
				{
					node = node.Parent;
				}
				node.Nodes.Add("新規セット");
				node.Nodes[node.Nodes.Count - 1].EnsureVisible();
				node.ExpandAll();
				Set _Set = new Set();
				_Set.SetName = "新規セット";
				// Only set nodes are keyed; the category added above gets no entry.
				TreeData.Add(node.Nodes[node.Nodes.Count - 1].Handle, _Set);
			}
		}

		/// <summary>
		/// Moves the node to the clipboard fields and removes its TreeData entries before the node
		/// leaves the tree.
		/// </summary>
		private void karteToolMonsin1_CutClick()
		{
			if(treeView1.SelectedNode == null) return;
			TreeNode node = treeView1.SelectedNode;
			if(node == 共通ノード || node == 患者ノード) return;
			// TreeNode.Clone copies the whole subtree, so a category's sets stay in the same order
			// as the Set objects collected below.
			保存用ノード = (TreeNode)node.Clone();
			保存用SetData = new ArrayList();
			if(TreeData.Contains(node.Handle))
			{
				保存用ノードレベル = 1;
				保存用SetData.Add(TreeData[node.Handle]);
				//元ノードのデータ削除
				TreeData.Remove(node.Handle);
			}
			else
			{
				// A category: its sets are collected by child index, so index i of 保存用SetData
				// belongs to child i of the clone.
				保存用ノードレベル = 0;
				for(int i = 0; i < node.Nodes.Count; i++)
				{
					保存用SetData.Add(TreeData[node.Nodes[i].Handle]);
					//元ノードのデータ削除
					TreeData.Remove(node.Nodes[i].Handle);
				}
			}
			//元テーブルからノード削除
			node.Parent.Nodes.Remove(node);
			保存フラグ = true;
            // Paste stays disabled when the cut came from the read-only common branch.
            if (rootNode != 共通ノード || this._EditMode)
			{
				this.karteToolMonsin1.IsPaste = true;
			}
		}

		/// <summary>
		/// Like cut, but the tree and TreeData are left unchanged.
		/// </summary>
		private void karteToolMonsin1_CopyClick()
		{
			if(treeView1.SelectedNode == null) return;
			TreeNode node = treeView1.SelectedNode;
			if(node == 共通ノード || node == 患者ノード) return;
			保存用ノード = (TreeNode)node.Clone();
			保存用SetData = new ArrayList();
			if(TreeData.Contains(node.Handle))
			{
				保存用ノードレベル = 1;
				保存用SetData.Add(TreeData[node.Handle]);
			}
			else
			{
				保存用ノードレベル = 0;
				for(int i = 0; i < node.Nodes.Count; i++)
				{
					保存用SetData.Add(TreeData[node.Nodes[i].Handle]);
				}
			}
			保存フラグ = true;
            if (rootNode != 共通ノード || this._EditMode)
			{
				this.karteToolMonsin1.IsPaste = true;
			}
		}

		/// <summary>
		/// Attaches the clipboard clone where the saved level allows it and keys its Set objects
		/// under the new node handles.
		/// </summary>
		private void karteToolMonsin1_PasteClick()
		{
			if(treeView1.SelectedNode == null) return;
			TreeNode node = treeView1.SelectedNode;
			//貼り付け先のレベルを調べる（セット項目か否か）
			int iLabelNestingLevel = 0;//デフォルトをカテゴリーにしておく
			// A target with a TreeData entry is a set; without one it is a root or category.
			if(TreeData.Contains(node.Handle))
			{
				iLabelNestingLevel = 1;
			}
			// A set may go into a category, or beside a selected set, but not straight under a
			// root.
			if(保存用ノードレベル == 1)
			{
				//保存されている項目はセットです。
				if(node == 共通ノード || node == 患者ノード)
				{
					System.Windows.Forms.MessageBox.Show("保存されている項目はセットです。\r\n追加先カテゴリーかセットを選択してください。");
					return;
				}
				if(iLabelNestingLevel == 1)
				{
					node.Parent.Nodes.Add(保存用ノード);
					node.Parent.ExpandAll();
				}
				else
				{
					node.Nodes.Add(保存用ノード);
					node.ExpandAll();
				}
				保存用ノード.EnsureVisible();
						
				// The handle is read only after the node is added to the tree.
				TreeData.Add(保存用ノード.Handle, 保存用SetData[0]);
			}
			else if(保存用ノードレベル == 0)
			{
				//保存されている項目はカテゴリーです
				if(node != 共通ノード && node != 患者ノード)
				{
					System.Windows.Forms.MessageBox.Show("保存されている項目はカテゴリーです。\r\n共通もしくは患者を選択してください。");
					return;
				}
				// A category may only go under a root; its children are keyed by position,
				// matching the order collected at copy or cut.
				node.Nodes.Add(保存用ノード);
				for(int i = 0; i < 保存用ノード.Nodes.Count; i++)
				{
					保存用ノード.Nodes[i].EnsureVisible();
					TreeData.Add(保存用ノード.Nodes[i].Handle, 保存用SetData[i]);
				}
				保存用ノード.ExpandAll();
			}
			// The clipboard is used once: the pasted clone is selected and paste is disabled until
			// the next copy or cut.
			treeView1.SelectedNode = 保存用ノード;
			this.karteToolMonsin1.IsPaste = false;
			保存フラグ = false;
		}

		/// <summary>
		/// Removes TreeData entries of the node and its direct children, then the node itself;
		/// roots are kept by the disabled delete button.
		/// </summary>
		private void karteToolMonsin1_SakujoClick()
		{
			TreeNode node = treeView1.SelectedNode;
			for(int i = 0; i < node.Nodes.Count; i++)
			{
				if(TreeData.Contains(node.Nodes[i].Handle))
				{
					TreeData.Remove(node.Nodes[i].Handle);
				}
			}
			if(TreeData.Contains(node.Handle))
			{
				TreeData.Remove(node.Handle);
			}
			node.Remove();
		}

		/// <summary>
		/// Remove and Insert at index - 1 swap the node with its previous sibling; the button is
		/// enabled only when index &gt; 0.
		/// </summary>
		private void karteToolMonsin1_UpClick()
		{
			TreeNode node = treeView1.SelectedNode;
			TreeNode parent = node.Parent;
			int index = node.Index;
			parent.Nodes.Remove(node);
			parent.Nodes.Insert(index - 1, node);
			treeView1.SelectedNode = node;
		}

		/// <summary>
		/// Insert at index + 1 after Remove puts the node after its former next sibling.
		/// </summary>
		private void karteToolMonsin1_DownClick()
		{
			TreeNode node = treeView1.SelectedNode;
			TreeNode parent = node.Parent;
			int index = node.Index;
			parent.Nodes.Remove(node);
			parent.Nodes.Insert(index + 1, node);
			treeView1.SelectedNode = node;
		}
		/// <summary>
		/// Rebuilds the whole tree from disk. The patient root exists only outside edit mode, so in
		/// edit mode 患者ノード is null.
		/// </summary>
		public void CreateTree()
		{
			// Both root fields are set again here, because the selection and toolbar handlers
			// compare nodes against them.
			treeView1.Nodes.Clear();
			treeView1.Nodes.Add("共通");
			共通ノード = treeView1.Nodes[0];
			if(!EditMode)
			{
				treeView1.Nodes.Add("患者");
				患者ノード = treeView1.Nodes[1];
			}
			else
			{
				患者ノード = null;
			}
			TreeData = new Hashtable();
			
			//Set共通
			共通consult = new Consult();
			共通consult.SetDirectory(_共通用ディレクトリ);
			// deserialize returns the Consult that is used from here; null or no categories leaves
			// 共通 empty.
			共通consult = 共通consult.deserialize();
			if(共通consult != null && 共通consult.CategoryCollection != null)
			{
				for(int i = 0; i < 共通consult.CategoryCollection.Length; i++)
				{
					共通ノード.Nodes.Add(共通consult.CategoryCollection[i].CategoryName);
					if(共通consult.CategoryCollection[i].SetCollection != null)
					{
						for(int j = 0; j < 共通consult.CategoryCollection[i].SetCollection.Length; j++)
						{
							共通ノード.Nodes[i].Nodes.Add(共通consult.CategoryCollection[i].SetCollection[j].SetName);
							共通ノード.Nodes[i].Nodes[j].EnsureVisible();
							// Category i and set j line up with node indexes i and j because each
							// is appended in order.
							TreeData.Add(共通ノード.Nodes[i].Nodes[j].Handle, 共通consult.CategoryCollection[i].SetCollection[j]);
						}
					}
				}
			}
			if(患者ノード != null)
			{
				//Set患者
				患者consult = new Consult();
				患者consult.SetDirectory(_患者用ディレクトリ);
				患者consult = 患者consult.deserialize();
				if(患者consult != null && 患者consult.CategoryCollection != null)
				{
					for(int i = 0; i < 患者consult.CategoryCollection.Length; i++)
					{
						患者ノード.Nodes.Add(患者consult.CategoryCollection[i].CategoryName);
						if(患者consult.CategoryCollection[i].SetCollection != null)
						{
							for(int j = 0; j < 患者consult.CategoryCollection[i].SetCollection.Length; j++)
							{
								患者ノード.Nodes[i].Nodes.Add(患者consult.CategoryCollection[i].SetCollection[j].SetName);
								患者ノード.Nodes[i].Nodes[j].EnsureVisible();
								TreeData.Add(患者ノード.Nodes[i].Nodes[j].Handle, 患者consult.CategoryCollection[i].SetCollection[j]);
							}
						}
					}
				}
			}
			// Only one branch is expanded: 患者 when it has categories, otherwise 共通.
			if(患者ノード != null && 患者ノード.Nodes.Count > 0)
			{
				患者ノード.ExpandAll();
			}
			else if(共通ノード.Nodes.Count > 0)
			{
				共通ノード.ExpandAll();
			}
		}
		/// <summary>
		/// Replaces the node's entry and copies the node's current label into SetName, so a renamed
		/// set keeps its name. SetData must not be null.
		/// </summary>
		public void SetTreeData(TreeNode SelectNode, Set SetData)
		{
			if(SelectNode == null) return;
			if(TreeData.Contains(SelectNode.Handle))
			{
				TreeData.Remove(SelectNode.Handle);
			}
			SetData.SetName = (SelectNode.Text);
			TreeData.Add(SelectNode.Handle, SetData);
		}
		/// <summary>
		/// Builds a new Consult for 共通 from the current tree, one Category per category node in
		/// display order, and serializes it.
		/// </summary>
		public void Save()
		{
			共通consult = new Consult();
			共通consult.SetDirectory(_共通用ディレクトリ);
			if(共通ノード != null)
			{
				for(int i = 0; i < 共通ノード.Nodes.Count; i++)
				{
					Category cCategory = new Category();
					cCategory.CategoryName = 共通ノード.Nodes[i].Text;
					for(int j = 0; j < 共通ノード.Nodes[i].Nodes.Count; j++)
					{
						// A child without a TreeData entry gives null from the Hashtable indexer,
						// and that null is added.
						Set SetData = (Set)TreeData[共通ノード.Nodes[i].Nodes[j].Handle];
						cCategory.Add(SetData);
					}
					共通consult.Add(cCategory);
				}
			}
			共通consult.serialize();
		}
		/// <summary>
		/// Writes the 患者 branch the same way; does nothing in edit mode, where 患者ノード is null.
		/// </summary>
		public void Save患者ノード()
		{
			if(患者ノード != null)
			{
				患者consult = new Consult();
				患者consult.SetDirectory(_患者用ディレクトリ);
				if(患者ノード != null)
				{
					for(int i = 0; i < 患者ノード.Nodes.Count; i++)
					{
						Category cCategory = new Category();
						cCategory.CategoryName = 患者ノード.Nodes[i].Text;
						for(int j = 0; j < 患者ノード.Nodes[i].Nodes.Count; j++)
						{
							Set SetData = (Set)TreeData[患者ノード.Nodes[i].Nodes[j].Handle];
							cCategory.Add(SetData);
						}
						患者consult.Add(cCategory);
					}
				}
				患者consult.serialize();
			}
		}
	}
}
