/*
 * Enemy projectile. It grows over 20 frames, then locks its direction onto the player's position
 * at that moment and flies straight for 120 frames.
 */
using UnityEngine;

public class FireballEnemy : MonoBehaviour {

	Vector3 dir;

	int Time = 120;
	float speed = 0.12f;
	GameObject player;

	int OFFSET_time = 20;
	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		transform.localScale = new Vector3(0, 0, 0);


	}

	// Update is called once per frame
	void Update () {
		if (PauseMenu.pause) {
			return;
		}
		if (OFFSET_time != 0) {
			float rat = (20 - OFFSET_time)/20.0f;
			transform.localScale = new Vector3(rat, rat, rat);

			OFFSET_time --;

			if (OFFSET_time == 0) {
				AudioSource.PlayClipAtPoint(GetComponent<AudioSource>().clip, transform.position);
				dir = player.transform.position - transform.position;
				dir.Normalize();
			}

			return;
		}


		// A hit is a 1.5-unit distance check to the player rather than a collider contact. It
		// deals 20 damage and sets BURNED to 120.
		if ((player.transform.position - transform.position).magnitude <= 1.5f) {
			Destroy(gameObject);

			player.GetComponent<Player>().Damage(20, null, true);
			player.GetComponent<Player>().BURNED = 120;
		}

		transform.Translate(dir * speed);
		Time --;
		if (Time == 0) {
			Destroy(gameObject);
		}
	}
}
