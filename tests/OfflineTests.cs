/*
 * Tests the offline game: shop, garage paint, car panel, settings, collision switch, garage doors,
 * car lights and sounds, the FPS counter, animated texture and UI spawner. The StartTest
 * constructor gives each test a fresh temporary PlayerPrefs file. A second Start rebuilds the
 * scene on that same file, so asserts after it show which saved keys are read back at startup.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OfflineTests : StartTest
{
	[Fact]
	public void ShopBuysWhenTheSavedBalanceCoversThePrice()
	{
		PlayerPrefs.SetInt("valuta", 2500);
		Start("call Shop car2buy");
		Assert.Equal(1, PlayerPrefs.GetInt("car2"));
		// A balance of 2500 ending at 500 shows that car2 costs 2000.
		Assert.Equal(500, PlayerPrefs.GetInt("valuta"));
		Assert.False(On("Shop/but2"));
		Assert.True(On("Shop/but1"));
		Assert.False(On("Shop/panelerror"));
		Start();
		Assert.False(On("Shop/but2"));
		Assert.Equal(1, (int)Get<SelectCarJob>("Shop").car2);
	}

	[Fact]
	public void ShopShowsTheErrorWhenTheBalanceIsShort()
	{
		PlayerPrefs.SetInt("valuta", 999);
		Start("call Shop car1buy");
		Assert.True(On("Shop/panelerror"));
		Assert.Equal(0, PlayerPrefs.GetInt("car1"));
		// On a short balance, nothing is saved: car1 stays 0 and the balance stays 999.
		Assert.Equal(999, PlayerPrefs.GetInt("valuta"));
		Assert.True(On("Shop/but1"));
	}

	[Fact]
	public void ShopReportsTheAllCarsAchievementOnlyWhenEveryCarIsOwned()
	{
		var error = Console.Error;
		var log = new StringWriter();
		// The achievement report is written to standard error, so it is captured here and restored
		// in finally for later tests.
		Console.SetError(log);
		try
		{
			PlayerPrefs.SetInt("valuta", 7000);
			Start("call Shop car7buy", "wait 0.1");
			Assert.DoesNotContain("ACHIEVEMENT_ID_ALL_CARS", log.ToString());
			for (var i = 1; i <= 13; i++)
				PlayerPrefs.SetInt("car" + i, 1);
			// Setting car1 to car13 outside the shop and then waiting shows that ownership is
			// rechecked over time, not only on a purchase.
			Do("wait 0.1");
			Assert.Contains("ACHIEVEMENT_ID_ALL_CARS", log.ToString());
		}
		finally
		{
			Console.SetError(error);
		}
	}

	[Theory]
	[InlineData("Setcolor4", 4, "dpstex", true)]
	[InlineData("Setcolor2", 2, "tex", false)]
	public void GaragePaintIsWornAfterARestart(string method, int code, string texture, bool police)
	{
		Start("call Garage " + method);
		Assert.Equal(code, PlayerPrefs.GetInt("colorcar"));
		Start();
		Assert.Equal(texture, Get<Renderer>("Car/body").material.GetTexture("_MainTex").name);
		Assert.Equal(police, On("Car/dpsO"));
		Assert.Equal(police ? new Color(255, 0, 0) : new Color(1, 1, 1), Get<TextMesh>("Car/text").color);
		Assert.Equal(police ? "ismine" : "Untagged", GameScene.Get("Car/body").tag);
		// Paint code 4 gives the police look: dpstex, dpsO shown, the exact Color(255, 0, 0) text,
		// the ismine tag and Fonar on layer 9. Code 2 gives the plain defaults.
		Assert.Equal(police ? 9 : 0, GameScene.Get("Car/Fonar").layer);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(10)]
	[InlineData(19)]
	public void CarPanelShowsOnlyTheSelectedCar(int index)
	{
		Start("set Demo selectedCarIndex " + index, "call CarPanel panelOb");
		for (var i = 0; i < 20; i++)
			Assert.Equal(i == index, On("CarPanel/panel" + (i + 1)));
		Assert.Equal(index != 0, On("CarPanel/strelkaLeft") && On("CarPanel/strelkaLeft2"));
		Assert.Equal(index != 19, On("CarPanel/strelkaRight") && On("CarPanel/strelkaRight2"));
	}

	[Fact]
	public void SettingsAreShownSavedAndAppliedAfterARestart()
	{
		Start("call Settings m600", "call Settings Low", "call Settings TeniOff", "call Settings traffOff",
			"call Settings voiceOff", "call Settings steeringwheel", "set Settings/MySlider value 0.25", "wait 0.1");
		// The slider changes AudioListener.volume at once, without a restart.
		Assert.Equal(0.25f, AudioListener.volume);
		foreach (var marker in new[] { "c111", "c3", "c5", "c2t", "v2", "c33" })
			Assert.True(On("Settings/" + marker), marker);
		foreach (var marker in new[] { "c222", "c333", "c444", "c1", "c2", "c6", "c1t", "v1", "c11", "c22" })
			Assert.False(On("Settings/" + marker), marker);
		QualitySettings.currentLevel = QualityLevel.Good;
		// Quality and shadows are first set away from the saved choices, so the asserts after the
		// restart prove the saved values are reapplied.
		QualitySettings.shadows = ShadowQuality.All;
		Start();
		Assert.Equal(400, Get<Camera>("Camera").far);
		Assert.Equal(QualityLevel.Fast, QualitySettings.currentLevel);
		Assert.Equal(ShadowQuality.Disable, QualitySettings.shadows);
		Assert.False(On("Traffic"));
		Assert.False(On("Settings/buttv"));
		// The steeringwheel setting is read back as controllerType 2.
		Assert.Equal(2, Get<RCC_MobileButtons>("Controls").controllerType);
	}

	[Theory]
	[InlineData("m600", 1, 400, "c111")]
	[InlineData("m800", 2, 600, "c222")]
	[InlineData("m1000", 0, 800, "c333")]
	[InlineData("m1500", 3, 1000, "c444")]
	public void DrawDistanceCodesKeepTheirDistances(string method, int code, float far, string marker)
	{
		Start("call Settings " + method, "wait 0.1");
		Assert.Equal(code, PlayerPrefs.GetInt("far"));
		Assert.True(On("Settings/" + marker));
		Start();
		Assert.Equal(far, Get<Camera>("Camera").far);
	}

	[Fact]
	public void CollisionSwitchSavesGreen()
	{
		Start("call CollisionOnOff CollOff");
		// CollOff stores green as 1 and CollOn stores it as 0.
		Assert.Equal(1, PlayerPrefs.GetInt("green"));
		Do("call CollisionOnOff CollOn");
		Assert.Equal(0, PlayerPrefs.GetInt("green"));
	}

	[Fact]
	public void GarageDoorsOpenForTheirCars()
	{
		void Panels(bool garage, bool offline)
		{
			Assert.Equal(garage, On("EnterGarage/panel"));
			Assert.Equal(offline, On("EnterGarageOffline/panel"));
		}
		// EnterGarage opens only for Car and EnterGarageOffline only for Bot. Exits by other
		// objects leave the panels open.
		Start("enter EnterGarage Bot", "enter EnterGarageOffline Taxi");
		Panels(false, false);
		Do("enter EnterGarage Car", "enter EnterGarageOffline Bot");
		Panels(true, true);
		Do("exit EnterGarage Bot", "exit EnterGarageOffline Taxi");
		Panels(true, true);
		Do("exit EnterGarage Car", "exit EnterGarageOffline Bot");
		Panels(false, false);
	}

	[Fact]
	public void BrakeLightFollowsBrakelAndHissesWhenItGoesOff()
	{
		Start("set Car brakel 1", "wait 0.1");
		Assert.True(On("Car/brake"));
		Assert.False(Get<AudioSource>("Car/AirbrakeSound").isPlaying);
		Do("set Car brakel 0", "wait 0.1");
		Assert.False(On("Car/brake"));
		// The air-brake sound plays only when brakel drops back to 0, not while it is set.
		Assert.True(Get<AudioSource>("Car/AirbrakeSound").isPlaying);
	}

	[Fact]
	public void HeadlightFollowsFonarEnabled()
	{
		Start("set Car/Fonar enabled false");
		Assert.False(On("Car/Fonar/fonar"));
		Do("set Car/Fonar enabled true");
		Assert.True(On("Car/Fonar/fonar"));
	}

	[Fact]
	public void FpsCounterShowsTheFramesOfTheLastSecond()
	{
		Start("wait 3.5");
		// After 3.5 seconds, the counter shows 60 frames for the last second.
		Assert.Equal("FPS: 60", Get<Text>("FPSCounter/txt").text);
	}

	[Fact]
	public void AnimatedTextureStepsThroughItsCells()
	{
		Start("wait 0.25");
		var material = Get<Renderer>("AnimatedTextureUV").material;
		// A scale of 0.25 on each axis means four cells per row and column, and the offset shows
		// the cell reached after 0.25 seconds.
		Assert.Equal(new Vector2(0.25f, 0.25f), material.GetTextureScale("_MainTex"));
		Assert.Equal(new Vector2(0.5f, 0.75f), material.GetTextureOffset("_MainTex"));
	}

	[Fact]
	public void SpawnerAddsOneCopyACall()
	{
		Start("call SpawnUIPrefab SpanwUI", "call SpawnUIPrefab SpanwUI");
		// Each SpanwUI call adds one child, so two calls give two.
		Assert.Equal(2, GameScene.Get("SpawnUIPrefab/pivotUI").transform.childCount);
	}
}
