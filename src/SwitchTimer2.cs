/*
 * Runs the same open, hold and close cycle as SwitchTimer, but drives two pairs of doors instead
 * of one pair plus a lever child. Entering the trigger starts a cycle only when none is running.
 * Later entries are ignored until T is back at 75.
 */
using UnityEngine;
using UnityEngine.UI;


public class SwitchTimer2 : MonoBehaviour {
	
	public GameObject left1;
	public GameObject right1;
	public GameObject left2;
	public GameObject right2;
	

	bool isTriggered = false;
	bool opening=false;
	

	/// <summary>
	/// With the defaults, T falls from 75 to 0 over 75 frames, turning each door 75 degrees. Then
	/// time counts 60 frames down, and then T climbs back to 75 as the doors close.
	/// </summary>
	int time, T=75;
	public int TIME=60;
	
	
	// Use this for initialization
	void Start () {

	}
	
	void OnTriggerEnter() {
		if (isTriggered == false) {
			isTriggered = true;
			opening = true;
			if(GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().T>5)
			{AudioClip Door = Resources.Load("Door") as AudioClip;
			AudioSource.PlayClipAtPoint(Door, Vector3.zero);}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Paused frames freeze the whole cycle, so every count here is in unpaused frames.
		if (PauseMenu.pause == true) {
			return;
		}
		if (isTriggered == true) {
			if(opening==true)
			{T--;
				left1.transform.RotateAround (left1.transform.parent.position, Vector3.up, -1);
				right1.transform.RotateAround (right1.transform.parent.position, Vector3.up, 1);
				left2.transform.RotateAround (left2.transform.parent.position, Vector3.up, -1);
				right2.transform.RotateAround (right2.transform.parent.position, Vector3.up, 1);
				if(T==0)
				{opening=false;
					time=TIME;}
			}
			else
			{if(time==0)
				{T++;
					left1.transform.RotateAround (left1.transform.parent.position, Vector3.up, 1);
					right1.transform.RotateAround (right1.transform.parent.position, Vector3.up, -1);
					left2.transform.RotateAround (left2.transform.parent.position, Vector3.up, 1);
					right2.transform.RotateAround (right2.transform.parent.position, Vector3.up, -1);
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
