// UIComponent finds the listed objects and their widgets by object name.
using UnityEngine;
using Xunit;

public class NamedLookupTests : SceneTest
{
	[Fact]
	public void ListedObjectsAndTheirWidgetsAreFoundByName()
	{
		GameObject root = Scene.Root("Panel");
		// The root stays inactive while the list is filled, so the component's activation
		// callbacks run only after DllUseGameObjects is set.
		root.SetActive(false);
		UIComponent ui = root.AddComponent<UIComponent>();
		UILabel title = Scene.Add<UILabel>(root, "Top/Title");
		GameObject ok = Scene.Child(root, "Bottom/BtnOK");
		// The null slot checks that empty entries in the list are tolerated.
		ui.DllUseGameObjects = new GameObject[] { title.gameObject, null, ok };
		root.SetActive(true);

		Assert.Same(title, ui.GetComponent<UILabel>("Title"));
		Assert.Same(ok, ui.GetGameObject("BtnOK"));
		// Lookup goes by the listed object's own name, so each of these gives null: a widget type
		// the object lacks, a listed object without that widget, or the unlisted parent Top.
		Assert.Null(ui.GetComponent<UISprite>("Title"));
		Assert.Null(ui.GetComponent<UILabel>("BtnOK"));
		Assert.Null(ui.GetComponent<UILabel>("Top"));
		Assert.Null(ui.GetGameObject("Missing"));
	}
}
