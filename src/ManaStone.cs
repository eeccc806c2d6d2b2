using UnityEngine;

public class ManaStone : MonoBehaviour {

	public Player player;
	// Use this for initialization
	void Start () {
		GameObject g = GameObject.FindWithTag("Player");
		player = g.GetComponent<Player>();
	}
	
	// Update is called once per frame
	void Update () {
		if (PauseMenu.pause) {
			return;
		}
		// Restores 1 mana per frame within 2 units, so the rate follows the frame rate.
		if ((transform.position - player.transform.position).magnitude < 2f) {
			player.HEALMANA(1);
		}
	}
}
