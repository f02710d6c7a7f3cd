/*
 * Routes UI button clicks to pause state, scene loads and mission flags, choosing the action by
 * the name of the GameObject this script is on, so one script serves many buttons. The static
 * flags are shared by every instance, so a button in one place can change pause state that another
 * reads. Escape toggles pause, but only while the PlayerPrefs keys "MisiionFailed" and
 * "MisiionCompleted" are both 0. Each click that leaves a mission screen resets the matching key
 * before loading a scene, so pausing works again in the next scene.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonPressed : MonoBehaviour
{
    /// <summary>
    /// Static, so all instances share one pause state. The Pause button sets it, resume, mainMenu
    /// and replay clear it, and Escape toggles it.
    /// </summary>
    [NonSerialized]
    public static bool PaussedPress;

    [NonSerialized]
    public static bool change;

    [NonSerialized]
    public static bool CameraMove;

    /// <summary>
    /// Start runs again in each new scene, so a true value left by NextSecond before the scene
    /// change is cleared here.
    /// </summary>
    public virtual void Start()
    {
        CameraMove = false;
    }

    public virtual void Update()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so pausing works before either mission
        // flag has ever been written.
        if (Input.GetKeyDown(KeyCode.Escape) && PlayerPrefs.GetInt("MisiionFailed") == 0 && PlayerPrefs.GetInt("MisiionCompleted") == 0)
        {
            if (PaussedPress)
                PaussedPress = false;
            else
            {
                PaussedPress = true;
                print("Pause False");
            }
        }
    }

    public virtual void OnClick()
    {
        // The names are all different, so at most one branch runs per click, and a name that
        // matches none does nothing.
        string name = gameObject.name;
        if (name == "Pause")
            PaussedPress = true;
        if (name == "wchange")
            change = true;
        if (name == "MoreReply")
        {
            // Menupause reads level_menu in scene 0 and shows the level menu instead of the play
            // button.
            PlayerFire.level_menu = true;
            StartCoroutine(Load());
            PlayerPrefs.SetInt("MisiionCompleted", 0);
            Application.LoadLevel(0);
            PlayerFire.interstial = false;
        }
        if (name == "MoreMenu")
        {
            StartCoroutine(Load());
            PlayerPrefs.SetInt("MisiionCompleted", 0);
            Application.LoadLevel(Application.loadedLevel);
        }
        if (name == "Skip")
        {
            StartCoroutine(Load());
            // Loads the next build index, for example from scene 3 to scene 4.
            Application.LoadLevel(Application.loadedLevel + 1);
        }
        if (name == "resume")
        {
            PaussedPress = false;
            PlayerFire.interstial = false;
        }
        if (name == "mainMenu")
        {
            PlayerFire.level_menu = true;
            PaussedPress = false;
            StartCoroutine(Load());
            Application.LoadLevel(0);
        }
        if (name == "replay")
        {
            StartCoroutine(Load());
            PlayerFire.interstial = false;
            PaussedPress = false;
            Application.LoadLevel(Application.loadedLevel);
        }
        if (name == "Next")
        {
            PlayerPrefs.SetInt("OneCleared", 1);
            StartCoroutine(Load());
            PlayerFire.level_menu = true; 
            StartCoroutine(Load());
            PlayerPrefs.SetInt("MisiionCompleted", 0);
            // Always loads build index 2, whatever the current scene is.
            Application.LoadLevel(2);
        }
        if (name == "NextSecond")
        {
            PlayerPrefs.SetInt("TwoCleared", 1);
            // The scene change is delayed by 10 seconds, while CameraMove and the PlayerPrefs
            // writes take effect at once. The string must match the method name SecondMission.
            Invoke("SecondMission", 10);
            CameraMove = true;
            PlayerPrefs.SetInt("MisiionCompleted", 0);
        }
        if (name == "Menu")
        {
            PlayerFire.level_menu = true;
            StartCoroutine(Load());
            PlayerPrefs.SetInt("MisiionCompleted", 0);
            Application.LoadLevel(0);
        }
        if (name == "ReplayComplete")
        {
            StartCoroutine(Load());
            PlayerFire.interstial = false;
            PlayerPrefs.SetInt("MisiionCompleted", 0);
            Application.LoadLevel(Application.loadedLevel);
        }
        if (name == "Retry")
        {
            StartCoroutine(Load());
            PlayerFire.interstial = false;
            PlayerPrefs.SetInt("MisiionFailed", 0);
            Application.LoadLevel(Application.loadedLevel);
        }
        if (name == "MenuFailed")
        {
            PlayerFire.level_menu = true;
            StartCoroutine(Load());
            PlayerPrefs.SetInt("MisiionFailed", 0);
            Application.LoadLevel(0);
        }
    }

    public virtual void SecondMission()
    {
        StartCoroutine(Load());
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    /// <summary>
    /// Starts the device's activity indicator and yields a single zero-second wait. Callers start
    /// it and load a scene straight away.
    /// </summary>
    public virtual System.Collections.IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);
    }

    public virtual void Main()
    {
    }
}
