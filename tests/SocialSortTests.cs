// CustomData_ZX.SocialItemData sorts ascending by power.
using System.Collections.Generic;
using CustomData_ZX;
using Xunit;

public class SocialSortTests : SceneTest
{
	[Fact]
	public void FriendsSortAscendingByPowerAndEqualPowerComparesEqual()
	{
		// Two entries share power 150, so ties are covered. List.Sort is not stable, so only the
		// sorted powers are checked, not the order of the tied pair.
		List<SocialItemData> friends = new List<SocialItemData>
		{
			new SocialItemData("b", 900, 30, null),
			new SocialItemData("a", 150, 12, new List<IconData>()),
			new SocialItemData("c", 4000, 50, null),
			new SocialItemData("d", 150, 9, null),
		};
		friends.Sort();
		Assert.Equal(new uint[] { 150, 150, 900, 4000 }, friends.ConvertAll(f => f.m_ZhanLi));
		Assert.Equal("c", friends[3].m_Name);
		// CompareTo is expected to return exactly 0, -1 or 1, not just any value with the right
		// sign.
		Assert.Equal(0, friends[0].CompareTo(friends[1]));
		Assert.Equal(-1, friends[1].CompareTo(friends[2]));
		Assert.Equal(1, friends[3].CompareTo(friends[2]));
	}
}
