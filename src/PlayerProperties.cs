using UnityEngine;

/// <summary>
/// The player's health, which the enemies drain. The mission fails when it runs out.
/// </summary>
[System.Serializable]
public class PlayerProperties : MonoBehaviour
{
	[System.NonSerialized]
	public static float playerHealth;
	
	public virtual void Start()
	{
		// The static keeps its value across scene loads, so each mission starts at full health.
		playerHealth = 100;
	}
	
	public virtual void Update()
	{
		if(playerHealth <= 0)
			PlayerPrefs.SetInt("MisiionFailed", 1);
	}
}
