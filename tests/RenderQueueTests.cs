// UIRenderQueue sets the render queue of its own and its children's materials.
using UnityEngine;
using Xunit;

public class RenderQueueTests : SceneTest
{
	static Material Mat(GameObject go)
	{
		// Each material starts at queue 2000, so any change made by the component shows.
		Material m = new Material((Shader)null);
		m.renderQueue = 2000;
		go.AddComponent<Renderer>().sharedMaterial = m;
		return m;
	}

	[Fact]
	public void OwnAndChildMaterialsGetTheQueueOnceWhenRunOnlyOnce()
	{
		GameObject effect = Scene.Root("Effect");
		Material own = Mat(effect), child = Mat(Scene.Child(effect, "Glow/Spark"));
		UIRenderQueue queue = effect.AddComponent<UIRenderQueue>();
		queue.renderQueue = 3100;
		queue.runOnlyOnce = true;
		Host.Frame();
		Assert.Equal(3100, own.renderQueue);
		Assert.Equal(3100, child.renderQueue);
		// With runOnlyOnce set, the component disables itself after its first frame, so queues
		// reset to 2000 stay there.
		Assert.False(queue.enabled);
		own.renderQueue = child.renderQueue = 2000;
		Scene.Frames(2);
		Assert.Equal(2000, own.renderQueue);
		Assert.Equal(2000, child.renderQueue);
	}

	[Fact]
	public void WithoutRunOnlyOnceItsOwnQueueIsKeptEveryFrameButLaterChildrenAreNotSeen()
	{
		GameObject effect = Scene.Root("Effect");
		Material own = Mat(effect);
		UIRenderQueue queue = effect.AddComponent<UIRenderQueue>();
		Host.Frame();
		// With no settings changed, the queue becomes 3000.
		Assert.Equal(3000, own.renderQueue);
		own.renderQueue = 2000;
		// A renderer added after the first frame keeps 2000, while the component's own material is
		// put back to 3000 on every frame, so a child added later is not picked up.
		Material later = Mat(Scene.Child(effect, "Late"));
		Host.Frame();
		Assert.Equal(3000, own.renderQueue);
		Assert.Equal(2000, later.renderQueue);
		Assert.True(queue.enabled);
	}
}
