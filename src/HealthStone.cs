/*
 * While the player stands within 3 units, a HealBall spawns 2 units above the stone every 30
 * frames. T only advances while the player is near, so time spent away does not count.
 */
using UnityEngine;

public class HealthStone : MonoBehaviour {
	
	public Player player;
	int T;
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
		if ((transform.position - player.transform.position).magnitude < 3f) {
			
			T ++;
			if (T % 30 == 0) {
				GameObject b = Resources.Load("HealBall") as GameObject;
				Instantiate(b, transform.position + Vector3.up * 2, new Quaternion());
			}
		}
	}

}
