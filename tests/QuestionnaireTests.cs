using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using KarteControl;
using Xunit;
using 電子カルテ;
using static ProgramHarness;

/// <summary>The questionnaire screen (UserControl問診入力): templates made from the maintenance menu, answered for a patient.</summary>
public class QuestionnaireTests
{
	/// <summary>A click on a button of a questionnaire toolbar (KarteToolMonsin), as its ToolBar raises it.</summary>
	static void Tool(Control owner, string button)
	{
		var tool = Get<KarteToolMonsin>(owner, "karteToolMonsin1");
		var bar = Get<ToolBar>(tool, "toolBar1");
		var b = Get<ToolBarButton>(tool, button);
		Assert.True(b.Enabled && b.Visible, button);
		typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(b) });
	}

	static TreeView Tree(UserControl問診入力 c) => Get<TreeView>(Get<KarteMonsinTree>(c, "karteMonsinTree1"), "treeView1");

	static KarteConsult[] Items(UserControl問診入力 c) =>
		Get<Panel>(Get<KarteMonsin>(c, "karteMonsin1"), "panel問診内容").Controls.Cast<KarteConsult>().OrderBy(k => k.Top).ToArray();

	static void Select(UserControl問診入力 c, TreeNode node) => Tree(c).SelectedNode = node;

	/// <summary>A new item typed in layout mode: its wording and unit.</summary>
	static KarteConsult NewItem(UserControl問診入力 c, string button, string text, string unit = "")
	{
		Tool(Get<KarteMonsin>(c, "karteMonsin1"), button);
		KarteConsult k = Items(c).Last();
		Get<TextBox>(k, "textBox問診内容").Text = text;
		Get<TextBox>(k, "textBox単位").Text = unit;
		return k;
	}

	static string Describe(Set set) => string.Join(";", set.DataCollection.Select(d => d.Mode + "," + d.Text + "," + d.Unit + "," + string.Join("/", d.Combo ?? new string[0]) + "=" + d.Answer));

	/// <summary>文言問診 on the maintenance menu: a category and a set made with the tree's toolbar, a number item, a list
	/// item with its choices typed in the entry editor, and a yes/no item; saved on 戻る, they come back as made.</summary>
	[Fact]
	public void TemplatesMadeInEditModeAreSavedAndReadBackAsTheSameTree()
	{
		using (var p = new ProgramHarness().Start())
		{
			p.Login("d1", "dpass");
			p.Menu("menuItem文言問診症状");
			Assert.Equal("文言問診画面", p.Title);
			var c = p.Screen<UserControl問診入力>("userControl問診入力1");
			Assert.True(c.Visible && c.EditMode);
			TreeView tree = Tree(c);
			Assert.Equal(new[] { "共通" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));

			Select(c, tree.Nodes[0]);
			Tool(Get<KarteMonsinTree>(c, "karteMonsinTree1"), "toolBarButton追加");
			TreeNode category = tree.Nodes[0].Nodes[0];
			category.Text = "Vital";
			Select(c, category);
			Tool(Get<KarteMonsinTree>(c, "karteMonsinTree1"), "toolBarButton追加");
			Tool(Get<KarteMonsinTree>(c, "karteMonsinTree1"), "toolBarButton追加");
			Select(c, category.Nodes[0]);
			category.Nodes[0].Text = "Cold";

			NewItem(c, "toolBarButton数値追加", "Temp", "C");
			KarteConsult combo = NewItem(c, "toolBarButtonコンボ追加", "Since");
			p.Answers.Enqueue((Action<Form>)(f =>
			{
				Assert.IsType<FormCollectionEditer>(f);
				((FormCollectionEditer)f).Items = new[] { "today", "", "2 days", "a week" };
				Click(f, "buttonOK");
			}));
			typeof(ComboBox).GetMethod("OnDropDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Get<ComboBox>(combo, "comboBox1"), new object[] { EventArgs.Empty });
			NewItem(c, "toolBarButtonラジオ追加", "Cough");
			Select(c, category.Nodes[1]);
			NewItem(c, "toolBarButtonラジオ追加", "Fever");

			p.Answers.Enqueue("Yes");
			Click(c, "button戻る");
			p.Pump();
			Assert.Equal("メニュー画面", p.Title);
			Assert.True(File.Exists(Path.Combine(p.Dir.Path, "data/共通/Consult.xml")));

			p.Menu("menuItem文言問診症状");
			tree = Tree(c);
			Assert.Equal(new[] { "共通" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
			category = tree.Nodes[0].Nodes.Cast<TreeNode>().Single();
			Assert.Equal("Vital", category.Text);
			Assert.Equal(new[] { "Cold", "新規セット" }, category.Nodes.Cast<TreeNode>().Select(n => n.Text));
			Select(c, category.Nodes[0]);
			Assert.Equal("Mode数値,Temp,C,=;Modeコンボ,Since,,today/2 days/a week=today;Modeラジオ,Cough,,=",
				Describe(Get<KarteMonsin>(c, "karteMonsin1").GetSetData()));
			Select(c, category.Nodes[1]);
			Assert.Equal(new[] { "Fever" }, Items(c).Select(k => k.Text));
			// 戻る without saving (No) keeps what was saved
			Tool(Get<KarteMonsin>(c, "karteMonsin1"), "toolBarButtonラジオ追加");
			p.Answers.Enqueue("No");
			Click(c, "button戻る");
			p.Menu("menuItem文言問診症状");
			Select(c, Tree(c).Nodes[0].Nodes[0].Nodes[1]);
			Assert.Single(Items(c));
		}
	}

	/// <summary>In the session (EditMode false, 共変.環境.患者ID set) a common set is copied into a category of the patient's
	/// own, answered there and saved with 戻る; a new screen for the patient shows the answers again, the 問診結果 tab
	/// gives the ticked ones as text, and the common template stays unanswered.</summary>
	[Fact]
	public void AnswersGivenInAnswerModeAreKeptForThePatientAndShownAgain()
	{
		using (var p = new ProgramHarness().Start())
		{
			p.Login("d1", "dpass");
			var template = new Set { SetName = "Cold" };
			template.Add(new Data { Mode = KarteConsult.enumEditMode.Mode数値, Text = "Temp", Unit = "C" });
			template.Add(new Data { Mode = KarteConsult.enumEditMode.Modeコンボ, Text = "Since", Combo = new[] { "today", "2 days" } });
			template.Add(new Data { Mode = KarteConsult.enumEditMode.Modeラジオ, Text = "Cough" });
			var category = new Category { CategoryName = "Vital" };
			category.Add(template);
			var common = new Consult();
			common.Add(category);
			common.SetDirectory(共変.環境.DirData + "\\共通");
			Directory.CreateDirectory(Path.Combine(p.Dir.Path, "data/共通"));
			common.serialize();
			string commonXml = File.ReadAllText(Path.Combine(p.Dir.Path, "data/共通/Consult.xml"));
			共変.環境.患者ID = "P1";

			UserControl問診入力 c = Host(p);
			TreeView tree = Tree(c);
			Assert.Equal(new[] { "共通", "患者" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
			var treeControl = Get<KarteMonsinTree>(c, "karteMonsinTree1");
			Select(c, tree.Nodes[0].Nodes[0].Nodes[0]);
			// a common set can't be changed in the session, only copied
			Assert.False(Get<ToolBarButton>(Get<KarteToolMonsin>(treeControl, "karteToolMonsin1"), "toolBarButton削除").Enabled);
			Tool(treeControl, "toolBarButtonコピー");
			Select(c, tree.Nodes[1]);
			Tool(treeControl, "toolBarButton追加");
			Select(c, tree.Nodes[1].Nodes[0]);
			Tool(treeControl, "toolBarButton貼付");
			Assert.Same(tree.Nodes[1].Nodes[0].Nodes[0], tree.SelectedNode);

			KarteConsult[] items = Items(c);
			Assert.Equal(new[] { "Temp", "Since", "Cough" }, items.Select(k => k.Text));
			Get<TextBox>(items[0], "textBox数値入力").Text = "37.5";
			Get<CheckBox>(items[0], "checkBox1").Checked = true;
			Get<ComboBox>(items[1], "comboBox1").SelectedIndex = 1;
			Get<RadioButton>(items[2], "radioButton1").Checked = true;
			Get<CheckBox>(items[2], "checkBox1").Checked = true;
			c.Tab = 1;
			Assert.Equal("Temp 37.5 C\r\nCoughあり\r\n", Get<TextBox>(c, "textBox問診結果").Text);
			c.Tab = 0;

			bool left = false;
			c.event画面遷移 += (s, e) => left = true;
			p.Answers.Enqueue("Yes");
			Click(c, "button戻る");
			p.Pump();
			Assert.True(left);
			Assert.True(File.Exists(Path.Combine(p.Dir.Path, "data/患者/P1/Consult.xml")));
			Assert.Equal(commonXml, File.ReadAllText(Path.Combine(p.Dir.Path, "data/共通/Consult.xml")));

			c = Host(p);
			tree = Tree(c);
			Assert.Equal("新規カテゴリー", tree.Nodes[1].Nodes[0].Text);
			Select(c, tree.Nodes[1].Nodes[0].Nodes[0]);
			Assert.Equal("Cold", tree.SelectedNode.Text);
			Assert.Equal(new[] { "37.5", "2 days", "あり" }, Items(c).Select(k => k.Answer));
			Assert.Equal(new[] { true, false, true }, Items(c).Select(k => k.IsChecked));
			Select(c, tree.Nodes[0].Nodes[0].Nodes[0]);
			Assert.Equal(new[] { "", "today", "" }, Items(c).Select(k => k.Answer));

			// another patient has none of them
			共変.環境.患者ID = "P2";
			c = Host(p);
			Assert.Empty(Tree(c).Nodes[1].Nodes);
		}
	}

	/// <summary>The control in a window of its own, as the session's 問診 window holds it for the current patient.</summary>
	static UserControl問診入力 Host(ProgramHarness p)
	{
		var c = new UserControl問診入力 { EditMode = false, Dock = DockStyle.Fill };
		var f = new Form { Size = new System.Drawing.Size(800, 600) };
		f.Controls.Add(c);
		c.初期処理();
		p.Answers.Enqueue((Action<Form>)(w => { }));
		f.Show();
		p.Pump(200);
		return c;
	}
}
