/*
 * Opens a pair of doors when four torches are lit in order 1 to 4. Update maps the torches'
 * isActive flags to a state. Lighting them out of order clears good_order and arms wrong_couter,
 * which deactivates all four torches after 30 frames. The doors swing one degree per frame for up
 * to 70 frames, toward open or closed according to isTriggered.
 */
using UnityEngine;

public class FourTorches : MonoBehaviour {

	public bool Deactivating;

	public Torch torch1;
	public Torch torch2;
	public Torch torch3;
	public Torch torch4;
	public GameObject left;
	public GameObject right;
	bool good_order = true;
	int wrong_couter;
	bool isTriggered;
	int rot;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (PauseMenu.pause) {
			return;
		}
		
		bool T1 = torch1.isActive;
		bool T2 = torch2.isActive;
		bool T3 = torch3.isActive;
		bool T4 = torch4.isActive;
		// The only accepted prefixes are none, 1, 1-2 and 1-2-3 lit. Turning all torches off
		// resets good_order for a fresh attempt.
		if (!T1 && !T2 && !T3 && !T4) {
			isTriggered = false;
			good_order = true;
		}else
		if (T1 && !T2 && !T3 && !T4) {
			isTriggered = false;
		}else
		if (T1 && T2 && !T3 && !T4) {
			isTriggered = false;
		}else
		if (T1 && T2 && T3 && !T4) {
			isTriggered = false;
		} else
		if (T1 && T2 && T3 && T4) {
			// With Deactivating set, lighting all four opens the doors regardless of order.
			if (good_order || Deactivating) {
				isTriggered = true;
			}else {
				if (wrong_couter == 0) {
					wrong_couter = 30;
				}
			}
		}else {
			if (Deactivating) 
			if (wrong_couter == 0) {
				wrong_couter = 30;
			}
			isTriggered = false;
			good_order = false;
		}

		if (wrong_couter != 0) {
			wrong_couter --;
			if (wrong_couter == 0) {	
				torch1.Deactivate();
				torch2.Deactivate();
				torch3.Deactivate();
				torch4.Deactivate();
			}
		}


		// rot counts degrees swung. The door sound plays only as motion starts, and only once
		// player.T exceeds 5.
		if (isTriggered && rot < 70) {
			if (rot == 0 && GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().T > 5) {
				isTriggered = true;
				AudioClip door = Resources.Load("Door") as AudioClip;
				AudioSource.PlayClipAtPoint(door, Vector3.zero);
			}
			rot ++;
			left.transform.RotateAround (left.transform.parent.position, Vector3.up, -1f);
			right.transform.RotateAround (right.transform.parent.position, Vector3.up, 1f);
		}else if (!isTriggered && rot > 0) {
			if (rot == 70 && GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().T > 5) {
				isTriggered = false;
				AudioClip door = Resources.Load("Door") as AudioClip;
				AudioSource.PlayClipAtPoint(door, Vector3.zero);
			}
			rot --;
			left.transform.RotateAround (left.transform.parent.position, Vector3.up, 1f);
			right.transform.RotateAround (right.transform.parent.position, Vector3.up, -1f);
		}

	}
}
