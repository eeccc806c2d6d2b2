using UnityEngine;

public class MyCamera : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (PauseMenu.pause) { // ポーズ中は脱出
			return;
		}
		// Horizontal mouse movement times 3 gives degrees of orbit about the parent.
		transform.RotateAround(transform.parent.position, Vector3.up, 3 * Input.GetAxis ("Mouse X"));
	}
}
