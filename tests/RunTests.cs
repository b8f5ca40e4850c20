// A run in the Game scene, played as a player plays it, and the tutorial.
// Where a test needs a hazard or a pickup at a known spot, it places a copy of the scene's own prefab.
using System.Linq;
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.UI;
using Xunit;

public class RunTests
{
    /// <summary>
    /// These properties look everything up again on each use. They follow the current PlayerManager
    /// after a scene reload instead of holding an object from an earlier scene.
    /// </summary>
    static PlayerManager Manager => Play.Find<PlayerManager>();
    static Player Runner => Manager.playerScript;
    static Rigidbody2D Body => Runner.rb;
    /// <summary>
    /// X reads the live player object. A death is expected to destroy playerGO, so tests read X
    /// only while a run is going.
    /// </summary>
    static float X => Manager.playerGO.transform.position.x;

    /// <summary>
    /// This places a copy of a prefab dx units ahead of the player at the absolute height y. For
    /// example, Ahead(Spike, 3, -3) with the player at x = 5 puts a spike at (8, -3).
    /// </summary>
    static GameObject Ahead(GameObject prefab, float dx, float y)
        => Object.Instantiate(prefab, new Vector3(X + dx, y, 0), Quaternion.identity);
    /// <summary>
    /// This takes the first power-up prefab whose tag matches. First throws if no prefab has that
    /// tag.
    /// </summary>
    static GameObject Pickup(string tag) => Play.Find<PowerGenerator>().PowerUps.First(p => p.tag == tag);
    static GameObject Spike => Play.Find<SpikeGenerator>().Enemies[0];
    static GameObject Coin => Play.Find<CoinGenerator>().coins[0];
    /// <summary>
    /// This takes one named child of an easy segment prefab, so a single part can be placed without
    /// the rest of its segment.
    /// </summary>
    static GameObject SegmentPart(int easy, string name)
        => Play.Find<LevelGeneratorAdvance>().easyBoxes[easy].transform.Cast<Transform>().First(t => t.name == name).gameObject;
    static GameObject Wall => SegmentPart(0, "Wall");
    static Animator CameraAnimator => Camera.main.GetComponent<Animator>();
    /// <summary>
    /// This counts colliders with the given tag inside a box centred at y = 0 and 20 units tall,
    /// spanning fromX to toX. For example, Count(tag, -2, 56) uses a box 58 wide centred at x = 27.
    /// </summary>
    static int Count(string tag, float fromX, float toX)
        => Physics2D.OverlapBoxAll(new Vector2((fromX + toX) / 2, 0), new Vector2(toX - fromX, 20), 0).Count(c => c.tag == tag);

    /// <summary>Runs frames for the seconds and gives the player's highest y.</summary>
    static float Highest(float seconds)
    {
        // The value starts at float.MinValue, so the first frame with a live player always
        // replaces it. If the player is gone for every frame, MinValue is what comes back.
        float y = float.MinValue;
        for (int i = 0; i < seconds * 60; i++)
        {
            Engine.Frame(1f / 60f);
            if (Manager.playerGO) y = System.Math.Max(y, Manager.playerGO.transform.position.y);
        }
        return y;
    }

    /// <summary>Runs frames until the player reaches x.</summary>
    static void RunTo(float x)
    {
        // The loop gives up after 1800 frames, which is 30 seconds. The assertion then fails if x
        // was not reached.
        for (int i = 0; i < 60 * 30 && X < x; i++) Engine.Frame(1f / 60f);
        Assert.True(X >= x);
    }

    static void Jump(float hold)
    {
        // Space stays down for all the frames run during the wait and is released only after them.
        Input.Press(KeyCode.Space);
        Play.Wait(hold);
        Input.Release(KeyCode.Space);
    }

    [Fact]
    public void ARunSpawnsTheChosenCharacterRunsJumpsGrowsAndTheCameraAndHudFollow()
    {
        // PlayerNO 1 is expected to spawn the second character prefab, hence the name
        // Player2(Clone).
        Play.Start("Game", ("PlayerNO", 1));
        Assert.Equal("Player2(Clone)", Manager.playerGO.name);
        Play.Wait(1);
        // After one second, the runner must be between 4 and 8 along, faster than 6 and larger
        // than scale 1. The camera must sit 4 units ahead, to one decimal place.
        Assert.InRange(X, 4, 8);
        Assert.True(Runner.speed > 6);
        Assert.True(Manager.playerGO.transform.localScale.x > 1);
        Assert.Equal(X + 4, Camera.main.transform.position.x, 1);
        // The HUD shows score times 0.1 rounded to whole metres. For example, a score of 57 gives
        // 5.7, which shows as "6 m".
        Assert.Equal((Manager.score * 0.1f).ToString("0") + " m", Play.Text("Score"));
        Assert.Equal("0", Play.Text("CoinCount"));

        float ground = Manager.playerGO.transform.position.y;
        Jump(0.3f);
        Assert.True(Manager.playerGO.transform.position.y > ground + 1);
        Play.Wait(1);
        // A second after the jump, y must be back at the ground height to one decimal place.
        Assert.Equal(ground, Manager.playerGO.transform.position.y, 1);
        // The on-screen buttons act like the space key: JumpDown starts the hold and JumpUp ends
        // it.
        Play.Click("JumpDown");
        Play.Wait(0.3f);
        Play.Click("JumpUp");
        Assert.True(Manager.playerGO.transform.position.y > ground + 1);
        Assert.Equal(0, Engine.errors);
    }

    [Fact]
    public void TheLevelIsLaidAheadAndClearedAtTheStart()
    {
        Play.Start("Game");
        Play.Wait(0.1f);
        // Each tag must appear somewhere in the first 5000 units laid out at the start.
        foreach (var tag in new[] { "Coin", "Spike", "Shield", "Boost", "SBoost", "AntiGravity", "Size", "Rocket", "Ramp", "BEnemy", "Saw", "Enemy" })
            Assert.True(Count(tag, 0, 5000) > 0, tag);
        // The opening stretch from -2 to 56 must hold no deadly hazard, so a run never starts into
        // one.
        Assert.Equal(0, new[] { "Spike", "Saw", "Enemy", "BEnemy" }.Sum(t => Count(t, -2, 56)));
        Assert.True(Count("Ground", 200, 300) >= 2);
        // One of the two easy segments, the wall one or the bomb one, must have been placed.
        Assert.NotNull(GameObject.Find("EasySegmentWall(Clone)") ?? GameObject.Find("EasySegmentBomb(Clone)"));
    }

    [Fact]
    public void ASpikeKillsAndDeathShakesTheCameraAndRipples()
    {
        Play.Start("Game");
        Play.Wait(0.2f);
        // Hazards and pickups meant to be met on the ground are placed at y = -3 throughout these
        // tests.
        Ahead(Spike, 3, -3);
        Play.Wait(1);
        Assert.False(Manager.isActive);
        Assert.False(Manager.playerGO);
        // Exactly one ExtraShake trigger is expected, so a single death must not shake the camera
        // twice.
        Assert.Equal(1, CameraAnimator.TriggerCount("ExtraShake"));
        Assert.True(Camera.main.GetComponent<FollowTarget>().zoom);
        // The ripple is read from a float on the shared material that Scenes holds.
        Assert.True(Scenes.rippleMaterial.GetFloat("_Amount") > 0);
        Assert.True(Play.Plays("Death"));
    }

    [Fact]
    public void SawsEnemiesBouncingEnemiesAndBombsKillToo()
    {
        foreach (var hazard in new[] { "Saw", "Enemy", "BouncingEnemy", "Bomb" })
        {
            Play.Start("Game");
            Play.Wait(0.2f);
            // The bomb is not in the enemy list, so it is taken from the second easy segment. The
            // other hazards are matched by prefab name.
            var prefab = hazard == "Bomb" ? SegmentPart(1, "Bomb") : Play.Find<BBSEGenerator>().enemies.First(e => e.name == hazard);
            Ahead(prefab, 3, -3);
            Play.Wait(1);
            Assert.False(Manager.isActive, hazard);
            // Only the bouncing enemy is expected to set achievement flag 20. Play.Start clears
            // saved data before each hazard, so one hazard's flag cannot carry into the next.
            Assert.Equal(hazard == "BouncingEnemy" ? 1 : 0, PlayerPrefs.GetInt("AchievementIsLocked20"));
        }
    }

    [Fact]
    public void AfterThreeAttemptsTheBestScoreIsMarkedOnTheRun()
    {
        // Four saved attempts and a best of 5 are set, then the scene is reloaded so it reads the
        // new HighScore. The marker is then expected at x = 60.
        Play.Start("Game", ("NOTP", 4));
        PlayerPrefs.SetFloat("HighScore", 5);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
        Play.Wait(0.1f);
        Assert.Equal(60f, GameObject.Find("HighScoreMarker").transform.position.x);

        // With only three attempts, no marker is placed.
        Play.Start("Game", ("NOTP", 3));
        Play.Wait(0.1f);
        Assert.False(GameObject.Find("HighScoreMarker"));
    }

    [Fact]
    public void ASlowWallContactKillsWhileABrushDoesNot()
    {
        Play.Start("Game");
        Play.Wait(0.2f);
        // The wall is squashed to half height, giving a low wall the player keeps touching. After
        // 0.8 s, the contact time must exceed 0.3 s.
        var low = Ahead(Wall, 2, -3.5f);
        low.transform.localScale = new Vector3(1, 0.5f, 1);
        Play.Wait(0.8f);
        Assert.True(Runner.collisionTime > 0.3f);
        // A shield taken against the wall: leaving the wall still ends the contact.
        Ahead(Pickup("Shield"), 0, -3);
        // The shield is placed at the player's own x and the jump leaves the wall. The contact
        // time must then drop back to zero, and the run must still be going past the wall.
        Jump(0.3f);
        Play.Wait(1.5f);
        Assert.True(Manager.isActive);
        Assert.True(X > low.transform.position.x);
        Assert.Equal(0, Runner.collisionTime);
        // The shield runs out, so the next wall is not broken.
        Play.Wait(3);

        // The shield has now run out, so a wall at y = -2.5 is met unprotected. The player
        // survives the first 0.8 s, dies within the next second, and sets achievement flag 2.
        Ahead(Wall, 2, -2.5f);
        Play.Wait(0.8f);
        Assert.True(Manager.isActive);
        Play.Wait(1);
        Assert.False(Manager.isActive);
        Assert.Equal(1, PlayerPrefs.GetInt("AchievementIsLocked2"));
    }

    [Fact]
    public void AHomingMissileLaunchesTurnsAndExplodesAndOneInThePathKills()
    {
        Play.Start("Game");
        Play.Wait(0.2f);
        var rocket = Play.Find<RocketGenerator>().enemies[0];
        // Six ahead and above the ground, the missile must become a dynamic body and turn within a
        // second, and be gone two seconds later.
        var missile = Ahead(rocket, 6, -1);
        Play.Wait(1);
        Assert.Equal(RigidbodyType2D.Dynamic, missile.GetComponent<Rigidbody2D>().bodyType);
        Assert.NotEqual(0, missile.GetComponent<Rigidbody2D>().angularVelocity);
        Play.Wait(2);
        Assert.False(missile);

        // A missile at the player's height must kill and set achievement flag 28.
        Ahead(rocket, 4, -2.5f);
        Play.Wait(1);
        Assert.False(Manager.isActive);
        Assert.Equal(1, PlayerPrefs.GetInt("AchievementIsLocked28"));
    }

    [Fact]
    public void MediumSegmentsAreLaidAfterTheEasyOnes()
    {
        Play.Start("Game");
        // The test moves what the generator watches, five easy segments past its first one, and
        // leaves one prefab in each pool, so a pick repeats the last.
        var view = new GameObject("View").transform;
        var generator = Play.Find<LevelGeneratorAdvance>();
        generator.camera = view;
        generator.easyBoxes = generator.easyBoxes[..1];
        generator.mediumBoxes = generator.mediumBoxes[..1];
        // x takes the values 61, 121, 181, 241, 301 and 361, six moves 60 apart. No medium segment
        // may exist before the last move, and one must exist after its wait.
        for (int x = 61; x <= 361; x += 60)
        {
            Assert.False(MediumSegment);
            view.position = new Vector3(x, 0, 0);
            Play.Wait(0.6f);
        }
        Assert.True(MediumSegment);
    }

    /// <summary>
    /// Either medium segment counts, since which one is picked is not fixed.
    /// </summary>
    static GameObject MediumSegment => GameObject.Find("MediumSegmentShooter(Clone)") ?? GameObject.Find("MediumSegmentSpawner(Clone)");

    [Fact]
    public void ShootersFireBulletsAndSpawnersDropBlocksWhileThePlayerIsInside()
    {
        Play.Start("Game");
        Play.Wait(0.2f);
        // A medium segment is placed 15 behind the player and one up. Bullets within 50 each way
        // must number 1 to 3 after one second and exactly 3 after 3.5 s, with blocks dropped too.
        Ahead(Play.Find<LevelGeneratorAdvance>().mediumBoxes[0], -15, 1);
        Play.Wait(1);
        Assert.InRange(Count("Bullet", -50, 50), 1, 3);
        Play.Wait(2.5f);
        Assert.Equal(3, Count("Bullet", -50, 50));
        Assert.True(Count("Block", -50, 50) > 0);

        // Left and entered again within a wait, a spawner keeps dropping a block a second.
        Play.Start("Game");
        Play.Wait(0.2f);
        // Only the BlockSpawner child is placed, stretched ten wide so the player stays inside it.
        var spawner = Ahead(Play.Find<LevelGeneratorAdvance>().mediumBoxes[0].transform.Cast<Transform>().First(t => t.name == "BlockSpawner").gameObject, -2, 1);
        spawner.transform.localScale = new Vector3(10, 1, 1);
        Play.Wait(0.5f);
        // The spawner is lifted 100 up for 0.05 s, so the player leaves it and enters again. Over
        // about 3.45 s in total, exactly three blocks must still drop.
        spawner.transform.position += new Vector3(0, 100, 0);
        Play.Wait(0.05f);
        spawner.transform.position -= new Vector3(0, 100, 0);
        Play.Wait(2.9f);
        Assert.Equal(3, Count("Block", -20, 20));
    }

    [Fact]
    public void EnemiesAndTriggersWakeWhenThePlayerComes()
    {
        Play.Start("Game");
        Play.Wait(0.2f);
        var generator = Play.Find<BBSEGenerator>();
        // enemies[0] is taken as the bouncing enemy and enemies[1] as the saw. The saw sits 40
        // ahead, well beyond the other placed parts.
        var bouncing = Ahead(generator.enemies[0], 7, 4);
        var saw = Ahead(generator.enemies[1], 40, 0);
        var falling = Ahead(SegmentPart(1, "FallingBlock"), 6, 3);
        var force = Ahead(SegmentPart(1, "ForceZone"), 2, -3);
        float sawY = saw.transform.position.y;
        // A peak above -2 within 0.6 s is expected to come from the force zone two ahead. By then
        // the bouncing enemy and the falling block must be dynamic, the block with a gravity scale
        // of 3.
        Assert.True(Highest(0.6f) > -2);
        Assert.Equal(RigidbodyType2D.Dynamic, bouncing.GetComponent<Rigidbody2D>().bodyType);
        Assert.Equal(RigidbodyType2D.Dynamic, falling.GetComponent<Rigidbody2D>().bodyType);
        Assert.Equal(3, falling.GetComponent<Rigidbody2D>().gravityScale);
        Play.Wait(1.5f);
        // After another 1.5 s, the bouncing enemy's gravity has flipped, the block shows its
        // particles, and the saw has moved and turned.
        Assert.True(bouncing.GetComponent<Rigidbody2D>().gravityScale < 0);
        Assert.True(falling.GetComponent<PlatformParticles>().particle.gameObject.activeSelf);
        Assert.NotEqual(sawY, saw.transform.position.y);
        Assert.NotEqual(0, saw.transform.localEulerAngles.z);
        // The saw started at about 1.7 s and its sound plays once, for one second.
        Play.Wait(1);
        Assert.False(Play.Plays("Saw"));
    }

    [Fact]
    public void AShieldRunsOutAndABoostBreaksAWallAndSpikes()
    {
        Play.Start("Game");
        Play.Wait(0.2f);
        Ahead(Pickup("Shield"), 1, -3);
        Play.Wait(0.5f);
        // The shield switches the collision state to Protector and shows its slider. A Boost
        // placed while the shield holds must still exist four seconds later, by which time the
        // shield has ended with its sound.
        Assert.Equal(Player.CollisionState.Protector, Runner.currentCState);
        Assert.True(Runner.shield.activeSelf);
        Assert.True(GameObject.Find("ShieldSlider"));
        var untaken = Ahead(Pickup("Boost"), 1, -3);
        Play.Wait(4);
        Assert.True(untaken);
        Assert.Equal(Player.CollisionState.Normal, Runner.currentCState);
        Assert.False(Runner.shield.activeSelf);
        Assert.True(Play.Plays("ShieldFinish"));

        // The Boost state zooms the camera. A wall and a spike in its path are destroyed instead
        // of killing, which sets achievement flag 8. Movement is back to Normal within a further
        // 3.5 s.
        Ahead(Pickup("Boost"), 1, -3);
        Play.Wait(0.3f);
        Assert.Equal(Player.MovementStates.Boost, Runner.currentMState);
        Assert.True(FollowTarget.zoomed);
        var wall = Ahead(Wall, 3, -2.5f);
        var spike = Ahead(Spike, 6, -3);
        Play.Wait(1);
        Assert.False(wall);
        Assert.False(spike);
        Assert.True(Manager.isActive);
        Assert.Equal(1, PlayerPrefs.GetInt("AchievementIsLocked8"));
        Play.Wait(3.5f);
        Assert.Equal(Player.MovementStates.Normal, Runner.currentMState);
    }

    [Fact]
    public void SizeAntiGravityAndSuperBoostPickups()
    {
        Play.Start("Game");
        Play.Wait(2);
        // The size is read after two seconds, when it is above 1.01. The resize pickup sets the
        // scale back to 1 and the growth state to Gradual.
        float size = Manager.playerGO.transform.localScale.x;
        Ahead(Play.Find<ResizeGenerator>().PowerUps, 1, -3);
        Play.Wait(0.5f);
        Assert.True(size > 1.01f);
        Assert.Equal(1f, Manager.playerGO.transform.localScale.x, 2);
        Assert.Equal(Player.GrowthStates.Gradual, Runner.currentGState);

        Ahead(Pickup("AntiGravity"), 1, -3);
        Play.Wait(0.5f);
        Assert.True(Runner.upSideDown);
        Assert.True(Body.gravityScale < 0);
        Assert.True(GameObject.Find("AntiGravitySlider"));
        Play.Wait(1.5f);
        // A second AntiGravity is placed at the player's current height while the first is active.
        // Gravity stays negative, and both are over within three more seconds.
        Ahead(Pickup("AntiGravity"), 1, Manager.playerGO.transform.position.y);
        Play.Wait(0.5f);
        Assert.True(Body.gravityScale < 0);
        Play.Wait(3);
        Assert.False(Runner.upSideDown);
        Assert.True(Body.gravityScale > 0);

        Ahead(Pickup("SBoost"), 1, Manager.playerGO.transform.position.y);
        Play.Wait(0.15f);
        Assert.Equal(Player.MovementStates.SBooster, Runner.currentMState);
        // After 0.15 s of SBooster, the body must move more than 10 faster than the run speed.
        Assert.True(Body.velocity.x > Runner.speed + 10);
        Assert.True(Manager.isActive);
    }

    [Fact]
    public void CoinsRaiseTheRunsCoinsAndDoubleCoinsDoubleThem()
    {
        // One saved double-coin start makes the TakeDoubleCoins button usable later in the run.
        Play.Start("Game", ("StartDoubleCoinAmount", 1));
        Play.Wait(0.2f);
        Ahead(Coin, 1, -3);
        Play.Wait(0.5f);
        // One coin gives 1 at once, with its pop-up parented to MainCanvas. Once the pop-up is
        // gone after three seconds, the count and the HUD read 2.
        Assert.Equal(1, PlayerPrefs.GetInt("Coin"));
        Assert.True(Play.Plays("Coin"));
        var popUp = GameObject.Find("CoinPopUp(Clone)");
        Assert.Equal("MainCanvas", popUp.transform.parent.name);
        Play.Wait(3);
        Assert.False(popUp);
        Assert.Equal(2, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("2", Play.Text("CoinCount"));

        // With double coins taken, one more coin raises the count from 2 to 4.
        Play.Click("TakeDoubleCoins");
        Assert.True(GameObject.Find("DoubleCoinMark"));
        Ahead(Coin, 1, -3);
        Play.Wait(0.5f);
        Assert.Equal(4, PlayerPrefs.GetInt("Coin"));
    }

    [Fact]
    public void ABoxBreaksIntoACoinPopUp()
    {
        Play.Start("Game");
        Play.Wait(0.2f);
        // The Dabba part from the first easy segment breaks on contact and sets DC to 1. The value
        // on its pop-up, 1 to 10, is what ends up in Coin.
        var box = Ahead(SegmentPart(0, "Dabba"), 2, -3);
        Play.Wait(0.5f);
        Assert.False(box);
        Assert.Equal(1, PlayerPrefs.GetInt("DC"));
        Assert.True(Play.Plays("Box"));
        int shown = GameObject.Find("CoinPopUp(Clone)").GetComponent<PopUpText>().textValue;
        Assert.InRange(shown, 1, 10);
        Play.Wait(3);
        Assert.Equal(shown, PlayerPrefs.GetInt("Coin"));
    }

    [Fact]
    public void StartPowerUpsBoughtInTheShopAreTakenInTheFirstFiveSeconds()
    {
        // 2000 saved coins pay for a super booster and a shield in the Upgrade scene before the
        // run starts.
        Play.Start("Upgrade", ("TotalCoin", 2000));
        Play.Wait(0.1f);
        Play.Click("BuySuperBooster");
        Play.Click("BuyShield");
        Play.Click("Play");
        Play.WaitFor("Game");
        Play.Wait(0.1f);
        Assert.Equal("1", Play.Text("BoosterCount"));
        // Double coins were not bought, so that start button is off.
        Assert.False(GameObject.Find("TakeDoubleCoins").GetComponent<Button>().interactable);
        Play.Click("TakeBooster");
        Assert.Equal(0, PlayerPrefs.GetInt("StartBoosterAmount"));
        Assert.Equal(Player.MovementStates.SBooster, Runner.currentMState);
        // A start super boost is expected to give its slider a maximum of 6.
        Assert.Equal(6f, Manager.muM.sBoostSlider.maxValue);
        // Taking one start power-up disables the other, so the shield stays saved for the next
        // run.
        Assert.False(GameObject.Find("TakeShield").GetComponent<Button>().interactable);

        Play.Click("Restart");
        Play.WaitFor("Game");
        // After 5.5 s, the start window has closed. The shield button is off, one shield is still
        // saved, and the panel's Move trigger fired once.
        Play.Wait(5.5f);
        Assert.False(GameObject.Find("TakeShield").GetComponent<Button>().interactable);
        Assert.Equal(1, PlayerPrefs.GetInt("StartShieldAmount"));
        Assert.Equal(1, GameObject.Find("StartPowerUps").GetComponent<Animator>().TriggerCount("Move"));
    }

    [Fact]
    public void WithEnoughCoinsAReviveRespawnsThePlayerAfterTheCountdown()
    {
        Play.Start("Game", ("TotalCoin", 100));
        Play.Wait(0.2f);
        Ahead(Spike, 3, -3);
        Play.Wait(1);
        // Score minus 10 is used as the x where the player died, to compare with where the revive
        // places the player.
        float deathX = Manager.score - 10;
        Play.Wait(1.5f);
        Assert.True(GameObject.Find("RevivePanel"));
        // With 100 saved coins, the revive panel offers a cost of 20.
        Assert.Equal("20", Play.Text("ReviveCost"));
        Play.Click("Revive");
        Play.Wait(0.1f);
        Assert.True(Manager.isActive);
        Assert.True(GameObject.Find("CountDownPanel"));
        Assert.True(PauseUI.gameIsPaused);
        // During the countdown, the game is paused and the body is static within half a unit of
        // the death point.
        Assert.Equal(RigidbodyType2D.Static, Body.bodyType);
        Assert.InRange(X, deathX - 0.5f, deathX + 0.5f);
        // muM.player must refer to the current Player, so the UI acts on the revived runner.
        Assert.Equal(Runner, Manager.muM.player);
        // The countdown ends within 3.2 s. Half a second later, the body is dynamic and has moved
        // more than a unit past the death point.
        Play.Wait(3.2f);
        Assert.False(PauseUI.gameIsPaused);
        Assert.False(GameObject.Find("CountDownPanel"));
        Play.Wait(0.5f);
        Assert.Equal(RigidbodyType2D.Dynamic, Body.bodyType);
        Assert.True(X > deathX + 1);
        Assert.Equal(0, Engine.errors);
    }

    [Fact]
    public void WithoutCoinsTheDeadPanelOpensAndTheRunIsRecorded()
    {
        Play.Start("Game");
        Play.Wait(0.2f);
        Ahead(Coin, 1, -3);
        Ahead(Spike, 4, -3);
        Play.Wait(1);
        // The metres are read just after death and before the dead panel opens, for comparison
        // with the saved scores.
        float metres = Manager.score * 0.1f;
        Play.Wait(2);
        Assert.True(DeadUI.startDeadUI);
        Assert.False(GameObject.Find("RevivePanel"));
        // The panel counts as shown once it has moved within 1000 units of its parent's centre.
        Assert.True(GameObject.Find("DeadPanel").transform.localPosition.magnitude < 1000);
        Assert.Equal(1, PlayerPrefs.GetInt("NOTP"));
        // A first run saves Score1, HighScore and AverageS all equal to its metres. Its single
        // coin becomes TotalCoin.
        Assert.Equal(metres, PlayerPrefs.GetFloat("Score1"), 3);
        Assert.Equal(metres, PlayerPrefs.GetFloat("HighScore"), 3);
        Assert.Equal(metres, PlayerPrefs.GetFloat("AverageS"), 3);
        Assert.Equal(1, PlayerPrefs.GetInt("TotalCoin"));

        Play.Click("DeadRestart");
        Play.WaitFor("Game");
        Play.Wait(0.2f);
        Assert.False(DeadUI.startDeadUI);
        Ahead(Spike, 2, -3);
        Play.Wait(3);
        Assert.Equal(2, PlayerPrefs.GetInt("NOTP"));
        float second = PlayerPrefs.GetFloat("Score2");
        // AverageS is the mean of the two runs and HighScore their maximum. For example, runs of
        // 12 and 8 give an average of 10 and a best of 12.
        Assert.Equal((metres + second) / 2, PlayerPrefs.GetFloat("AverageS"), 3);
        Assert.Equal(System.Math.Max(metres, second), PlayerPrefs.GetFloat("HighScore"), 3);

        Play.Click("DeadMenu");
        Play.WaitFor("Upgrade");
        Play.Wait(3);
        // The shown value counts up and may overshoot by one frame's step.
        Assert.InRange(float.Parse(Play.Text("HighScore").TrimEnd('m')), PlayerPrefs.GetFloat("HighScore") - 0.5f, PlayerPrefs.GetFloat("HighScore") + 1.7f);
    }

    [Fact]
    public void AnUnansweredOrClosedReviveOfferEndsTheRun()
    {
        Play.Start("Game", ("TotalCoin", 100));
        Play.Wait(0.2f);
        Ahead(Spike, 3, -3);
        // 2.5 s after the spike, the revive offer is open. Closing it ends the run, counting one
        // attempt and playing the DeadUI sound.
        Play.Wait(2.5f);
        Play.Click("CloseRevive");
        Play.Wait(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("NOTP"));
        Assert.True(Play.Plays("DeadUI"));

        Play.Start("Game", ("TotalCoin", 100));
        Play.Wait(0.2f);
        Ahead(Spike, 3, -3);
        Play.Wait(2.5f);
        Assert.True(GameObject.Find("RevivePanel"));
        // Left unanswered, the offer closes by itself within 3.5 s, and the attempt count is still
        // one.
        Play.Wait(3.5f);
        Assert.False(GameObject.Find("RevivePanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("NOTP"));
    }

    [Fact]
    public void PauseStopsTheRunAndResumeGoesOn()
    {
        Play.Start("Game");
        Play.Wait(0.5f);
        Play.Click("Pause");
        Play.Wait(0.5f);
        float x = X;
        Assert.True(PauseUI.gameIsPaused);
        // While paused, the time scale is 0 and the body is static, so X must not change over a
        // second.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(RigidbodyType2D.Static, Body.bodyType);
        Assert.True(GameObject.Find("PausePanel").transform.localPosition.magnitude < 1000);
        Play.Wait(1);
        Assert.Equal(x, X);
        Play.Click("Resume");
        Play.Wait(0.5f);
        Assert.False(PauseUI.gameIsPaused);
        Assert.True(X > x + 1);

        Play.Click("Pause");
        Play.Click("Restart");
        Play.WaitFor("Game");
        // Restarting from the pause menu must bring the time scale back to 1 in the new run.
        Assert.Equal(1, Time.timeScale);
        Play.Wait(0.5f);
        Assert.InRange(X, 1, 5);
        Play.Click("Pause");
        Play.Click("Menu");
        Play.WaitFor("Upgrade");
        // Going to the menu from pause must clear the pause flag.
        Assert.False(PauseUI.gameIsPaused);
    }

    [Fact]
    public void TheFifthDeathOrPauseShowsAnInterstitialWhenOneIsReady()
    {
        Play.Start("Game");
        Play.Wait(0.1f);
        // A ready video finishes when shown. Four pause and resume rounds show nothing, and the
        // death that follows, the fifth event, shows it once.
        Monetization.MakeReady("video", ShowResult.Finished);
        for (int i = 0; i < 4; i++)
        {
            Play.Click("Pause");
            Play.Click("Resume");
        }
        Assert.Empty(Monetization.shown);
        Ahead(Spike, 2, -3);
        Play.Wait(1);
        Assert.Equal(new[] { "video" }, Monetization.shown);
    }

    [Fact]
    public void TheTutorialPausesStepsSlowsAndFinishes()
    {
        Play.Start("Tutorial");
        Play.Wait(0.5f);
        Assert.True(GameObject.Find("TutorialStep0"));
        Assert.True(PauseUI.gameIsPaused);
        // The tutorial saves its flag as soon as it opens and starts paused on step 0.
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
        Play.Click("CloseTutorial0");
        Assert.False(GameObject.Find("TutorialStep0"));
        // 3.5 s after a step is closed, the next one appears and pauses the game again, so X stays
        // put.
        Play.Wait(3.5f);
        Assert.True(GameObject.Find("TutorialStep1"));
        Assert.True(PauseUI.gameIsPaused);
        float x = X;
        Play.Wait(1);
        Assert.Equal(x, X);
        Play.Click("CloseTutorial1");
        Play.Wait(3.5f);
        Play.Click("CloseTutorial2");
        Object.Instantiate(GameObject.Find("TutorialCheckPoint"), new Vector3(150, 0, 0), Quaternion.identity);
        // Between 58 and 67 the tutorial runs at half speed. Past 67 the time scale is back to 1,
        // and the finished panel appears by 92.
        RunTo(58);
        Assert.Equal(0.5f, Time.timeScale);
        RunTo(67);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GameObject.Find("TutorialFinishedPanel"));
        RunTo(92);
        Assert.True(GameObject.Find("TutorialFinishedPanel"));
        Play.Click("Continue");
        Play.WaitFor("Upgrade");
    }
}
