/*
 * Swings a pair of doors open once, after something enters its trigger when the player's T counter
 * is past 5, which is after the fade-in. Over 75 frames it rotates left by -1 degree and right by
 * +1 degree per frame around their parents. Then it restores their starting positions while
 * keeping the turned rotation.
 */
using UnityEngine;

public class Switch : MonoBehaviour {
	public GameObject left;
	public GameObject right;
	private int T = 75;
	private Vector3 posL;
	private Vector3 posP;
	private bool isTriggered = false;

	// Use this for initialization
	void Start () {
		posL = left.transform.position;
		posP = right.transform.position;
	}
	void OnTriggerEnter()
	{
		// Later entries are ignored once the switch has fired, and entries before the player's T
		// exceeds 5 are ignored too.
		if(!isTriggered )
		if( GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().T>5 )
		{
			isTriggered = true;
			AudioClip sound = Resources.Load("Door") as AudioClip;
			AudioSource.PlayClipAtPoint(sound, Vector3.zero);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(PauseMenu.pause)
		{
			return;
		}
		if(isTriggered && T!=0)
		{
			T--;
			left.transform.RotateAround(left.transform.parent.position, new Vector3(0,1,0), -1);
			right.transform.RotateAround(right.transform.parent.position, new Vector3(0,1,0), 1);
			if(T==0)
			{
				left.transform.position=posL;
				right.transform.position=posP;
			}
		}
	}
}
