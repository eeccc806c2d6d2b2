/*
 * Opens a pair of entrance doors once the player walks in. The doors swing 1 degree per frame over
 * 75 frames, in opposite directions, while the player's audio fades to silence. At the end the
 * doors' positions are reset to their start values and the trigger removes itself.
 */
using UnityEngine;

public class Arena1Entrance : MonoBehaviour {

	public GameObject left;
	public GameObject right;
	
	Vector3 posL;
	Vector3 posP;
	
	GameObject player;
	int T = 75;
	bool isTriggered = false;
	
	// Use this for initialization
	void Start () {
		posL = left.transform.position;
		posP = right.transform.position;
	}
	
	void OnTriggerEnter(Collider obj) {
		if(obj.tag != "Player") return;
		player = obj.gameObject;
		// The door only opens after the Player's counter has passed 5 frames.
		if(!isTriggered && GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().T > 5) {
			isTriggered = true;
			AudioClip a = Resources.Load("Door") as AudioClip;
			AudioSource.PlayClipAtPoint(a, Vector3.zero);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(PauseMenu.pause) return;
		if(isTriggered && T != 0) {
			--T;
			left.transform.RotateAround(left.transform.parent.position, Vector3.up, -1f);
			right.transform.RotateAround(right.transform.parent.position, Vector3.up, 1f);
			// Volume fades in step with the swing: for example, with 30 frames left it is 30/75 =
			// 0.4.
			player.GetComponent<AudioSource>().volume = T/75f;
			if(T == 0) {
				// Only positions are reset, so each door keeps its 75-degree turn about its
				// parent.
				left.transform.position = posL;
				right.transform.position = posP;
				Destroy(gameObject);
			}
		}
	}
}
