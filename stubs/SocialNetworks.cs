// Stand-in for the game's share plug-in: nothing is posted; it says what would be shared.
using UnityEngine;

public class SocialNetworks
{
    public static void ShareURL(string title, string url)
    {
        Debug.Log("share: " + title + " " + url);
    }
}
