/*
 * Player projectile with a grow-then-fly cycle. For 20 frames it scales up in steps of 0.05 from 0
 * to 0.95, then it moves 0.2 per frame along D for 60 frames.
 */
using UnityEngine;

public class Frostbolt : MonoBehaviour {

	Vector3 D = new Vector3(1 , 0, 0);

	int Time = 60;
	float speed = 0.2f;
	GameObject model;

	int OFFSET_time = 20;

	public void setDir(Vector3 D) {
		this.D = D;
	}

	void Start () {
		transform.localScale = new Vector3(0, 0, 0);
		model = transform.Find("Sphere").gameObject;
	}

	void OnTriggerEnter(Collider obj) {
		Enemies E = obj.GetComponent<Enemies>();
		
		
		if (E != null) {
			// Enemies hit take 50 damage with type 3. The bolt survives contact only with objects
			// tagged Player.
			E.Damage(50, 3);
		}
		
		if (obj.tag != "Player") {
			Destroy(gameObject);
		}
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
			}
			
			return;
		}
		transform.Translate(D * speed);
		Time --;
		if (Time == 0) {
			Destroy(gameObject);
		}
		model.transform.RotateAround(transform.position, Vector3.up, -5.0f);
	}
}
