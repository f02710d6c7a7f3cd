/*
 * Holds the static sound flag that its own Start and Menupause read to set AudioListener.volume.
 * It also handles main-menu clicks by GameObject name: Play opens the level menu, More opens a
 * store page, Share hands a link to SocialNetworks, and the sound icons flip the flag.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayButton2 : MonoBehaviour
{
    [NonSerialized]
    public static bool sound = true;

    public virtual void Start()
    {
        if (sound)
            AudioListener.volume = 1;
        else
            AudioListener.volume = 0;
    }

    public virtual void Update()
    {
    }

    public virtual void OnClick()
    {
        string name = gameObject.name;
        if (name == "Play")
            PlayerFire.level_menu = true;
        if (name == "More")
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=selrelix+Games");
        }
        if (name == "Share")
        {
            print("Shared button Pressed");
            SocialNetworks.ShareURL("Temple Mission", "https://play.google.com/store/apps/details?id=com.selrelix.temple.mission.commando.game");
        }
        // Clicking the SoundOff icon turns sound on and clicking SoundOn turns it off. Menupause
        // shows only the icon that matches the flag and applies the volume on its next Update.
        if (name == "SoundOff")
        {
            sound = true;
            print("Shared button Pressed");
        }
        if (name == "SoundOn")
        {
            sound = false;
            print("Shared button Pressed");
        }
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
