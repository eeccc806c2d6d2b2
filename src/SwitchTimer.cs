/*
 * Swings a pair of doors open when something enters the trigger, holds them, then swings them shut
 * and rearms. Each unpaused frame turns left, right and the hajha child by one degree, so opening
 * and closing each take 75 frames, with a TIME-frame hold in between.
 */
using UnityEngine;
using UnityEngine.UI;


public class SwitchTimer : MonoBehaviour {
	
	public GameObject left;
	public GameObject right;

	bool isTriggered = false;
	bool opening=false;


	/// <summary>
	/// T counts the degrees still to open. It falls from 75 to 0 while opening and climbs back to
	/// 75 while closing, and at 75 the trigger rearms.
	/// </summary>
	int time, T=75;
	public int TIME=60;
	
	GameObject hajha;		
	// Use this for initialization
	void Start () {
		hajha = transform.Find ("model").Find ("hajha").gameObject;
	}
	
	void OnTriggerEnter() {
		if (isTriggered == false) {
			isTriggered = true;
			opening = true;
			// The door sound plays only when the Player component's T exceeds 5.
			if(GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().T>5)
			{AudioClip Door = Resources.Load("Door") as AudioClip;
			AudioSource.PlayClipAtPoint(Door, Vector3.zero);}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (PauseMenu.pause == true) {
			return;
				}

		if (isTriggered == true) {
			if(opening==true)
			{T--;
				left.transform.RotateAround (left.transform.parent.position, Vector3.up, -1);
				right.transform.RotateAround (right.transform.parent.position, Vector3.up, 1);
				hajha.transform.RotateAround (hajha.transform.parent.position, Vector3.left, 1);
				if(T==0)
				{opening=false;
				time=TIME;}
			}
			else
				{if(time==0)
				{T++;

						left.transform.RotateAround (left.transform.parent.position, Vector3.up, 1);
						right.transform.RotateAround (right.transform.parent.position, Vector3.up, -1);
						hajha.transform.RotateAround (hajha.transform.parent.position, Vector3.left, -1);
					if(T==75)
					{isTriggered = false;

					}
				}
				else{
					time--;
				}
				}
		
		}
	}

}
