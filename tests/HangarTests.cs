// The hangar (jobs 4 to 8): turning the jet, the artillery and health shops, the skins, the jet
// selection and its packs, each driven by taps as a player makes them.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class HangarTests : GameTest
{
	/// <summary>A returning player (today's reward already taken) with the coins, the graphics popup
	/// dismissed, in the hangar.</summary>
	string Hangar(int coins)
	{
		DateTime today = DateTime.Today;
		Directory.CreateDirectory(data);
		File.WriteAllLines(Path.Combine(data, "PlayerPrefs.txt"), new[] { "cDaysPlayed=1", "coins=" + coins, "consecutive=1",
			"current_days=" + today.Day, "current_hour=0", "current_min=0", "current_month=" + today.Month, "current_sec=0", "current_year=" + today.Year });
		Start();
		return Run("wait 3.5", "tap 640 360", "tap hangarButton");
	}

	static int Coins { get { return PlayerPrefs.GetInt("coins"); } }

	int Field(string name) { return Convert.ToInt32(typeof(GameStatistics).GetField(name).GetValue(stats)); }

	string Saved(string file) { return File.ReadAllText(Path.Combine(data, file)); }

	static MainMenuGuiManager Menu { get { return Script<MainMenuGuiManager>(); } }

	static string Skin { get { return Menu.planeMaterial.mainTexture.name; } }

	// ---- job 4: the hangar ----

	[Fact]
	public void HangarShowsCoinsAndTurnsTheJet()
	{
		string shown = Hangar(1000);
		Assert.Contains("text numberOfCoins = \": 1000\"", shown);
		foreach (string button in new[] { "coinsIcon", "artilleryButton", "healthButton", "texture jets ", "arrowLeft", "arrowUp" }) Assert.Contains(button, shown);
		Assert.DoesNotContain("skinsButton", shown); // jet 0 has no skins
		// one degree a frame while an arrow is held
		Run("hold arrowLeft 1");
		Assert.Equal(30f, Menu.pivot.eulerAngles.y, 1);
		Run("hold arrowRight 0.5");
		Assert.Equal(15f, Menu.pivot.eulerAngles.y, 1);
		// the camera tilts from 340 down to 350 at most, and up to 300 at least
		Transform arm = Menu.pivot.GetChild(0);
		Run("hold arrowDown 1");
		Assert.Equal(350f, arm.eulerAngles.x, 0);
		Run("hold arrowUp 3");
		Assert.InRange(arm.eulerAngles.x, 299f, 300f);
		// the slider spans x 397..1037 for 0..360 degrees of the jet's yaw
		Run("tap 717 30", "wait 0.1");
		Assert.Equal(180f, Menu.JF_17.eulerAngles.y, 0);
		Run("tap 1030 30", "wait 0.1");
		Assert.Equal(356f, Menu.JF_17.eulerAngles.y, 0);
		Assert.Empty(PlayerLoop.errors);
	}

	// ---- jobs 5 and 6: artillery and health ----

	[Theory]
	[InlineData("artilleryButton", "coin_Nuke", 200, "numberOfNukes")]
	[InlineData("healthButton", "coin_healthPack", 50, "numberOfHealthPacks")]
	[InlineData("healthButton", "coin_healthBag", 100, "numberOfHealthBags")]
	[InlineData("healthButton", "coin_healthCarton", 150, "numberOfHealthCartons")]
	public void CoinPurchaseGrantsOnlyWhileCoinsCoverThePrice(string panel, string coin, int price, string field)
	{
		Hangar(price);
		Run("tap " + panel, "tap " + coin);
		Assert.Equal(1, Field(field));
		Assert.Equal(0, Coins);
		Assert.Contains("<" + field + ">1</", Saved("SaveGame.xml"));
		// no coins left: nothing happens
		Assert.Contains("text numberOfCoins = \": 0\"", Run("tap " + coin));
		Assert.Equal(1, Field(field));
		Assert.Equal(0, Coins);
	}

	[Fact]
	public void UpgradesClimbALevelPerCoinPurchaseUpToTheTop()
	{
		Hangar(1000);
		string shown = Run("tap artilleryButton");
		Assert.Contains("gun_1", shown);
		Assert.DoesNotContain("missile_1", shown);
		// missiles 0 -> 3 for 150 each, the gun 1 -> 3 for 100 each; a tap at the top buys nothing
		shown = Run("tap coin_Missile", "tap coin_Missile", "tap coin_Missile", "tap coin_Missile", "tap coin_Gun", "tap coin_Gun", "tap coin_Gun", "wait 0.1");
		Assert.Equal(3, stats.missileUpgradeLevel);
		Assert.Equal(3, stats.gunUpdgradeLevel);
		Assert.Equal(1000 - 3 * 150 - 2 * 100, Coins);
		foreach (string marker in new[] { "missile_1", "missile_2", "missile_3", "gun_1", "gun_2", "gun_3" }) Assert.Contains("texture " + marker, shown);
	}

	[Fact]
	public void StoreButtonsAnsweredUnpaidGrantNothing()
	{
		Hangar(1000);
		Run("tap artilleryButton", "tap nukePurchaseButton", "tap missilePurchaseButton", "tap gunPurchaseButton",
			"tap healthButton", "tap healthPackButton", "tap healthBagButton", "tap healthCartonButton");
		Assert.Equal(0, stats.numberOfNukes + stats.missileUpgradeLevel + stats.numberOfHealthPacks + stats.numberOfHealthBags + stats.numberOfHealthCartons);
		Assert.Equal(1, stats.gunUpdgradeLevel);
		Assert.False(stats.isInappDone);
		Assert.Equal(1000, Coins);
	}

	/// <summary>Each store button asks for its own product; paid, the item is granted and no coin taken.</summary>
	[Theory]
	[InlineData("artilleryButton", "nukePurchaseButton", "planet_buster", "numberOfNukes")]
	[InlineData("artilleryButton", "missilePurchaseButton", "missile_1", "missileUpgradeLevel")]
	[InlineData("artilleryButton", "gunPurchaseButton", "blueshift_laser_upgrade", "gunUpdgradeLevel")]
	[InlineData("healthButton", "healthPackButton", "health_pack", "numberOfHealthPacks")]
	[InlineData("healthButton", "healthBagButton", "health_bag", "numberOfHealthBags")]
	[InlineData("healthButton", "healthCartonButton", "health_carton", "numberOfHealthCartons")]
	public void PaidStorePurchaseGrantsTheButtonsItem(string panel, string button, string product, string field)
	{
		Hangar(1000);
		int before = Field(field);
		Run("tap " + panel);
		Store.MarkPaidForTest(product);
		Run("tap " + button);
		Assert.False(Store.Purchase(product)); // the paid answer was used by the button
		Assert.Equal(before + 1, Field(field));
		Assert.True(stats.isInappDone);
		Assert.Equal(1000, Coins);
	}

	// ---- job 7: skins ----

	/// <summary>In the hangar: jet selection, one jet right (jet 1, free), Back keeps it.</summary>
	void SelectJetOne()
	{
		Assert.Contains("\"HOPE\"", Run("tap jets", "tap rightNextJet"));
		Run("tap back");
		Assert.Equal(1, stats.slectedJetId);
	}

	[Fact]
	public void CamouflageBoughtWithCoinsAndItsPreviewKeptOnBack()
	{
		Hangar(300);
		SelectJetOne();
		// leaving and reopening the hangar with a jet that has skins shows the Skins button again
		Assert.Contains("skinsButton", Run("wait 0.1"));
		Assert.Contains("skinsButton", Run("tap back", "tap hangarButton", "wait 0.1"));
		string shown = Run("tap skinsButton");
		foreach (string button in new[] { "skinsPurchaseBackground", "stockButton", "camoflaugeButton", "stylizedButton" }) Assert.Contains(button, shown);
		shown = Run("tap camoflaugeButton");
		foreach (string part in new[] { "camo_Desert", "camo_Forest", "camo_Sea", "camo_Snow", "purchaseButton", "coin_skin", "skinPrice" }) Assert.Contains(part, shown);
		// the store answers unpaid: still for sale
		Assert.Contains("coin_skin", Run("tap purchaseButton"));
		Assert.False(stats.isCamoflaugePurchased);
		shown = Run("tap coin_skin");
		Assert.True(stats.isCamoflaugePurchased);
		Assert.Equal(0, Coins);
		Assert.DoesNotContain("purchaseButton", shown);
		Assert.DoesNotContain("coin_skin", shown);
		Run("tap camo_Sea");
		Assert.Equal("planeTextureList_6", Skin);
		Run("tap back");
		Assert.Equal(6, stats.currentSkinInUse);
		Assert.Contains("<currentSkinInUse>6</", Saved("SaveGame.xml"));
		Assert.Equal("planeTextureList_6", Skin);
		Assert.Empty(PlayerLoop.errors);
	}

	[Fact]
	public void FreeSkinIsKeptAndAnUnownedPreviewRevertsOnBack()
	{
		Hangar(299);
		SelectJetOne();
		Run("tap skinsButton", "tap stockButton", "tap stock_Blue", "tap back");
		Assert.Equal(3, stats.currentSkinInUse);
		// 299 coins do not buy the stylized set; its preview shows, but Back goes back to skin 3
		Assert.Contains("coin_skin", Run("tap hangarButton", "tap skinsButton", "tap stylizedButton", "tap coin_skin"));
		Assert.False(stats.isStylizedPurchased);
		Assert.Equal(299, Coins);
		Run("tap style_Scarlet");
		Assert.Equal("planeTextureList_10", Skin);
		Run("tap back");
		Assert.Equal(3, stats.currentSkinInUse);
		Assert.Equal("planeTextureList_3", Skin);
		Assert.Contains("<currentSkinInUse>3</", Saved("SaveGame.xml"));
	}

	// ---- job 8: jet selection ----

	[Fact]
	public void NextAndPreviousSkipTheJetsTheCodeSkips()
	{
		Hangar(0);
		Assert.Contains("text jetNames = \"DAWN FINDER\"", Run("tap jets"));
		string right = "", left = "";
		for (int i = 0; i < 8; i++) right += Name(Run("tap rightNextJet")) + ",";
		for (int i = 0; i < 8; i++) left += Name(Run("tap leftNextJet")) + ",";
		Assert.Equal("HOPE,SWORDFISH,RIFT-TREADER,SENTINEL,STAR PIERCER,NUT-CRACKER,VANGUARD,DAWN FINDER,", right);
		Assert.Equal("VANGUARD,NUT-CRACKER,STAR PIERCER,SENTINEL,RIFT-TREADER,SWORDFISH,HOPE,DAWN FINDER,", left);
		// the stats screen follows the jet: VANGUARD is jet 10
		Assert.Contains("texture statsScreen = statsScreenTexture_10", Run("tap leftNextJet"));
	}

	static string Name(string shown)
	{
		int at = shown.IndexOf("text jetNames = \"") + 17;
		return shown.Substring(at, shown.IndexOf('"', at) - at);
	}

	[Fact]
	public void BackKeepsOnlyAFreeOrOwnedJet()
	{
		Hangar(0);
		// jet 1 is free: kept and saved
		Assert.DoesNotContain("purchaseButtonJets", Run("tap jets", "tap rightNextJet"));
		string shown = Run("tap back");
		Assert.Equal(1, stats.slectedJetId);
		Assert.Contains("<slectedJetId>1</", Saved("SaveGamePartIII.xml"));
		Assert.Contains("texture jets ", shown);
		Assert.DoesNotContain("statsScreen", shown);
		// jet 4 needs the alpha pack: its buy buttons show, and Back keeps jet 1, name and model
		shown = Run("tap jets", "tap rightNextJet");
		Assert.Contains("\"SWORDFISH\"", shown);
		Assert.Contains("purchaseButtonJets", shown);
		Assert.Contains("coin_jetPack", shown);
		Run("tap back");
		Assert.Equal(1, stats.slectedJetId);
		Assert.Equal("HOPE", Menu.jetNames.text);
		Assert.True(Menu.newJets[1].activeSelf);
		Assert.False(Menu.newJets[4].activeSelf);
	}

	[Fact]
	public void JetPackBoughtWithCoinsOnlyWhileCoinsCoverIt()
	{
		Hangar(999);
		Run("tap jets", "tap rightNextJet", "tap rightNextJet", "tap coin_jetPack", "wait 0.1");
		Assert.True(stats.isJetPack_2_Purchased);
		Assert.Equal(499, Coins);
		string shown = Run("tap rightNextJet");
		Assert.Contains("text numberOfCoins = \": 499\"", shown);
		Assert.DoesNotContain("coin_jetPack", shown);
		// the beta pack (jets 8..11) for 500 with 499 left: nothing happens
		Assert.Contains("coin_jetPack", Run("tap rightNextJet", "tap rightNextJet", "tap coin_jetPack", "wait 0.1"));
		Assert.False(stats.isJetPack_3_Purchased);
		Assert.Equal(499, Coins);
		// owned jet 6 is kept on Back
		Run("tap leftNextJet", "tap back");
		Assert.Equal(6, stats.slectedJetId);
	}

	[Fact]
	public void JetPackFromTheStoreAsksYesOrNo()
	{
		Hangar(0);
		Run("tap jets");
		for (int i = 0; i < 5; i++) Run("tap rightNextJet");
		string shown = Run("tap purchaseButtonJets");
		foreach (string part in new[] { "flankerPack", "yesJet", "noJet" }) Assert.Contains(part, shown);
		// the dialog holds the jet; No closes it and buys nothing
		Assert.Contains("\"STAR PIERCER\"", Run("tap rightNextJet"));
		Assert.DoesNotContain("yesJet", Run("tap noJet"));
		// Back closes only the dialog
		shown = Run("tap purchaseButtonJets", "tap back");
		Assert.DoesNotContain("yesJet", shown);
		Assert.Contains("statsScreen", shown);
		// Yes asks the store, which answers unpaid
		Assert.Contains("purchaseButtonJets", Run("tap purchaseButtonJets", "tap yesJet", "wait 0.1"));
		Assert.False(stats.isJetPack_3_Purchased);
		// paid, the beta pack is owned, its buy buttons go and its jet is kept
		Store.MarkPaidForTest("space_ship_pack_beta");
		shown = Run("tap purchaseButtonJets", "tap yesJet", "wait 0.1");
		Assert.True(stats.isJetPack_3_Purchased);
		Assert.DoesNotContain("purchaseButtonJets", shown);
		Assert.DoesNotContain("yesJet", shown);
		Run("tap back");
		Assert.Equal(8, stats.slectedJetId);
	}
}
