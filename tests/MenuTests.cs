// The menu scene, its settings, links, daily reward and music.
using System.IO;
using NiobiumStudios;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

/// <summary>
/// Each test begins with Play.Start, which clears saved data and the game's statics and loads the
/// scene. Tests therefore do not depend on one another's order, and the assembly runs them one at a
/// time.
/// </summary>
public class MenuTests
{
    [Fact]
    public void MenuRunsAndPlayGoesToTheTutorialFirstThenToUpgrade()
    {
        Play.Start();
        Play.Wait(1);
        var runner = GameObject.Find("FakePlayer");
        Assert.True(runner.transform.position.x > 1);
        Assert.True(GameObject.Find("FakeShape1").activeSelf);
        // After one second of the menu, exactly one of the two random prompts must exist.
        // Assert.Single fails if both are found or if neither is.
        Assert.Single(new[] { "RandomInstagram", "RandomRate" }, n => GameObject.Find(n) != null);
        Assert.Equal(3, GameObject.Find("IconPreview").transform.childCount);

        Play.Click("Play");
        Play.Wait(0.1f);
        Assert.True(GameObject.Find("LoadingScreen").activeSelf);
        Assert.EndsWith("%", Play.Text("Progress"));
        // WaitFor runs at most 600 frames of 1/60 s, so the load must finish within ten seconds of
        // game time. A first play on a fresh start is expected to land in Tutorial and save its
        // flag as 1.
        Play.WaitFor("Tutorial");
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));

        // Menu is loaded directly, not through Play.Start, so the saved Tutorial flag stays. The
        // second Play is then expected to go to Upgrade.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        Play.Click("Play");
        Play.WaitFor("Upgrade");
        Assert.Equal(0, Engine.errors);
    }

    [Fact]
    public void MenuRunnerJumpsOnTheBoostPadAndGoesBackAtTheEnd()
    {
        Play.Start();
        var runner = GameObject.Find("FakePlayer");
        float highest = -10;
        // 60 * 12 frames of 1/60 s make twelve seconds. The highest y starts at -10, so any rise
        // above -1 counts as the jump at the boost pad.
        for (int i = 0; i < 60 * 12; i++)
        {
            Engine.Frame(1f / 60f);
            highest = System.Math.Max(highest, runner.transform.position.y);
        }
        Assert.True(highest > -1, "no jump at the Boost pad");
        // After twelve seconds, an x below 40 shows the menu runner was sent back rather than
        // running on.
        Assert.True(runner.transform.position.x < 40);
    }

    [Fact]
    public void QualityPostProcessingMuteAndQuitButtons()
    {
        Play.Start();
        Play.Click("High");
        Play.Wait(0.1f);
        // High and Medium are expected to give quality levels 4 and 2. The chosen button grows to
        // a scale of 1.2, while the others stay at one.
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        Assert.Equal(Vector3.one * 1.2f, GameObject.Find("High").transform.localScale);
        Assert.Equal(Vector3.one, GameObject.Find("Low").transform.localScale);
        Play.Click("Medium");
        Play.Wait(0.1f);
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal(Vector3.one * 1.2f, GameObject.Find("Medium").transform.localScale);

        // The behaviour is found once, so both clicks are checked on the same instance.
        var ppb = Play.Find<PostProcessingBehaviour>();
        Play.Click("PostProcessingOff");
        Play.Wait(0.1f);
        Assert.False(ppb.enabled);
        Assert.Equal("OFF", Play.Text("PostProcessingStatus"));
        Play.Click("PostProcessingOn");
        Play.Wait(0.1f);
        Assert.True(ppb.enabled);
        Assert.Equal("ON", Play.Text("PostProcessingStatus"));

        Play.Click("Mute");
        Play.Wait(0.1f);
        Assert.True(AudioManager.instance.mute);
        Assert.All(AudioManager.instance.sounds, s => Assert.True(s.source.mute));
        Assert.True(GameObject.Find("Mute").GetComponent<Animator>().GetBool("Mute"));
        Assert.True(Play.Plays("Click"));

        // No wait is needed, because Click invokes onClick at once and the quit request is already
        // set.
        Play.Click("Quit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void PostProcessingOffCarriesIntoTheRun()
    {
        Play.Start();
        Play.Click("PostProcessingOff");
        // Game is loaded without Play.Start, so the saved off setting is kept and must still
        // disable post-processing there.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
        Play.Wait(0.1f);
        Assert.False(Play.Find<PostProcessingBehaviour>().enabled);

        // and into the menu after a restart.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        Play.Wait(0.1f);
        Assert.False(Play.Find<PostProcessingBehaviour>().enabled);
        Assert.Equal("OFF", Play.Text("PostProcessingStatus"));
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        Play.Start();
        Play.Wait(0.1f);
        var output = new StringWriter();
        // The test expects each link to print an OpenURL line, so console output is captured.
        // Standard output is restored in finally even if a click assertion throws, so later tests
        // still print.
        System.Console.SetOut(output);
        try
        {
            Play.Click("InstagramLink");
            // Whichever random prompt exists is clicked, since only one of the two is ever
            // present.
            Play.Click(GameObject.Find("RandomInstagram") != null ? "RandomInstagram" : "RandomRate");
        }
        finally { System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true }); }
        var lines = output.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(2, lines.Length);
        Assert.All(lines, l => Assert.StartsWith("OpenURL https://", l));
    }

    [Fact]
    public void DailyClaimCreditsTheDaysRewardOnceADate()
    {
        // The test starts with 250 saved coins, so each credited reward shows as the difference
        // from 250.
        Play.Start("Menu", ("TotalCoin", 250));
        Play.Wait(0.1f);
        Play.Click("ClaimReward");
        // A second claim on the same date must add nothing, so the total is 250 plus day one's
        // reward only.
        Play.Click("ClaimReward");
        Assert.Equal(250 + DailyRewards.instance.GetReward(1).reward, PlayerPrefs.GetInt("TotalCoin"));

        // A later date claims the next day's reward.
        PlayerPrefs.SetString("DailyRewardsLastClaim", System.DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
        // The last claim is backdated to yesterday, so this click counts as a new date and adds
        // day two's reward on top.
        Play.Click("ClaimReward");
        Assert.Equal(250 + DailyRewards.instance.GetReward(1).reward + DailyRewards.instance.GetReward(2).reward, PlayerPrefs.GetInt("TotalCoin"));
    }

    [Fact]
    public void ThemeInTheMenuLoadingWhileLoadingLevelThemeInARun()
    {
        Play.Start();
        Play.Wait(0.1f);
        Assert.True(Play.Plays("Theme"));
        Play.Click("Play");
        // After only 0.05 s, the loading track must already have replaced the menu theme.
        Play.Wait(0.05f);
        Assert.True(Play.Plays("Loading"));
        Assert.False(Play.Plays("Theme"));
        Play.WaitFor("Tutorial");
        Play.Wait(0.1f);
        Assert.True(Play.Plays("LevelTheme"));
        Assert.False(Play.Plays("Theme"));
        Assert.False(Play.Plays("Loading"));
        Assert.Equal(0, Engine.errors);
    }
}
