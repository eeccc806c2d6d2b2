using UnityEngine;

public class ManaRune : MonoBehaviour {

	int T;
	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider obj)
	{
		if (obj.CompareTag("Player")) {
			Player pl = obj.GetComponent<Player>();
			pl.INCREASE_MANA();
			Destroy(gameObject);
		}
	}
	// Update is called once per frame
	void Update () {
		if (PauseMenu.pause) {
			return;
		}
		// Bobs like the health rune but does not spin. It is consumed on the player's touch.
		transform.Translate (new Vector3 (0, 0.01f * Mathf.Cos (0.02f * T), 0));
		T ++;
	}

}
