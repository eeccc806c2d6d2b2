/*
 * A floating pickup that bobs and spins each unpaused frame. On player contact it grants a power,
 * swaps the hint messages, swings two gates open and removes itself.
 */
using UnityEngine;

public class AirPower : MonoBehaviour {

	public Player PP;
	public GameObject message1;
	public GameObject message2;
	public GameObject messageOff;
	public GameObject gate1;
	public GameObject gate2;
	
	int T = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider obj) {
		if(obj.CompareTag ("Player")) {
			PP.ADD_POWER();
			message1.SetActive(true);
			message2.SetActive(true);
			messageOff.SetActive(false);
			// The gates turn 70 degrees about their parents in opposite directions, so they open
			// like double doors.
			gate1.transform.RotateAround(gate1.transform.parent.position, Vector3.up, 70);
			gate2.transform.RotateAround(gate2.transform.parent.position, Vector3.up, -70);
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(PauseMenu.pause) return;
		// The vertical step is 0.01·cos(0.02·T), so the bob repeats about every 314 frames.
		transform.Translate(new Vector3(0, 0.01f*Mathf.Cos(0.02f*T), 0));
		transform.RotateAround(transform.position, Vector3.up, 1);
		++T;
	}
}
