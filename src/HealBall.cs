using UnityEngine;

/// <summary>
/// Dropped by dead enemies and made by the health stone. It heals the hero by 30 on touch and is used up only
/// when that healed, so a full or dead hero leaves it lying.
/// </summary>
public class HealBall : MonoBehaviour {

	void OnTriggerEnter(Collider obj)
	{
		if (obj.CompareTag("Player") && obj.GetComponent<Player>().HEAL(30)) {
			Destroy(gameObject);
		}
	}
}
