using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ShopTests
{
	readonly SelectCarJob shop;

	public ShopTests()
	{
		EngineLoop.Clear();
		PlayerPrefs.path = Path.GetTempFileName();
		var top = new GameObject("Shop");
		top.SetActive(false);
		shop = top.AddComponent<SelectCarJob>();
		foreach (var field in typeof(SelectCarJob).GetFields())
			if (field.FieldType == typeof(GameObject))
			{
				var child = new GameObject(field.Name);
				child.transform.SetParent(top.transform);
				field.SetValue(shop, child);
			}
		shop.panelerror.SetActive(false);
		shop.cena1 = 300;
		top.SetActive(true);
	}

	[Fact]
	public void BuyingWithEnoughBalanceOwnsTheCar()
	{
		PlayerPrefs.SetInt("valuta", 500);
		EngineLoop.Run(0.1);
		shop.car1buy();
		Assert.Equal(1, PlayerPrefs.GetInt("car1"));
		Assert.Equal(200, PlayerPrefs.GetInt("valuta"));
		Assert.False(shop.but1.activeSelf);
		Assert.True(shop.but2.activeSelf);
		Assert.False(shop.panelerror.activeSelf);
	}

	[Fact]
	public void BuyingWithTooLittleShowsTheError()
	{
		PlayerPrefs.SetInt("valuta", 299);
		EngineLoop.Run(0.1);
		shop.car1buy();
		Assert.True(shop.panelerror.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("car1"));
		Assert.Equal(299, PlayerPrefs.GetInt("valuta"));
		Assert.True(shop.but1.activeSelf);
	}
}

public class CollisionSwitchTests
{
	[Fact]
	public void CollOffSavesOneAndCollOnZero()
	{
		EngineLoop.Clear();
		PlayerPrefs.path = Path.GetTempFileName();
		var collision = new GameObject("Collision").AddComponent<CollisionOnOff>();
		EngineLoop.Run(0.1);
		collision.gameObject.SendMessage("CollOff");
		Assert.Equal(1, PlayerPrefs.GetInt("green"));
		collision.gameObject.SendMessage("CollOn");
		Assert.Equal(0, PlayerPrefs.GetInt("green"));
	}
}
