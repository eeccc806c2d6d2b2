/*
 * Opens doors while each torch's isActive matches its torchNS target flag, and closes them as soon
 * as any differs. Entering the trigger, when no press is in progress, turns all four torches off
 * and starts a 140-frame press animation. For the first 70 frames hajha tilts one way, then it
 * tilts back.
 */
using UnityEngine;

public class FourTorchesTrueFalse : MonoBehaviour {

	public bool Deactivating;
	public Torch torch1;
	public bool torch1S;
	public Torch torch2;
	public bool torch2S;
	public Torch torch3;
	public bool torch3S;
	public Torch torch4;
	public bool torch4S;
	public GameObject left;
	public GameObject right;
	bool isTriggered;
	int rot;

	int pushed;

	GameObject hajha;

	void OnTriggerEnter() 
	{
		// pushed doubles as a lock: while it counts down from 140, further trigger entries are
		// ignored.
		if (pushed == 0) {
			torch1.Deactivate();
			torch2.Deactivate();
			torch3.Deactivate();
			torch4.Deactivate();

			pushed = 140;
		}
	}

	// Use this for initialization
	void Start () {
		if (transform.Find("model") != null) {
			// hajha is found only when a "model" child exists; without it Update skips the press
			// animation.
			hajha = transform.Find("model").Find("hajha").gameObject;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (PauseMenu.pause) {
			return;
		}

		if (pushed != 0) {
			if (hajha != null && pushed > 70) {
				hajha.transform.RotateAround (hajha.transform.parent.position, Vector3.left, -1f);
			} else if (hajha != null) {
				hajha.transform.RotateAround (hajha.transform.parent.position, Vector3.left, 1f);
			}
			pushed --;
		}

		bool T1 = torch1.isActive;
		bool T2 = torch2.isActive;
		bool T3 = torch3.isActive;
		bool T4 = torch4.isActive;
		// The match is checked every frame, so the doors follow the torch states live.
		if (T1 == torch1S && T2 == torch2S && T3 == torch3S && T4 == torch4S) {
			isTriggered = true;
		}else {
			isTriggered = false;
		}

		// rot moves between 0 and 70, one degree per frame. The door sound plays at the start of
		// the opening swing once player.T exceeds 5.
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
				isTriggered = true;
				AudioClip door = Resources.Load("Door") as AudioClip;
				AudioSource.PlayClipAtPoint(door, Vector3.zero);
			}
			rot --;
			left.transform.RotateAround (left.transform.parent.position, Vector3.up, 1f);
			right.transform.RotateAround (right.transform.parent.position, Vector3.up, -1f);
		}

	}
}
