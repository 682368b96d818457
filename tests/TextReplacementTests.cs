// AutoReplacetext fills its labels from their marks on Awake, and its editor menus.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class TextReplacementTests : SceneTest
{
	/// <summary>
	/// Adds a label at the given path under root and sets its text.
	/// </summary>
	static UILabel Label(GameObject root, string path, string text)
	{
		UILabel label = Scene.Add<UILabel>(root, path);
		label.text = text;
		return label;
	}

	/// <summary>
	/// Runs the body with a fresh temporary directory as the current directory. The old directory
	/// is restored and the temporary tree is deleted even if the body throws, because the component
	/// writes its list file under a relative path.
	/// </summary>
	static void InTempDir(Action<string> test)
	{
		string old = Directory.GetCurrentDirectory();
		string dir = Directory.CreateTempSubdirectory().FullName;
		Directory.SetCurrentDirectory(dir);
		try
		{
			test(dir);
		}
		finally
		{
			Directory.SetCurrentDirectory(old);
			Directory.Delete(dir, true);
		}
	}

	/// <summary>
	/// With two marks, NullName fills only the first label and CodeName fills both with "T:" plus
	/// the mark. With only one mark, neither label is changed.
	/// </summary>
	[Theory]
	[InlineData(AutoReplacetext.BindStyle.NullName, 2, "T:PanelAUTOMATIC00", "old")]
	[InlineData(AutoReplacetext.BindStyle.CodeName, 2, "T:PanelAUTOMATIC00", "T:PanelAUTOMATIC01")]
	[InlineData(AutoReplacetext.BindStyle.CodeName, 1, "", "old")]
	public void AwakeFillsTheMarkedLabelsByStyle(AutoReplacetext.BindStyle style, int marks, string title, string desc)
	{
		GameObject root = Scene.Root("Panel");
		// The object starts inactive, so Awake runs only at SetActive(true), after the style,
		// labels and marks are set.
		root.SetActive(false);
		AutoReplacetext replace = root.AddComponent<AutoReplacetext>();
		replace.m_style = style;
		replace.m_text = new List<UILabel> { Label(root, "Title/Label", ""), Label(root, "Desc", "old") };
		// GetRange keeps only the first marks entries, which lets a case supply fewer marks than
		// labels.
		replace.m_mark = new List<string> { "PanelAUTOMATIC00", "PanelAUTOMATIC01" }.GetRange(0, marks);
		root.SetActive(true);
		Assert.Equal(title, replace.m_text[0].text);
		Assert.Equal(desc, replace.m_text[1].text);
	}

	[Theory]
	[InlineData(AutoReplacetext.BindStyle.CodeName, "PanelAUTOMATIC00", "PanelAUTOMATIC01")]
	[InlineData(AutoReplacetext.BindStyle.NullName, "", "")]
	[InlineData(AutoReplacetext.BindStyle.OldName, "Hello", "World")]
	public void FindTextMarksEachTextWritesTheListAndRecoverlyRestores(AutoReplacetext.BindStyle style, string a, string b)
	{
		InTempDir(dir =>
		{
			// Creates a folder named D: under the temporary directory so the list file has
			// somewhere to go. It is read back from here below.
			Directory.CreateDirectory(Path.Combine(dir, "D:"));
			GameObject root = Scene.Root("Panel");
			AutoReplacetext replace = root.AddComponent<AutoReplacetext>();
			UILabel[] labels = { Label(root, "A", "Hello"), Label(root, "B/Label", "World"), Label(root, "C", "Hello"), Label(root, "D", "") };
			replace.m_style = style;
			// The first call leaves m_mark empty. Only after m_verify is set to false does the
			// second call mark the labels, and that call sets m_verify back to true.
			root.SendMessage("FindText");
			Assert.Empty(replace.m_mark);
			replace.m_verify = false;
			root.SendMessage("FindText");
			Assert.True(replace.m_verify);
			// Equal texts share a mark: both Hello labels get PanelAUTOMATIC00. Numbering follows
			// the order in which each text first appears, and the empty label D gets no mark.
			Assert.Equal(new[] { "PanelAUTOMATIC00", "PanelAUTOMATIC01", "PanelAUTOMATIC00" }, replace.m_mark);
			Assert.Equal(new[] { labels[0], labels[1], labels[2] }, replace.m_text);
			// The first two labels show their marks under CodeName, are blanked under NullName and
			// keep their text under OldName. C, the repeated Hello, keeps its text in all three
			// styles.
			Assert.Equal(new[] { a, b, "Hello", "" }, Array.ConvertAll(labels, l => l.text));
			// The file has one line per distinct text, so Hello appears only once.
			Assert.Equal("<Name Key=\"PanelAUTOMATIC00\" Value=\"Hello\"/>\n<Name Key=\"PanelAUTOMATIC01\" Value=\"World\"/>\n",
				File.ReadAllText(Path.Combine(dir, "D:", "text.txt")));
			// Recoverly restores every original text and empties both lists.
			replace.Recoverly();
			Assert.Equal(new[] { "Hello", "World", "Hello", "" }, Array.ConvertAll(labels, l => l.text));
			Assert.Empty(replace.m_text);
			Assert.Empty(replace.m_mark);
		});
	}

	[Fact]
	public void MenusClearFindSyncAndDropDestroyedLabels()
	{
		GameObject root = Scene.Root("Panel");
		AutoReplacetext replace = root.AddComponent<AutoReplacetext>();
		// The label on the root itself (empty path) and the empty label D are expected to be left
		// out of m_label.
		UILabel[] labels = { Label(root, "", "Own"), Label(root, "A", "Hello"), Label(root, "B/Label", "World"), Label(root, "D", "") };
		replace.FIndUITEXT();
		Assert.Equal(new[] { labels[1], labels[2] }, replace.m_label);
		Assert.Equal(new[] { "Hello", "World" }, replace.m_ShowStr);
		// While m_Clear is false, ClearAlltext changes nothing. Once it is true, every label is
		// emptied, including the root one.
		root.SendMessage("ClearAlltext");
		Assert.Equal("Hello", labels[1].text);
		replace.m_Clear = true;
		root.SendMessage("ClearAlltext");
		Assert.Equal(new[] { "", "", "", "" }, Array.ConvertAll(labels, l => l.text));
		// TB writes m_ShowStr back into m_label, so only A and B get their text back.
		replace.TB();
		Assert.Equal(new[] { "", "Hello", "World", "" }, Array.ConvertAll(labels, l => l.text));

		replace.m_text = new List<UILabel> { labels[1], labels[2], labels[3] };
		replace.m_mark = new List<string> { "m0", "m1", "m2" };
		// DestroyImmediate removes the label at once. Reflash then drops it together with the mark
		// at the same index, which keeps m_text and m_mark aligned.
		UnityEngine.Object.DestroyImmediate(labels[2].gameObject);
		replace.Reflash();
		Assert.Equal(new[] { labels[1], labels[3] }, replace.m_text);
		Assert.Equal(new[] { "m0", "m2" }, replace.m_mark);
	}

	[Fact]
	public void FindAllPrefabCountsTheTextsOfTheUiPrefabsOutsideAtlases()
	{
		InTempDir(dir =>
		{
			Host.Reset();
			// The folder holds a prefab, a prefab inside an atlas subfolder and a non-prefab file.
			// Only Shop.prefab is expected in the report.
			string ui = Path.Combine(dir, "Assets", "Resource", "prefab", "ui");
			Directory.CreateDirectory(Path.Combine(ui, "atlas"));
			foreach (string file in new[] { "Shop.prefab", "atlas/Icons.prefab", "Readme.txt" })
			{
				File.WriteAllText(Path.Combine(ui, file), "");
			}
			GameObject shop = Scene.Root("Shop");
			Label(shop, "Buy", "Buy");
			Label(shop, "Row/Sell", "Buy");
			Label(shop, "Title", "Shop");
			Label(shop, "Empty", "");
			GameObject icons = Scene.Root("Icons");
			Label(icons, "Name", "Buy");
			// The assets are registered under lower-case versions of the paths of the files
			// created above.
			Host.RegisterAsset("assets/resource/prefab/ui/shop.prefab", shop);
			Host.RegisterAsset("assets/resource/prefab/ui/atlas/icons.prefab", icons);
			AutoReplacetext replace = Scene.Root("Tool").AddComponent<AutoReplacetext>();
			TextWriter console = Console.Out;
			StringWriter log = new StringWriter();
			// Console output is captured so the report can be checked. The original writer is
			// restored in finally even if the call throws.
			Console.SetOut(log);
			try
			{
				replace.findallprefab();
			}
			finally
			{
				Console.SetOut(console);
			}
			string[] lines = log.ToString().Split('\n');
			// Shop has three labels with text, so three lines begin with its name. The empty label
			// adds no line.
			Assert.Equal(3, Array.FindAll(lines, l => l.StartsWith("Shop   ---------------    ")).Length);
			// Counts are per distinct text: Buy appears twice and Shop once.
			Assert.Contains("Buy       2", lines);
			Assert.Contains("Shop       1", lines);
			Assert.DoesNotContain(lines, l => l.StartsWith("Icons"));
		});
	}
}
