using System;
using UnityEngine;

/// <summary>
/// Does the part of Unity's scene files: builds each level from the game's scripts, with their
/// public fields pointing at the objects made here. Level 0 is the main menu; levels 1 and 2 are
/// the missions, one layout that the scripts tell apart by Application.loadedLevel.
/// </summary>
public static class Scenes
{
    /// <summary>Loads the level and runs its first frame.</summary>
    public static void Open(int level)
    {
        Engine.build = Build;
        Application.levelCount = 3;
        Engine.Load(level);
        Engine.Frame();
    }

    private static void Build(int level)
    {
        if (level == 0)
            Menu();
        else
            Mission();
    }

    private static void Menu()
    {
        GameObject play = Button("Play", typeof(PlayButton2)), more = Button("More", typeof(PlayButton2));
        Button("Share", typeof(PlayButton2));
        GameObject soundOn = Button("SoundOn", typeof(PlayButton2)), soundOff = Button("SoundOff", typeof(PlayButton2));
        GameObject levelMenu = Hidden("LevelMenu"), quitDialog = Hidden("QuitDialog");
        Texture logo = new Texture { name = "logo" };
        foreach (string name in new[] { "MainMenu", "Yes", "No" })
        {
            GameObject go = Button(name, typeof(Menupause), name == "MainMenu" ? null : quitDialog);
            go.AddComponent<AudioSource>();
            Menupause menu = go.GetComponent<Menupause>();
            menu.PlayButton = play;
            menu.MoreButton = more;
            menu.QuitDialog = quitDialog;
            menu.SoundOn = soundOn;
            menu.SoundOff = soundOff;
            menu.LevelMenu = levelMenu;
            menu.logo = logo;
        }
    }

    private static void Mission()
    {
        GameObject player = new GameObject("Player") { tag = "Player" };
        // The enemies cast their rays from 3 units above themselves, so the player's sphere
        // reaches that high.
        player.AddComponent<Collider>().radius = 4;
        player.AddComponent<PlayerProperties>();

        GameObject damage = Hidden("Damage");
        GameObject bullet = Prefab("Bullet");
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<Collider>().radius = 0.1f;
        GameObject flame = Prefab("Flame");

        dynamic patrol = Enemy(typeof(StaticEnemyAI), "Enemy", new Vector3(0, 0, 14), player, damage, bullet, flame);
        patrol.patrolPoints = new[] { Point("Point1", 0, 12), Point("Point2", 8, 12), Point("Point3", 8, 8) };
        patrol.patrolWalkAnimationList = new[] { new AnimationClip { name = "Walk" } };
        Enemy(typeof(StaticEnemyAI1), "Enemy1", new Vector3(-4, 0, 0), player, damage, bullet, flame);

        // Only the Pause button is shown during play; the others wait in a hidden dialog, since
        // every active ButtonPressed flips the pause on Escape.
        Button("Pause", typeof(ButtonPressed));
        GameObject dialog = Hidden("Dialog");
        foreach (string name in new[] { "wchange", "resume", "mainMenu", "replay", "Next", "NextSecond", "Menu", "ReplayComplete", "Retry", "MenuFailed", "MoreReply", "MoreMenu", "Skip" })
            Button(name, typeof(ButtonPressed), dialog);
        EscapePause escape = new GameObject("EscapePause").AddComponent<EscapePause>();
        escape.pauseButton = new GameObject("EscapeButton");
        escape.PauseDialog = new GameObject("EscapeDialog");
    }

    /// <summary>An enemy with a rigidbody, collider, sound and animation, a model that plays the
    /// clips, a muzzle for the bullets and the flame, and every clip and sound it plays.</summary>
    private static dynamic Enemy(Type script, string name, Vector3 position, GameObject player, GameObject damage, GameObject bullet, GameObject flame)
    {
        GameObject go = new GameObject(name);
        go.transform.position = position;
        go.AddComponent<Rigidbody>();
        go.AddComponent<Collider>();
        go.AddComponent<AudioSource>();
        go.AddComponent<Animation>();
        dynamic ai = go.AddComponent(script);
        ai.model = Child("Model", go, new Vector3(0, 0, 0));
        ai.model.gameObject.AddComponent<Animation>();
        ai.bulletPosition = ai.flamePos = Child("Muzzle", go, new Vector3(0, 1.5f, 0));
        ai.attackAnim = new AnimationClip { name = "Attack" };
        ai.idleAnim = new AnimationClip { name = "Idle" };
        ai.runAnim = new AnimationClip { name = "Run" };
        ai.layingAnim = new AnimationClip { name = "Laying" };
        ai.FromStandingAnim = new AnimationClip { name = "FromStanding" };
        ai.FromLayingAnim = new AnimationClip { name = "FromLaying" };
        ai.zombieAttack1 = new AudioClip { name = "shot1" };
        ai.zombieAttack2 = new AudioClip { name = "shot2" };
        ai.damageGO = damage;
        ai.bullet = bullet.transform;
        ai.flame = flame;
        ai.enemyForDist = go.transform;
        ai.playerForDist = player.transform;
        return ai;
    }

    private static GameObject Button(string name, Type script, GameObject dialog = null)
    {
        GameObject go = new GameObject(name);
        go.AddComponent(script);
        if (dialog != null)
            go.transform.parent = dialog.transform;
        return go;
    }

    private static GameObject Hidden(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>An asset that is instantiated, kept out of the scene.</summary>
    private static GameObject Prefab(string name)
    {
        GameObject go = new GameObject(name);
        Engine.scene.Remove(go);
        return go;
    }

    private static Transform Point(string name, float x, float z)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, 0, z);
        return go.transform;
    }

    private static Transform Child(string name, GameObject parent, Vector3 localPosition)
    {
        Transform child = new GameObject(name).transform;
        child.parent = parent.transform;
        child.localPosition = localPosition;
        return child;
    }
}
