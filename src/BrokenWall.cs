/*
 * A cracked wall that jitters in place and breaks when the Player object touches it during an
 * earth charge.
 */
using UnityEngine;

public class BrokenWall : MonoBehaviour {

	public GameObject onDestroy;
	bool S = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(PauseMenu.pause) return;
		// Alternating ±0.001 steps make the wall shake without drifting.
		if(S) 
			transform.Translate(0.001f, 0, 0);
		else	
			transform.Translate(-0.001f, 0, 0);
		S = !S;
	}
	
	void OnCollisionEnter(Collision c) {
	}
	
	void OnTriggerEnter(Collider c) {
		// The check uses the object's name, not its tag, and needs a nonzero EARTH_CHARGE.
		if(c.name == "Player" && c.gameObject.GetComponent<Player>().EARTH_CHARGE != 0) {
			if(onDestroy != null)onDestroy.SetActive(true);
			Destroy(gameObject);
		}
	}
}
