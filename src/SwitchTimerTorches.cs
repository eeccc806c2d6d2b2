/*
 * Opens a door pair while both torches are lit during a TIME-frame window, which starts when
 * something enters the trigger. Outside that window, each unpaused frame puts both torches out and
 * swings the doors back one degree.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchTimerTorches : MonoBehaviour {
	
	public Torch T1;
	public Torch T2;
	public GameObject left;
	public GameObject right;


	bool isTriggered = false;
	bool opening=false;


	
	/// <summary>
	/// rot tracks the degrees opened. It is capped at 70 while opening and walked back to 0 when
	/// closing.
	/// </summary>
	int time, rot=0, T=75;
	public int TIME=60;
	
	// Use this for initialization
	void Start () {

	}
	
	void OnTriggerEnter() {
		if (isTriggered == false) {
			isTriggered = true;
			time=TIME;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (PauseMenu.pause == true) {
			return;
		}
		if (isTriggered == true) {
			
			// Doors advance only on frames where both torches are lit, so the window can run out
			// before they fully open.
			if(T1.isActive && T2.isActive && rot!=70 )
			{
				left.transform.RotateAround (left.transform.parent.position, Vector3.up, -1);
				right.transform.RotateAround (right.transform.parent.position, Vector3.up, 1);
				rot++;
			}
			time--;
			if (time == 0) {
				isTriggered=false;
			
			}
		}
		else{
			T1.Deactivate();
			T2.Deactivate();
			if(rot!=0)
			{left.transform.RotateAround (left.transform.parent.position, Vector3.up, 1);
				right.transform.RotateAround (right.transform.parent.position, Vector3.up, -1);
				rot--;

			}
		}
	}
	
}
