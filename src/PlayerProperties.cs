using UnityEngine;

/// <summary>
/// The player's health, which the enemies drain.
/// </summary>
[System.Serializable]
public class PlayerProperties : MonoBehaviour
{
	[System.NonSerialized]
	public static float playerHealth;
}
