/*
 * A floating pickup that bobs and spins until the player touches it. The touch grants the player a
 * power, swaps tutorial messages, activates enemy1, plays the door sound and removes the pickup.
 */
using UnityEngine;

public class FirePower : MonoBehaviour {

	public Player PP;
	public Tutorial message1;
	public Tutorial messageOff1;
	public Tutorial messageOff2;
	public GameObject enemy1;
	int T;
	public Torch t1;
	public Torch t2;
	public GameObject gate1;
	public GameObject gate2;
	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider obj)
	{	
		if (PauseMenu.pause) {
			return;
		}
		
		if (obj.CompareTag("Player")) {
			PP.ADD_POWER();
			message1.gameObject.SetActive(true);
			messageOff1.gameObject.SetActive(false);
			messageOff2.gameObject.SetActive(false);
			enemy1.SetActive(true);
			// Activate is called on both torches, then isActive is forced false directly on each.
			t1.Activate();
			t2.Activate();
			t1.isActive = false;
			t2.isActive = false;
			AudioClip clip = Resources.Load("Door") as AudioClip;
			AudioSource.PlayClipAtPoint(clip, Vector3.zero);
			Destroy(gameObject);

		}

	}
	// Update is called once per frame
	void Update () {
		transform.Translate (new Vector3 (0, 0.01f * Mathf.Cos (0.02f * T), 0));
		transform.RotateAround(transform.position,Vector3.up,1.0f);

		T ++;
	}
}
