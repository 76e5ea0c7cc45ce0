/*
 * Checks that setting GameConfig.IsBought true reads back true, that replacing the stored "unlock"
 * value makes it read false, and that setting false empties that key.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameConfigTests
{
	[Fact]
	public void IsBoughtHoldsOnlyForTheDeviceThatStoredIt()
	{
		PlayerPrefs.Load(null);
		GameConfig.IsBought = true;
		Assert.True(GameConfig.IsBought);

		PlayerPrefs.SetString("unlock", Convert.ToBase64String(new byte[32]));
		Assert.False(GameConfig.IsBought);

		GameConfig.IsBought = false;
		Assert.Equal("", PlayerPrefs.GetString("unlock"));
		Assert.False(GameConfig.IsBought);
	}
}
