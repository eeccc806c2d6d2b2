/*
 * Spawns a projectile that grows in, flies along a set direction and damages enemies it touches.
 * After creation, setDir should be called to aim it. Otherwise it moves along +X.
 */
using UnityEngine;

public class AirBolt : MonoBehaviour {

	/// <summary>
	/// Stores the travel direction. Translate uses local space, so D is in the bolt's own axes.
	/// </summary>
	public void setDir(Vector3 D) {
		this.D = D;
	}
	
	GameObject model;
	Vector3 D = new Vector3(1f, 0, 0);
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
			e.rigidbody.AddForce(D.x * 300, 300, D.z*300);
			e.Damage(30, 2);
		}
		if(obj.tag != "Player") Destroy(gameObject);
	}
	// Update is called once per frame
	void Update () {
		if(PauseMenu.pause) return;
		if(OFFSET_time != 0) {
			// Scale goes from 0 up to 0.95 over 20 frames: at OFFSET_time 20 it is 0, and on the
			// last grow frame (OFFSET_time 1) it is 0.95.
			float T = (20 - OFFSET_time) / 20f;
			transform.localScale = new Vector3(T, T, T);
			--OFFSET_time;
			if(OFFSET_time == 0)
				AudioSource.PlayClipAtPoint(GetComponent<AudioSource>().clip, transform.position);
			return;
		}
		// The bolt flies for 60 frames at 0.2 per frame, a range of 12 units.
		transform.Translate(D * speed);
		--Time;
		if(Time == 0) Destroy(gameObject);
		model.transform.RotateAround(transform.position, Vector3.up, -5);
	}
}
