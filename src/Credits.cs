using UnityEngine;

public class Credits : MonoBehaviour {

	public GameObject camera;
	public GameObject text;
	public Animation anim;
	// Use this for initialization
	void Start () {
		anim = transform.Find("skeleton").GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () {
		camera.transform.RotateAround(transform.position, Vector3.up, -0.1f);
		// The text rolls up 0.6 units every frame, so its speed depends on frame rate.
		text.transform.Translate(new Vector3(0, 0.6f, 0));
		anim.Play("dance");
		// Escape returns to scene 0 from the credits.
		if(Input.GetKey(KeyCode.Escape)) {
			Application.LoadLevel(0);
		}
	}
}
