/*
 * Runs the main menu screen. Start sets the listener volume from PlayButton2.sound and asks
 * AdsManager for ads. Update then, each frame, sets which of the level menu, the play and more
 * buttons, the sound icons and the quit dialog are shown, and sets the volume. Escape either
 * toggles the quit dialog or closes the level menu. OnGUI draws the logo only when neither of
 * those is open.
 */
using System;
using UnityEngine;

[Serializable]
public class Menupause : MonoBehaviour
{
    public GameObject PlayButton;

    public GameObject QuitDialog;

    public GameObject MoreButton;

    public GameObject SoundOn;

    public GameObject SoundOff;

    public GameObject LevelMenu;

    [NonSerialized]
    public static bool isMenupause = true;

    public Texture logo;

    private float SW;

    private float SH;

    [NonSerialized]
    public static int abc;

    /// <summary>
    /// Screen size is read only once, here: Unity allows no Screen call in a script's
    /// constructor. The logo rect does not follow later resolution or orientation changes.
    /// </summary>
    public virtual void Start()
    {
        SW = Screen.width;
        SH = Screen.height;
        if (!PlayerFire.adm)
            AdsManager.SharedObject().ShowAdmobInterstitial();
        AdsManager.SharedObject().ShowBanner();
        if (PlayButton2.sound)
            AudioListener.volume = 1;
        else
            AudioListener.volume = 0;
        abc = 1;
    }

    public virtual void Update()
    {
        // The isMenupause block below runs later in the same frame, so the PlayButton and
        // MoreButton states it sets are the ones that stay.
        if (PlayerFire.level_menu)
        {
            LevelMenu.gameObject.SetActive(true);
            this.PlayButton.gameObject.SetActive(false);
            MoreButton.gameObject.SetActive(false);
        }
        else
        {
            LevelMenu.gameObject.SetActive(false);
            this.PlayButton.gameObject.SetActive(true);
            MoreButton.gameObject.SetActive(true);
        }
        if (PlayButton2.sound)
        {
            SoundOn.gameObject.SetActive(true);
            SoundOff.gameObject.SetActive(false);
        }
        else
        {
            SoundOn.gameObject.SetActive(false);
            SoundOff.gameObject.SetActive(true);
        }
        // This check reads level_menu before the next statement clears it, so one Escape press
        // either toggles the quit dialog or closes the level menu, never both.
        if ((Input.GetKeyDown(KeyCode.Escape) && !PlayerFire.level_menu))
        {
            if (isMenupause)
            {
                isMenupause = false;
                print("pauseTure");
            }
            else
            {
                isMenupause = true;
                print("Pause False");
            }
        }
        if (Input.GetKeyDown(KeyCode.Escape) && PlayerFire.level_menu)
            PlayerFire.level_menu = false;
        if (isMenupause)
        {
            this.PlayButton.gameObject.SetActive(true);
            MoreButton.gameObject.SetActive(true);
            QuitDialog.gameObject.SetActive(false);
        }
        else
        {
            this.PlayButton.gameObject.SetActive(false);
            MoreButton.gameObject.SetActive(false);
            QuitDialog.gameObject.SetActive(true);
        }
        // While the quit dialog is open with sound on, only the listener is muted and this
        // object's AudioSource volume is left as it was.
        if (PlayButton2.sound)
        {
            if (isMenupause)
            {
                audio.volume = 1;
                AudioListener.volume = 1;
            }
            else
                AudioListener.volume = 0;
        }
        else
        {
            audio.volume = 0;
            AudioListener.volume = 0;
        }
    }

    public virtual void OnClick()
    {
        string name = gameObject.name;
        if (name == "Play")
        {
            // Setting level_menu makes the next Update show LevelMenu.
            PlayerPrefs.SetInt("LevelWindow", 1);
            PlayerFire.level_menu = true;
        }
        if (name == "Yes")
            Application.Quit();
        if (name == "SoundOn")
            Application.Quit();
        if (name == "SoundOff")
            Application.Quit();
        if (name == "No")
        {
            // Hides the quit dialog again, restoring the menu buttons and the logo.
            isMenupause = true;
        }
    }

    public virtual void OnGUI()
    {
        if (isMenupause && !PlayerFire.level_menu)
            GUI.DrawTexture(new Rect(SW * 0.4f, SH * 0.25f, SW * 0.5f, SH * 0.2f), logo);
    }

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
