/*
 * Spawns an earth projectile that grows in, flies along a set direction and launches enemies it
 * hits. It works like the air bolt, but hits harder and throws enemies straight up.
 */
using UnityEngine;

public class EarthStrike : MonoBehaviour {

public void setDir(Vector3 D) {
		this.D = D;
	}
	
	GameObject model;
	Vector3 D = new Vector3(1f, 0, 0);
	/// <summary>
	/// Flight lasts 60 frames after the 20-frame grow-in, covering 12 units at 0.2 per frame.
	/// </summary>
	int Time = 60;
	float speed = 0.2f;
	int OFFSET_time = 20;
	// Use this for initialization
	void Start () {
		model = transform.Find("Sphere").gameObject;
		transform.localScale = new Vector3(0, 0, 0);
	}

	void OnTriggerEnter(Collider obj) {
		Enemies e = obj.GetComponent<Enemies>();
		if(e != null) {
			// The knockback is purely vertical, regardless of the flight direction.
			e.rigidbody.AddForce(0, 500, 0);
			// Element 4 deals damage only, since Enemies applies status effects just for elements
			// 1 and 3.
			e.Damage(100, 4);
		}
		if(obj.tag != "Player") Destroy(gameObject);
	}
	// Update is called once per frame
	void Update () {
		if(PauseMenu.pause) return;
		if(OFFSET_time != 0) {
			float T = (20 - OFFSET_time) / 20f;
			transform.localScale = new Vector3(T, T, T);
			--OFFSET_time;
			if(OFFSET_time == 0)
				AudioSource.PlayClipAtPoint(GetComponent<AudioSource>().clip, transform.position);
			return;
		}
		transform.Translate(D * speed);
		--Time;
		if(Time == 0) Destroy(gameObject);
		model.transform.RotateAround(transform.position, Vector3.up, -5);
	}
}
