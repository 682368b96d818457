// MonoBridge runs its added delegates every frame until they are removed.
using UnityEngine;
using Xunit;

public class UpdateBridgeTests : SceneTest
{
	[Fact]
	public void AddedDelegatesRunEachFrameUntilRemoved()
	{
		MonoBridge bridge = Scene.Root("Bridge").AddComponent<MonoBridge>();
		int a = 0, b = 0;
		MonoBridge.UpdateDelegate countA = () => a++;
		bridge.AddUpdateDelegate(countA);
		bridge.AddUpdateDelegate(() => b++);
		Scene.Frames(3);
		Assert.Equal(3, a);
		Assert.Equal(3, b);
		bridge.RemoveUpdateDelegate(countA);
		Scene.Frames(2);
		Assert.Equal(3, a);
		Assert.Equal(5, b);
	}
}
