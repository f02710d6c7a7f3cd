using UnityEngine;

[System.Serializable]
public class SniperEnemyAI : MonoBehaviour
{
	// While set, StaticEnemyAI1 freezes.
	[System.NonSerialized]
	public static bool enemiesStop;
}
