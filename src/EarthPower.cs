/*
 * A floating pickup that bobs and spins each unpaused frame. On player contact it grants a power
 * and shows a message. It also hides four gates and shows two walls, then removes itself.
 */
using UnityEngine;

public class EarthPower : MonoBehaviour {

	public Player PP;
	int T = 0;
	public GameObject message;
	public GameObject gate1;
	public GameObject gate2;
	public GameObject gate3;
	public GameObject gate4;
	public GameObject wall1;
	public GameObject wall2;
	public GameObject ToActivate;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider obj) {
		if(obj.CompareTag ("Player")) {
			PP.ADD_POWER();
			message.SetActive(true);
			// The gates are deactivated rather than rotated, which clears those passages at once.
			gate1.SetActive(false);	
			gate2.SetActive(false);
			gate3.SetActive(false);
			gate4.SetActive(false);
			wall1.SetActive(true);
			wall2.SetActive(true);
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(PauseMenu.pause) return;
		// Same bob as the air pickup, 0.01·cos(0.02·T) per frame, which repeats about every 314
		// frames.
		transform.Translate(new Vector3(0, 0.01f*Mathf.Cos(0.02f*T), 0));
		transform.RotateAround(transform.position, Vector3.up, 1);
		++T;
	}
}
