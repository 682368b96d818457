// UIMergeFormular with UIMaterialsScroll, UIMaterialIcon, UIGotProcess, UIGenPathItem and UIMergeTree.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CraftingPanelTests : SceneTest
{
	/// <summary>
	/// Paths of the ingredient-chain grid and of the grid of source rows.
	/// </summary>
	const string Chain = "Sprite/Scroll/Scroll View/Grid", Rows = "Sprite/Got/Sprite/Scroll View/Grid";
	readonly List<string> m_log = new List<string>();
	readonly GameObject m_root;
	readonly UIMergeFormular m_ui;

	/// <summary>
	/// Places a component of type T at a path under m_root.
	/// </summary>
	T A<T>(string path) where T : Component
	{
		return Scene.Add<T>(m_root, path);
	}

	public CraftingPanelTests()
	{
		GameObject lib = Scene.Root("Atlases");
		// Atlases are named after the requested name. Item 300 is the only fragment, so only its
		// flag sprite reads piece.
		UILogicHelper.m_delegateGetAtlasByName = n => Scene.Add<UIAtlas>(lib, n);
		UILogicHelper.m_delegateGetItemBgType = (g, id) => UIBagItem.EItemBgType.Normal;
		UILogicHelper.m_delegateGetItemFlagType = (g, id) => id == 300 ? UIBagItem.EItemFalgType.Fragment : UIBagItem.EItemFalgType.Normal;
		m_root = Scene.Root("MergeFormular");
		// The root stays inactive until every field is wired, so each component's Awake sees those
		// fields when the constructor activates the root at its end.
		m_root.SetActive(false);
		var ui = m_ui = m_root.AddComponent<UIMergeFormular>();
		ui.m_cost = A<UILabel>("Sprite/cost");
		ui.m_materialname = A<UILabel>("Sprite/name");
		ui.m_money = A<UILabel>("Sprite/totem_item/money");
		ui.costText = A<Transform>("Sprite/background/costText").gameObject;
		ui.m_btnMerge = A<Transform>("Sprite/Merge").gameObject;
		ui.m_btnOK = A<Transform>("Sprite/OK").gameObject;
		ui.arr = A<Transform>("Sprite/arr").gameObject;
		A<Transform>("Sprite/MergePos");
		A<Transform>("Sprite/SubPos");
		ui._ICON = Icon("Sprite/Icon");
		ui._ICON.SetActive(false);
		// With a size of 80 and a gap of 16, the slot step is 96.
		ui.SubMaterialSize = 80;
		ui.SubGap = 16;
		A<UISprite>("Sprite/Tree/vertical");
		A<UISprite>("Sprite/Tree/horizontal");
		A<UISprite>("Sprite/Tree/branch/vertical_branch");
		ui.m_MergeTree = A<UIMergeTree>("Sprite/Tree").gameObject;
		A<UIScrollView>("Sprite/Scroll/Scroll View");
		var scroll = A<UIMaterialsScroll>("Sprite/Scroll");
		scroll.m_Grid = A<UIGrid>(Chain);
		scroll.m_gridItem = Icon(Chain + "/Item");
		ui.m_MaterialsScroll = scroll.gameObject;
		A<UIGrid>(Rows).arrangement = UIGrid.Arrangement.Vertical;
		var row = A<UIGenPathItem>(Rows + "/Duplicate");
		row.m_title = A<UILabel>(Rows + "/Duplicate/title");
		row.m_state = A<UILabel>(Rows + "/Duplicate/state");
		row.m_dupLinebg = A<UISprite>(Rows + "/Duplicate/bg");
		var got = A<UIGotProcess>("Sprite/Got");
		got.m_delegateJumpToDuplicate = (id, dup) => m_log.Add("jump " + id + " " + dup);
		ui.m_MaterialGotProcess = got.gameObject;
		m_root.SetActive(true);

		// Material tree: 100 needs 200 twice plus 300, 400 needs 300 four times, and 200 and 300
		// have no sub-materials.
		var subs = new Dictionary<uint, uint[]> { { 100, new uint[] { 200, 200, 300 } }, { 200, new uint[0] }, { 300, new uint[0] }, { 400, new uint[] { 300, 300, 300, 300 } } };
		ui.m_delegateGetSubMaterial = id => subs[id].ToList();
		// Icon sprite names are the id plus one, so 101 is item 100 and 301 is item 300.
		ui.m_delegateGetMaterilaIcon = id => id + 1;
		// The bag holds one of item 200 and five of every other item.
		ui.m_delegateGetNumInBag = id => id == 200 ? 1u : 5u;
		ui.m_delegateGetItemName = id => "Item" + id;
		ui.m_delegateGetItemQuality = id => 3;
		ui.m_delegateGetCost = id => 50;
		ui.m_delegateGetMoney = () => 40;
		// Required counts by slot index are 1, 1, 2 and 1.
		ui.m_delegateGetComposeNum = id => new uint[] { 1, 1, 2, 1 };
		ui.m_delegateGetGenPathData = id => new List<UIGenPathItem.Data>
		{
			new UIGenPathItem.Data(7, "Cave", "Open", true),
			new UIGenPathItem.Data(3, "Shop", "Locked", false) { m_isDup = false },
		};
		ui.m_delegatePlayClick = () => m_log.Add("click");
		ui.m_delegateMergeBtn = id => m_log.Add("merge " + id);
		ui.m_delegateUpdateMaterialTipState = () => m_log.Add("tip");
		ui.m_delegateClose = () => m_log.Add("close");
	}

	GameObject Icon(string path)
	{
		var icon = A<UIMaterialIcon>(path);
		icon.m_quality = A<UISprite>(path + "/quality");
		icon.m_item = A<UISprite>(path + "/item");
		icon.m_numText = A<UILabel>(path + "/num");
		icon.m_select = A<Transform>(path + "/select").gameObject;
		icon.arr = A<Transform>(path + "/arr").gameObject;
		icon.m_flag = A<UISprite>(path + "/flag");
		return icon.gameObject;
	}

	/// <summary>
	/// Returns the active direct children of the path, in sibling order.
	/// </summary>
	Transform[] Under(string path)
	{
		return m_root.transform.Find(path).Cast<Transform>().Where(t => t.gameObject.activeSelf).ToArray();
	}

	UIMaterialIcon[] Icons(string path)
	{
		return Under(path).Select(t => t.GetComponent<UIMaterialIcon>()).ToArray();
	}

	/// <summary>
	/// Returns the visibility of tree, merge button, cost, source panel and OK button, in that
	/// order. The merge view reads true, true, true, false, false, and the source view reads the
	/// reverse.
	/// </summary>
	bool[] Mode()
	{
		return new[] { m_ui.m_MergeTree, m_ui.m_btnMerge, m_ui.m_cost.gameObject, m_ui.m_MaterialGotProcess, m_ui.m_btnOK }.Select(g => g.activeSelf).ToArray();
	}

	[Fact]
	public void ChainIngredientsSourcesAndButtons()
	{
		m_ui.ResetUI(100);
		Host.Frame();
		Assert.Equal("[3E89C7]Item100[FFFFFF]", m_ui.m_materialname.text);
		// Money is 40 against a cost of 50, so the cost carries the ff0000 colour code.
		Assert.Equal("T:HECHENGHUAFEI     [ff0000]50", m_ui.m_cost.text);
		Assert.Equal(new[] { true, true, true, false, false }, Mode());
		var chain = Icons(Chain);
		Assert.True(Assert.Single(chain).m_select.activeSelf);
		var subs = Icons("Sprite/SubPos");
		// The two slots for 200 share the bag's single copy: the first shows 1/1 in green and the
		// second 0/1 in red. Item 300 shows 5/2 in green.
		Assert.Equal(new[] { "1/1", "0/1", "5/2", "1", "1", "piece" }, subs.Select(s => s.m_numText.text).Concat(subs.Select(s => s.m_flag.spriteName)));
		Assert.Equal(new[] { Color.green, Color.red, Color.green }, subs.Select(s => s.m_numText.color));
		// Slot x is (i − (n − 1)/2) × 96 − 40, which gives −136, −40 and 56 for three slots. The
		// branch lines sit at −96, 0 and 96, without the −40.
		Assert.Equal(new[] { -136f, -40f, 56f }, subs.Select(s => s.transform.localPosition.x));
		Assert.Equal(new[] { -96f, 0f, 96f }, Under("Sprite/Tree/branch").Select(t => t.localPosition.x));

		Scene.Click(m_ui.m_btnMerge);
		// Clicking sub-material 300 opens its sources. The chain grows to 100 and 300, with an
		// arrow on the first entry only.
		Scene.Click(subs[2].gameObject);
		Host.Frame();
		Assert.Equal(new[] { false, false, false, true, true }, Mode());
		chain = Icons(Chain);
		Assert.Equal(new[] { "101", "301" }, chain.Select(c => c.m_item.spriteName));
		Assert.True(chain[0].arr.activeSelf && !chain[1].arr.activeSelf);
		// Rows are named by their id in four digits. They are sorted top-down here.
		var rows = Under(Rows).OrderBy(t => -t.localPosition.y).ToArray();
		Assert.Equal(new[] { "0003", "0007" }, rows.Select(r => r.name));
		Scene.Click(rows[0].gameObject);
		Scene.Click(rows[1].gameObject);
		// OK in the source view drops back one step of the chain, into the merge view.
		Scene.Click(m_ui.m_btnOK);
		Host.Frame();
		Assert.Equal("101", Assert.Single(Icons(Chain)).m_item.spriteName);
		Assert.Equal(new[] { true, true, true, false, false }, Mode());
		Assert.Equal(new[] { "merge 100", "click", "jump 3 False", "jump 7 True", "click" }, m_log);
	}

	[Fact]
	public void ChainClickStepsBackAndOkOnTheLastEntryCloses()
	{
		// Two ResetUI calls build a chain of 300 then 200. Clicking the chain's first entry steps
		// back to 300.
		m_ui.ResetUI(300);
		m_ui.ResetUI(200);
		Host.Frame();
		Scene.Click(Under(Chain)[0].gameObject);
		Host.Frame();
		Assert.Equal("301", Assert.Single(Icons(Chain)).m_item.spriteName);
		// OK on a chain with a single entry logs tip and close instead of stepping back.
		Scene.Click(m_ui.m_btnOK);
		Assert.Equal(new[] { "click", "click", "tip", "close" }, m_log);
	}

	[Fact]
	public void CostsEngravingLayoutAndResetWithoutLookups()
	{
		// A value of zero hides the money label. A value of 30 with false shows it in red.
		m_ui.SetCost_totem(0);
		Assert.False(m_ui.m_money.gameObject.activeSelf);
		m_ui.SetCost_totem(30, false);
		Assert.Equal("30", m_ui.m_money.text);
		Assert.Equal(Color.red, m_ui.m_money.color);
		// With no money lookup, the cost is expected in the 00ff00 colour code.
		m_ui.m_delegateGetMoney = null;
		m_ui.SetCost(500);
		Assert.Equal("T:HECHENGHUAFEI     [00ff00]500", m_ui.m_cost.text);
		// Init_diaowen is expected to leave only totem_item and background active under Sprite.
		m_ui.Init_diaowen();
		Assert.Equal(new[] { "totem_item", "background" }, Under("Sprite").Select(t => t.name));
		// Without a name lookup, ResetUI builds no chain.
		m_ui.m_delegateGetItemName = null;
		m_ui.ResetUI(100);
		Host.Frame();
		Assert.Empty(Under(Chain));
		m_ui.m_delegateGetItemName = id => "Item" + id;
		m_ui.ResetUI(400);
		// With four slots, (i − 1.5) × 96 − 40 gives −184, −88, 8 and 104.
		Assert.Equal(new[] { -184f, -88f, 8f, 104f }, Icons("Sprite/SubPos").Select(s => s.transform.localPosition.x));
	}
}
