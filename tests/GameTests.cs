/*
 * Drives the game's scenes through Engine, Scenes and GUI, and checks menus, mission buttons,
 * enemy behaviour and player health by their visible effects: which named objects Find returns,
 * what was written to the console, PlayerPrefs values and static flags. Every test starts with
 * Open, which resets the static flags and both mission-over keys, points the console at a fresh
 * log and loads a level. Input goes through Escape and Click, each followed by one Engine.Frame so
 * the scripts react before the test looks. The static flags and the console are process-wide, so
 * the assembly attribute turns off parallel test runs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, through the scenes that the example builds, driven by keys, clicks and frames.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Console output since the last redirect; tests search it for the ad, link and share messages.
    /// </summary>
    private StringWriter log;

    /// <summary>Puts the game's static flags back as a fresh start has them, and opens the level.</summary>
    private void Open(int level)
    {
        // Static fields keep their values from one test to the next, so without this reset a test
        // would inherit pause, freeze or quit state.
        PlayerFire.level_menu = PlayerFire.adm = false;
        ButtonPressed.PaussedPress = EscapePause.ispause = SniperEnemyAI.enemiesStop = Engine.quit = false;
        Menupause.isMenupause = PlayButton2.sound = true;
        // Zero means the mission is neither failed nor completed; tests set these to 1 to mimic a
        // finished mission.
        PlayerPrefs.SetInt("MisiionFailed", 0);
        PlayerPrefs.SetInt("MisiionCompleted", 0);
        // The redirect comes before the level loads, so messages written during loading, such as
        // level 0's ad requests, land in the log.
        Console.SetOut(log = new StringWriter());
        Scenes.Open(level);
    }

    private static bool Shown(string name) => GameObject.Find(name) != null;

    private static void Escape()
    {
        Engine.Press(KeyCode.Escape);
        Engine.Frame();
    }

    private static void Click(string name)
    {
        // A click that Engine.Click reports as not done fails the test here rather than letting
        // later asserts fail for an unclear reason.
        Assert.True(Engine.Click(name));
        Engine.Frame();
    }

    [Fact]
    public void MainMenuAsksForAdsAndShowsPlayOrTheLevelMenu()
    {
        Open(0);
        // A first visit to the menu requests both ads and draws exactly one texture, the logo, at
        // a fixed rectangle.
        Assert.Contains("ad: interstitial", log.ToString());
        Assert.Contains("ad: banner", log.ToString());
        Assert.True(Shown("Play") && Shown("More"));
        Assert.False(Shown("LevelMenu"));
        (Rect position, Texture image) = Assert.Single(GUI.drawn);
        Assert.Equal(("logo", "(512, 180, 640, 144)"), (image.name, position.ToString()));

        // With both flags set, reloading the menu skips the interstitial, opens the level menu and
        // draws no logo.
        PlayerFire.adm = PlayerFire.level_menu = true;
        // A fresh log keeps the first load's interstitial message from matching the DoesNotContain
        // check.
        Console.SetOut(log = new StringWriter());
        Scenes.Open(0);
        Assert.DoesNotContain("interstitial", log.ToString());
        Assert.Contains("ad: banner", log.ToString());
        Assert.True(Shown("LevelMenu"));
        Assert.Empty(GUI.drawn);
    }

    [Fact]
    public void EscapeOnTheMenuOpensTheQuitDialogOrClosesTheLevelMenu()
    {
        Open(0);
        Escape();
        Assert.True(Shown("QuitDialog"));
        Assert.False(Shown("Play"));
        // The quit dialog mutes the listener and No brings the volume back to 1.
        Assert.Equal(0, AudioListener.volume);
        Click("No");
        Assert.False(Shown("QuitDialog"));
        Assert.True(Shown("Play"));
        Assert.Equal(1, AudioListener.volume);
        Escape();
        Click("Yes");
        Assert.True(Engine.quit);

        // Reopening clears the quit flag that Yes just set.
        Open(0);
        Click("Play");
        Assert.True(Shown("LevelMenu"));
        Escape();
        // The extra frame checks that one Escape on the level menu only closes it and does not go
        // on to open the quit dialog.
        Engine.Frame();
        Assert.False(Shown("LevelMenu"));
        Assert.False(Shown("QuitDialog"));
    }

    [Fact]
    public void MenuButtonsSwitchSoundOpenTheAddressAndShare()
    {
        Open(0);
        Click("SoundOn");
        Assert.False(PlayButton2.sound);
        Assert.True(Shown("SoundOff") && !Shown("SoundOn"));
        // Turning sound off mutes the listener as well as swapping the buttons.
        Assert.Equal(0, AudioListener.volume);
        Click("SoundOff");
        Assert.True(PlayButton2.sound);
        Assert.True(Shown("SoundOn") && !Shown("SoundOff"));
        Click("More");
        // Only the message prefixes are checked, not the address or share text.
        Assert.Contains("open https://", log.ToString());
        Click("Share");
        Assert.Contains("share: ", log.ToString());
    }

    [Fact]
    public void MissionButtonsPauseResumeAndLoadLevels()
    {
        Open(1);
        Click("Pause");
        Assert.True(ButtonPressed.PaussedPress);
        Click("resume");
        Assert.False(ButtonPressed.PaussedPress);

        // Each row is a button, the level it must load and what it clears: "pause" clears
        // PaussedPress, a key name sets that key to 0, and "" clears nothing. For example, Next
        // loads level 2, sets OneCleared to 1 and MisiionCompleted to 0, and leaves MisiionFailed
        // at 1 and PaussedPress true.
        foreach ((string button, int level, string cleared) in new[] {
            ("replay", 1, "pause"), ("Retry", 1, "MisiionFailed"), ("ReplayComplete", 1, "MisiionCompleted"),
            ("MoreMenu", 1, "MisiionCompleted"), ("Next", 2, "MisiionCompleted"), ("Skip", 2, ""),
            ("mainMenu", 0, "pause"), ("Menu", 0, "MisiionCompleted"), ("MenuFailed", 0, "MisiionFailed"),
            ("MoreReply", 0, "MisiionCompleted") })
        {
            Open(1);
            GameObject player = GameObject.Find("Player");
            // Every state starts at its uncleared value, so each button's effect shows as a
            // change.
            PlayerPrefs.SetInt("OneCleared", 0);
            PlayerPrefs.SetInt("MisiionFailed", 1);
            PlayerPrefs.SetInt("MisiionCompleted", 1);
            ButtonPressed.PaussedPress = true;
            Click(button);
            Assert.Equal(level, Application.loadedLevel);
            // A different Player object proves that the level was loaded again, even when the
            // level number stays 1.
            Assert.NotSame(player, GameObject.Find("Player"));
            // The level menu is open exactly when the button returns to level 0.
            Assert.Equal(level == 0, Shown("LevelMenu"));
            Assert.Equal(button == "Next" ? 1 : 0, PlayerPrefs.GetInt("OneCleared"));
            Assert.Equal(cleared != "pause", ButtonPressed.PaussedPress);
            foreach (string key in new[] { "MisiionFailed", "MisiionCompleted" })
                Assert.Equal(cleared == key ? 0 : 1, PlayerPrefs.GetInt(key));
        }

        Open(1);
        Click("NextSecond");
        // NextSecond records the clear at once but changes level later: it is still level 1 after
        // Run(9.5f) and level 2 after a further Run(1).
        Assert.Equal(1, PlayerPrefs.GetInt("TwoCleared"));
        Engine.Run(9.5f);
        Assert.Equal(1, Application.loadedLevel);
        Engine.Run(1);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void EscapeInAMissionPausesUnlessItIsOver()
    {
        Open(1);
        Escape();
        Assert.True(ButtonPressed.PaussedPress);
        // The first Escape pauses and shows EscapeButton; the second unpauses and swaps it for
        // EscapeDialog.
        Assert.True(Shown("EscapeButton") && !Shown("EscapeDialog"));
        Escape();
        Assert.False(ButtonPressed.PaussedPress);
        Assert.True(Shown("EscapeDialog") && !Shown("EscapeButton"));
        // Once the mission is failed or completed, Escape no longer pauses.
        foreach (string over in new[] { "MisiionFailed", "MisiionCompleted" })
        {
            Open(1);
            PlayerPrefs.SetInt(over, 1);
            Escape();
            Assert.False(ButtonPressed.PaussedPress);
        }
    }

    [Fact]
    public void PatrollingEnemyWaitsAtItsPointsFiresInBurstsAndFreezes()
    {
        // Each pair is a level and the factor by which the enemy drains health per frame on it,
        // health times deltaTime, so level 2 hits harder.
        foreach ((int level, float drain) in new[] { (1, 0.5f), (2, 0.8f) })
        {
            Open(level);
            // With Enemy1 inactive, only Enemy's damage and state are measured.
            GameObject.Find("Enemy1").SetActive(false);
            StaticEnemyAI enemy = GameObject.Find("Enemy").GetComponent<StaticEnemyAI>();
            // Equal minimum and maximum make the wait at each patrol point exactly 1.
            enemy.delayAtPatrolPointMin = enemy.delayAtPatrolPointMax = 1;
            Engine.Run(1);
            Assert.True(Vector3.Distance(enemy.patrolPoints[0].position, enemy.transform.position) < 0.5f);
            Assert.True(enemy.model.animation.IsPlaying("Attack"));
            float health = PlayerProperties.playerHealth;
            Engine.Frame();
            // The comparison holds to three decimal places.
            Assert.Equal(health - drain * Time.deltaTime, PlayerProperties.playerHealth, 3);
            Assert.True(enemy.countBullets > 0);
            // After another second the wait is over, so the enemy walks away from point 0.
            Engine.Run(1);
            Assert.True(enemy.model.animation.IsPlaying("Walk"));
            Assert.True(Vector3.Distance(enemy.patrolPoints[0].position, enemy.transform.position) > 0.5f);
        }

        Open(1);
        GameObject.Find("Enemy1").SetActive(false);
        StaticEnemyAI shooter = GameObject.Find("Enemy").GetComponent<StaticEnemyAI>();
        // A wait of 100 keeps the enemy at its point firing, so the loop can watch countBullets.
        // It counts frames in which the counter changed, stopping after 15 changes or 100 frames.
        shooter.delayAtPatrolPointMin = shooter.delayAtPatrolPointMax = 100;
        for (int shots = 0, frame = 0; shots < 15 && frame < 100; frame++)
        {
            int before = shooter.countBullets;
            Engine.Frame();
            shots += shooter.countBullets == before ? 0 : 1;
        }
        // The counter is back at 0 after the burst and is still 0 after Run(1.5f), so firing does
        // not resume at once.
        Assert.Equal(0, shooter.countBullets);
        Engine.Run(1.5f);
        Assert.Equal(0, shooter.countBullets);

        // The enemy freezes when the game is paused through the Pause button or when the mission
        // has failed. In both cases position, player health and both animations stay unchanged
        // through Run(5).
        foreach (Action freeze in new Action[] { () => Click("Pause"), () => PlayerPrefs.SetInt("MisiionFailed", 1) })
        {
            Open(1);
            GameObject.Find("Enemy1").SetActive(false);
            StaticEnemyAI enemy = GameObject.Find("Enemy").GetComponent<StaticEnemyAI>();
            freeze();
            Engine.Frame();
            Vector3 position = enemy.transform.position;
            float health = PlayerProperties.playerHealth;
            Engine.Run(5);
            Assert.Equal(position, enemy.transform.position);
            Assert.Equal(health, PlayerProperties.playerHealth);
            Assert.False(enemy.model.animation.IsPlaying("Walk") || enemy.model.animation.IsPlaying("Attack"));
        }
    }

    [Fact]
    public void WakingEnemyAttacksNearThePlayerInCyclesAndStops()
    {
        Open(1);
        // Enemy is disabled so only Enemy1 deals damage.
        GameObject.Find("Enemy").SetActive(false);
        StaticEnemyAI1 enemy = GameObject.Find("Enemy1").GetComponent<StaticEnemyAI1>();
        Animation clips = enemy.model.animation;
        Assert.True(clips.IsPlaying("Attack"));
        float health = PlayerProperties.playerHealth;
        Engine.Frame();
        Assert.Equal(health - 0.8f * Time.deltaTime, PlayerProperties.playerHealth, 3);
        // Across 20 frames, a Flame(Clone) exists in exactly one.
        int flames = 0;
        for (int frame = 0; frame < 20; frame++)
        {
            Engine.Frame();
            flames += Shown("Flame(Clone)") ? 1 : 0;
        }
        Assert.Equal(1, flames);

        // A RandomTime of 4 makes the enemy lie down; while it lies down it deals no damage.
        enemy.RandomTime = 4;
        health = PlayerProperties.playerHealth;
        Engine.Frame();
        Assert.True(clips.IsPlaying("Laying") && !clips.IsPlaying("Attack"));
        Assert.Equal(health, PlayerProperties.playerHealth);
        // Recount resets RandomTime to 0, and the next frame the enemy attacks again.
        Assert.True(Engine.Send("Enemy1", "Recount"));
        Assert.Equal(0, enemy.RandomTime);
        Engine.Frame();
        Assert.True(clips.IsPlaying("Attack"));
        // AttackAnimation1 picks a new RandomTime between 1 and 49.
        Engine.Send("Enemy1", "AttackAnimation1");
        Assert.InRange(enemy.RandomTime, 1, 49);
        enemy.RandomTime = 0;
        // While the death clip plays, the enemy neither attacks nor deals damage.
        clips.Play("MG_Die_on_back");
        health = PlayerProperties.playerHealth;
        Engine.Frame();
        Assert.True(clips.IsPlaying("MG_Die_on_back") && !clips.IsPlaying("Attack"));
        Assert.Equal(health, PlayerProperties.playerHealth);
        // Stopping all clips lets the next check see only what the next frame starts.
        clips.Stop();

        // Moved to (-10, 0, 0), the enemy idles instead of attacking; at (-100, 0, 0) it does not
        // even start Idle.
        enemy.transform.position = new Vector3(-10, 0, 0);
        Engine.Frame();
        Assert.True(clips.IsPlaying("Idle") && !clips.IsPlaying("Attack"));
        enemy.transform.position = new Vector3(-100, 0, 0);
        clips.Stop();
        Engine.Frame();
        Assert.False(clips.IsPlaying("Idle"));

        // Either the global enemy stop or the pause flag must stop both damage and the attack
        // animation.
        foreach (Action freeze in new Action[] { () => SniperEnemyAI.enemiesStop = true, () => ButtonPressed.PaussedPress = true })
        {
            Open(1);
            GameObject.Find("Enemy").SetActive(false);
            enemy = GameObject.Find("Enemy1").GetComponent<StaticEnemyAI1>();
            freeze();
            health = PlayerProperties.playerHealth;
            Engine.Run(1);
            Assert.Equal(health, PlayerProperties.playerHealth);
            Assert.False(enemy.model.animation.IsPlaying("Attack"));
        }

        Open(1);
        clips = GameObject.Find("Enemy1").GetComponent<StaticEnemyAI1>().model.animation;
        // At zero player health the enemy goes back to Idle.
        PlayerProperties.playerHealth = 0;
        Engine.Frame();
        Assert.True(clips.IsPlaying("Idle") && !clips.IsPlaying("Attack"));
    }

    [Fact]
    public void PlayerStartsAtFullHealthAndFailsTheMissionAtZero()
    {
        // Health starts at 0 so the range check proves that opening the level restores it.
        PlayerProperties.playerHealth = 0;
        Open(1);
        Assert.InRange(PlayerProperties.playerHealth, 98, 100);
        PlayerProperties.playerHealth = 0;
        // A single frame at zero health fails the mission, and Retry clears the failure and
        // restores health.
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("MisiionFailed"));
        Click("Retry");
        Assert.Equal(0, PlayerPrefs.GetInt("MisiionFailed"));
        Assert.InRange(PlayerProperties.playerHealth, 98, 100);
    }
}
