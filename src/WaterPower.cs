/*
 * Runs a pickup that bobs and spins until the player touches it. On touch it grants power, lights
 * both torches, swaps the message objects and destroys itself.
 */
using UnityEngine;

public class WaterPower : MonoBehaviour {
	public Player PP;
	int T = 0;
	public Torch torch1;
	public Torch torch2;
	public GameObject mess;

	public GameObject mess15;
	public GameObject mess15a;
	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter (Collider obj) {
		if (obj.CompareTag ("Player")) {
			
			PP.ADD_POWER();
			torch1.Activate();
			torch2.Activate();
			mess.SetActive(true);
			mess15.SetActive(false);
			mess15a.SetActive(true);
			Destroy (gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (PauseMenu.pause == true) {
			return;
				}
		// The summed cosine steps give a sine bob of about 0.5 units, with a period of about 314
		// frames.
		transform.Translate(new Vector3 (0, 0.01f * Mathf.Cos (0.02f * T), 0));
		transform.RotateAround (transform.position, Vector3.up, 1);
		T++;
	}
}
