using UnityEngine;

public class GoToCredits : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// A collider tagged Player loads scene index 2 from the build settings.
	/// </summary>
	void OnTriggerEnter(Collider obj) {
		if (obj.tag == "Player") {
			Application.LoadLevel (2);
		}
	}
}
