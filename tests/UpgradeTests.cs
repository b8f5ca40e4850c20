// The Upgrade scene's shops, boxes, wheel, video, cosmetics, achievements, stats, coin totals and
// the fade to the run.
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.UI;
using Xunit;

public class UpgradeTests
{
    /// <summary>
    /// Reads the stored total fresh on each access, so every assertion sees the value left by the
    /// latest click.
    /// </summary>
    static int Coins => PlayerPrefs.GetInt("TotalCoin");
    /// <summary>
    /// Looked up by name on each use; tests count its "Move" triggers to tell how many purchases
    /// were refused.
    /// </summary>
    static Animator MoreCoins => GameObject.Find("MoreCoinPopup").GetComponent<Animator>();

    [Fact]
    public void BuyingAnUpgradeTakesItsPriceAndAddsDuration()
    {
        Play.Start("Upgrade", ("TotalCoin", 1000));
        // The short wait lets the scene fill in its price labels before they are read.
        Play.Wait(0.1f);
        Assert.Equal("100", Play.Text("BoostPrice"));
        Play.Click("BoostUpgrade");
        Play.Click("SBoostUpgrade");
        Play.Click("ShieldUpgrade");
        Play.Wait(0.1f);
        // Three first-level upgrades at 100 coins each take 1000 down to 700, and BoostU of 1
        // records one level bought.
        Assert.Equal(700, Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("BoostU"));
        Assert.Equal(5f, PlayerPrefs.GetFloat("BoostTime"));
        Assert.Equal(5f, PlayerPrefs.GetFloat("SBoostTime"));
        Assert.Equal(5f, PlayerPrefs.GetFloat("ShieldTime"));
        Assert.Equal(4f, GameObject.Find("BoostLevel").GetComponent<Slider>().value);
        // After one level the Boost price label goes from 100 to 200, so the next level of that
        // upgrade costs more.
        Assert.Equal("200", Play.Text("BoostPrice"));
        Assert.True(Play.Plays("Upgrade"));
    }

    [Fact]
    public void TooFewCoinsOpensTheMoreCoinsPopupAndChangesNothing()
    {
        Play.Start("Upgrade", ("TotalCoin", 50));
        Play.Wait(0.1f);
        // With only 50 coins, every one of these six buttons is priced above the balance, so each
        // click should be refused.
        foreach (var button in new[] { "BoostUpgrade", "BuySuperBooster", "BlueBox", "PurpleBox", "PlayerColorCost2", "PlayerShapeCost2" })
            Play.Click(button);
        Play.Wait(0.1f);
        Assert.Equal(50, Coins);
        Assert.Equal(0, PlayerPrefs.GetInt("BoostU"));
        Assert.Equal(0, PlayerPrefs.GetInt("StartBoosterAmount"));
        Assert.Equal(0, PlayerPrefs.GetInt("ColorUnlocked2"));
        // Six refusals give six "Move" triggers, one per button, while the coins, level and counts
        // above keep their starting values.
        Assert.Equal(6, MoreCoins.TriggerCount("Move"));
        Assert.True(GameObject.Find("MoreCoinBackground").activeSelf);
        // Unity's bool conversion treats a null GameObject as false, and GameObject.Find returns
        // null when no active object has that name, so this checks that a refused box never opens
        // the magic panel.
        Assert.False(GameObject.Find("MagicPanel"));
    }

    [Fact]
    public void AnUpgradeAtItsMaximumSellsNoMore()
    {
        Play.Start("Upgrade", ("TotalCoin", 5000));
        Play.Wait(0.1f);
        // Six clicks against five levels; the sixth must be ignored without opening the more-coins
        // popup.
        for (int i = 0; i < 6; i++) Play.Click("ShieldUpgrade");
        Play.Wait(0.1f);
        Assert.Equal(5, PlayerPrefs.GetInt("ShieldU"));
        // 100, 200, 400, 800 and 1600 add up to 3100, which fits the 100-then-200 step seen in the
        // first test; 1900 of the 5000 coins are left.
        Assert.Equal(5000 - 3100, Coins);
        // Each of the five purchases adds a second, the last one too.
        Assert.Equal(9f, PlayerPrefs.GetFloat("ShieldTime"));
        // At the top level the price label shows "Upgraded" instead of a number.
        Assert.Equal("Upgraded", Play.Text("ShieldPrice"));
        Assert.Equal(0, MoreCoins.TriggerCount("Move"));
    }

    [Fact]
    public void StartPowersAreBoughtForAThousandCoins()
    {
        Play.Start("Upgrade", ("TotalCoin", 3000));
        Play.Click("BuySuperBooster");
        Play.Click("BuyDoubleCoins");
        Play.Click("BuyShield");
        Play.Wait(0.1f);
        // Three start powers at 1000 each use up all 3000 coins exactly.
        Assert.Equal(0, Coins);
        Assert.Equal("YOU HAVE - 1", Play.Text("SuperBoosterAmount"));
        Assert.Equal(1, PlayerPrefs.GetInt("StartDoubleCoinAmount"));
        Assert.Equal(1, PlayerPrefs.GetInt("StartShieldAmount"));
    }

    [Fact]
    public void MagicBoxesPayABandedRewardAndClose()
    {
        Play.Start("Upgrade", ("TotalCoin", 1250));
        // Seeds five spins so the purple box's effect on SpinNo can be seen later.
        PlayerPrefs.SetInt("SpinNo", 5);
        Play.Click("BlueBox");
        int afterBlue = Coins;
        // The blue box costs 500, leaving 750, and pays 100 to 1000 on top; a 300 reward would
        // give 1050.
        Assert.InRange(afterBlue, 750 + 100, 750 + 1000);
        // The panel shows the balance after paying but before the reward, and the reward as the
        // difference.
        Assert.Equal("YOU HAVE - 750", Play.Text("MagicBefore"));
        Assert.Equal("YOU GOT - " + (afterBlue - 750), Play.Text("MagicReward"));
        Assert.True(GameObject.Find("MagicBox").GetComponent<Animator>().GetBool("Magic"));
        Play.Wait(0.6f);
        Assert.True(Play.Plays("Achievement"));

        Play.Click("GreenBox");
        // The green box costs 750 and pays 100 to 1499, so the total ends between afterBlue - 650
        // and afterBlue + 749.
        Assert.InRange(Coins, afterBlue - 750 + 100, afterBlue - 750 + 1499);
        int afterGreen = Coins;
        Play.Click("PurpleBox");
        // The purple box clears all stored spins, 5 down to 0, and leaves the total 1000 to 5000
        // above what it was before the click.
        Assert.Equal(0, PlayerPrefs.GetInt("SpinNo"));
        Assert.InRange(Coins, afterGreen + 1000, afterGreen + 5000);

        // Closing must both deactivate the panel and clear the animator's "Magic" flag.
        Play.Click("CloseMagicBox");
        Assert.False(GameObject.Find("MagicPanel"));
        Assert.False(GameObject.Find("MagicBox").GetComponent<Animator>().GetBool("Magic"));
    }

    [Fact]
    public void TheWheelSpendsASpinAndPaysTheSectorItStopsOn()
    {
        Play.Start("Upgrade");
        Play.Wait(0.1f);
        Assert.True(GameObject.Find("Spin").GetComponent<Button>().interactable);
        // With no seeded prefs the scene starts with two spins.
        Assert.Equal("2", Play.Text("Spins"));
        Play.Click("Spin");
        Play.Wait(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("SpinNo"));
        Assert.Equal("1", Play.Text("Spins"));
        // The button stays disabled for as long as the wheel turns.
        Assert.False(GameObject.Find("Spin").GetComponent<Button>().interactable);
        Play.Wait(8);
        var wheel = Play.Find<FortuneWheel>();
        float angle = wheel.transform.localEulerAngles.z;
        // Sectors are 45 degrees wide, so the index is the final z angle divided by 45: an angle
        // of 100 gives index 2. No coins were seeded, so the total equals that sector's reward
        // alone.
        Assert.Equal(wheel.coinsEarned[(int)(angle / 45)], Coins);
        Assert.True(GameObject.Find("Spin").GetComponent<Button>().interactable);

        Play.Click("Spin");
        Play.Wait(8);
        // The second spin uses the last one, and with none left the button stays disabled after
        // the wheel stops.
        Assert.Equal(0, PlayerPrefs.GetInt("SpinNo"));
        Assert.False(GameObject.Find("Spin").GetComponent<Button>().interactable);
    }

    [Fact]
    public void RewardedVideoIsOffUntilReadyAndAFinishedAdAddsThreeSpins()
    {
        Play.Start("Upgrade");
        Play.Wait(0.1f);
        // Until an ad reports ready, the button is off and labelled "NO VIDEO".
        Assert.False(GameObject.Find("ShowRewardedVideo").GetComponent<Button>().interactable);
        Assert.Equal("NO VIDEO", Play.Text("WatchVideoLabel"));

        Monetization.MakeReady("rewardedVideo", ShowResult.Skipped);
        Play.Wait(0.1f);
        Assert.Equal("WATCH VIDEO", Play.Text("WatchVideoLabel"));
        Play.Click("ShowRewardedVideo");
        // A skipped ad grants nothing; SpinNo is not even written.
        Assert.False(PlayerPrefs.HasKey("SpinNo"));

        Monetization.MakeReady("rewardedVideo", ShowResult.Finished);
        Play.Wait(0.1f);
        Play.Click("ShowRewardedVideo");
        // A finished ad adds three spins to the two a fresh start has, giving 5.
        Assert.Equal(5, PlayerPrefs.GetInt("SpinNo"));
        Play.Wait(0.1f);
        Assert.False(GameObject.Find("ShowRewardedVideo").GetComponent<Button>().interactable);
    }

    [Fact]
    public void CosmeticsAreBoughtAndSelectedAndTheShapeIsTheNextRunsCharacter()
    {
        Play.Start("Upgrade", ("TotalCoin", 4000));
        Play.Wait(0.1f);
        // The player colour starts white, so its green channel equals white's red, 1.
        Assert.Equal(Color.white.r, Scenes.playerMaterial.color.g);
        Play.Click("PlayerColorCost2");
        Play.Click("PlayerTextureCost2");
        Play.Click("PlatformColorCost2");
        Play.Click("PlatformTextureCost2");
        Play.Click("PlayerShapeCost2");
        Play.Wait(0.1f);
        // The five cosmetics cost 3000 of the 4000 coins in all.
        Assert.Equal(1000, Coins);
        // Buying player colour 2 also selects it, and that colour has no green.
        Assert.Equal(0f, Scenes.playerMaterial.color.g);
        Assert.Equal("PlayerTexture2", Scenes.playerMaterial.mainTexture.name);
        Assert.Equal(0f, Scenes.platformMaterial.color.r);
        Assert.Equal("PlatformTexture2", Scenes.platformMaterial.mainTexture.name);
        Assert.Equal(0.2f, Scenes.platformMaterial.GetFloat("_Metallic"), 3);
        // A bought item's price button is gone from the active scene.
        Assert.False(GameObject.Find("PlayerColorCost2"));
        // Shape 2 is stored as PlayerNO 1, and the Game scene then spawns the prefab named
        // Player2.
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerNO"));

        // Picking an owned colour costs nothing, restores green 1 and moves the selection border
        // from 2 to 1.
        Play.Click("PlayerColor1");
        Play.Wait(0.1f);
        Assert.Equal(1f, Scenes.playerMaterial.color.g);
        Assert.True(GameObject.Find("PlayerColorBorder1").activeSelf);
        Assert.False(GameObject.Find("PlayerColorBorder2"));

        Play.Click("Play");
        Play.WaitFor("Game");
        Assert.Equal("Player2(Clone)", Play.Find<PlayerManager>().playerGO.name);
        // MaterialsFilter gives the ground material the platform's texture when the shop opens.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Upgrade");
        Play.Wait(0.1f);
        Assert.Equal("PlatformTexture2", Scenes.groundMaterial.mainTexture.name);
    }

    [Fact]
    public void AchievementsAreCountedOnceAndEachIsCollectedOnce()
    {
        Play.Start("Upgrade", ("TotalCoin", 500));
        Play.Click("PlayerColorCost2");
        Play.Wait(1);
        // A first cosmetic purchase unlocks achievement 4; AchievementMoney4 is 1 while its reward
        // waits and becomes 2 once collected.
        Assert.Equal(1, PlayerPrefs.GetInt("AchievementIsLocked4"));
        Assert.Equal(1, PlayerPrefs.GetInt("AchievementMoney4"));
        Assert.Equal("Achievement 4", Play.Text("AchievementPopupName"));
        Assert.Equal(1, GameObject.Find("AchievementPopup").GetComponent<Animator>().TriggerCount("NewA"));
        // Two completed: achievement 4 plus the achievement 1 that the dock test sees announced on
        // entering the scene.
        Assert.Equal(2, PlayerPrefs.GetInt("CompletedA"));

        UnityEngine.SceneManagement.SceneManager.LoadScene("Upgrade");
        Play.Wait(0.1f);
        Assert.True(GameObject.Find("AchievementNotifier").activeSelf);
        Assert.Equal("2", Play.Text("CompletedAchievements"));
        Assert.Equal("30", Play.Text("TotalAchievements"));
        // Achievement 2 is not unlocked, so its collect button stays off.
        Assert.False(GameObject.Find("Collect2").GetComponent<Button>().interactable);
        Play.Click("Collect1");
        Play.Click("Collect4");
        Assert.Equal(200, Coins);
        Assert.Equal(2, PlayerPrefs.GetInt("AchievementMoney4"));
        Assert.True(GameObject.Find("Tick4").activeSelf);
        Assert.False(GameObject.Find("Collect4"));
        // Calling CollectMoney again directly pays nothing, because AchievementMoney4 already
        // marks the reward as collected.
        GameObject.Find("AchievementBox4").GetComponent<AchievementBox>().CollectMoney();
        Assert.Equal(200, Coins);
    }

    [Fact]
    public void TheDockAnnouncesEachUnlockedAchievementOnce()
    {
        Play.Start("Upgrade", ("TotalCoin", 500));
        // Four seconds lets the dock announce achievement 1, unlocked on entering the scene.
        Play.Wait(4);
        var dock = GameObject.Find("AchievementDock").GetComponent<Animator>();
        Assert.Equal(1, dock.TriggerCount("NewA"));
        Assert.Equal("Achievement 1", Play.Text("DockName"));
        Play.Click("PlayerColorCost2");
        Play.Wait(4);
        Assert.Equal(2, dock.TriggerCount("NewA"));
        Assert.Equal("Achievement 4", Play.Text("DockName"));
        Play.Wait(4);
        // A further wait with no new unlock leaves the count at 2, so no achievement is announced
        // twice.
        Assert.Equal(2, dock.TriggerCount("NewA"));
    }

    [Fact]
    public void StatsCountUpToTheRecordedRuns()
    {
        Play.Start("Upgrade");
        // Records two runs scoring 10 and 30, then reloads so the stats read them on start.
        PlayerPrefs.SetInt("NOTP", 2);
        PlayerPrefs.SetFloat("Score1", 10);
        PlayerPrefs.SetFloat("Score2", 30);
        PlayerPrefs.SetFloat("HighScore", 30);
        PlayerPrefs.SetFloat("AverageS", 20);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Upgrade");
        // The labels count up over time, so they are read only after five seconds.
        Play.Wait(5);
        Assert.Equal("30m", Play.Text("HighScore"));
        Assert.Equal("2", Play.Text("Attempts"));
        Assert.StartsWith("20.", Play.Text("AverageScore"));
        // Scores stay in run order, and unused slots read zero.
        Assert.Equal(new[] { 10f, 30f, 0f }, Play.Find<TopScores>().topScores[..3]);

        // Score numbers start at 1, so run 1001 lands at index 1000.
        PlayerPrefs.SetInt("NOTP", 1001);
        PlayerPrefs.SetFloat("Score1001", 50);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Upgrade");
        Play.Wait(0.1f);
        Assert.Equal(50f, Play.Find<TopScores>().topScores[1000]);
    }

    [Fact]
    public void CoinTotalsEaseToTheStoredValue()
    {
        Play.Start("Upgrade", ("TotalCoin", 1500), ("Coin", 30));
        // The label shows the stored total at once, without easing.
        Assert.Equal("1500", Play.Text("TotalCoins"));
        Play.Wait(0.1f);
        Play.Click("BuyShield");
        Play.Wait(0.1f);
        // Spending 1000 does not snap the label to 500; it eases there within three seconds.
        Assert.NotEqual("500", Play.Text("TotalCoins"));
        Play.Wait(3);
        Assert.Equal("500", Play.Text("TotalCoins"));
        Assert.Equal("30", Play.Text("CoinValue"));
    }

    [Fact]
    public void PlayFadesOutThenLoadsTheRun()
    {
        Play.Start("Upgrade");
        Play.Wait(0.1f);
        Play.Click("Play");
        // Play fires FadeOut exactly once.
        Assert.Equal(1, GameObject.Find("LevelChanger").GetComponent<Animator>().TriggerCount("FadeOut"));
        Play.Wait(0.5f);
        // Half a second in, the scene has not changed yet; 0.6 seconds later the loading screen is
        // up before Game loads.
        Assert.Equal("Upgrade", Play.Scene);
        Play.Wait(0.6f);
        Assert.True(GameObject.Find("LoadingScreen").activeSelf);
        Play.WaitFor("Game");
    }
}
