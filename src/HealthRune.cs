using UnityEngine;

public class HealthRune : MonoBehaviour {

	int T;
	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider obj)
	{	
		// Consumed on the player's first touch.
		if (obj.CompareTag("Player")) {
			Player pl = obj.GetComponent<Player>();
			pl.INCREASE_HEALTH();
			Destroy(gameObject);
		}
	}
	// Update is called once per frame
	void Update () {
		if (PauseMenu.pause) {
			return;
		}
		// Bobs on a cosine of the frame counter and spins slowly. Both stop while paused.
		transform.Translate (new Vector3 (0, 0.01f * Mathf.Cos (0.02f * T), 0));
		T ++;

		transform.RotateAround(transform.position,Vector3.up, -0.2f);
	}
}
