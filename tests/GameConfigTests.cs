using System;
using System.Security.Cryptography;
using System.Text;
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

		byte[] other = SHA256.HashData(Encoding.ASCII.GetBytes("another-device" + "UNLOCK_SALT_PLACEHOLDER"));
		PlayerPrefs.SetString("unlock", Convert.ToBase64String(other));
		Assert.False(GameConfig.IsBought);

		GameConfig.IsBought = false;
		Assert.Equal("", PlayerPrefs.GetString("unlock"));
		Assert.False(GameConfig.IsBought);
	}
}
