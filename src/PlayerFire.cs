using UnityEngine;

/// <summary>
/// Flags of the player's side that the menu, the buttons and the enemies share. They are static,
/// so they keep their values across scene loads.
/// </summary>
[System.Serializable]
public class PlayerFire : MonoBehaviour
{
	// Set by the buttons that go back to the menu; Menupause shows the level menu while it is set.
	[System.NonSerialized]
	public static bool level_menu;
	[System.NonSerialized]
	public static bool interstial;
	// While set, Menupause does not ask for the interstitial.
	[System.NonSerialized]
	public static bool adm;
	// While set, StaticEnemyAI1 does not play its idle clip.
	[System.NonSerialized]
	public static bool Fire;
}
