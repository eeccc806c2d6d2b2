using UnityEngine;

public class Ckeckpoint : MonoBehaviour {

	static public Vector3 POSITION;
	// Use this for initialization
	void Start () {
	}
	
	void OnTriggerEnter(Collider obj) {
		if(obj.tag != "Player") return;
		// Entering a checkpoint overwrites the single shared respawn position, so the last one
		// touched wins.
		POSITION = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
