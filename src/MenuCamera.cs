/*
 * Main menu. A camera orbits its parent, three logos cross-fade in a loop, and a cursor texture
 * circles the screen centre at an angle set by axis input or mouse position. OnGUI draws the
 * cursor, converts the angle to whole degrees and highlights one of four sectors. On confirm,
 * Update reads angle_in_d as OnGUI last computed it. Right selects English text, top starts level
 * 1, left selects Polish text and bottom quits.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuCamera : MonoBehaviour {

	GameObject cam;
	public Texture2D tex;
	public Texture2D choose_tex;
	float angle;
	int angle_in_d;

	private RawImage raw1;
	private RawImage raw2;
	private RawImage raw3;

	private Vector3 mouseLastPos;

	int T;
	// Use this for initialization
	void Start () {
		cam = transform.FindChild("Camera").gameObject;
		raw1 = GameObject.Find("Canvas").transform.Find("Logo1").gameObject.GetComponent<RawImage>();
		raw2 = GameObject.Find("Canvas").transform.Find("Logo2").gameObject.GetComponent<RawImage>();
		raw3 = GameObject.Find("Canvas").transform.Find("Logo3").gameObject.GetComponent<RawImage>();
		raw1.color = new Color(1, 1, 1, 1);
		raw2.color = new Color(1, 1, 1, 0);
		raw3.color = new Color(1, 1, 1, 0);

		mouseLastPos = Input.mousePosition;

	}
	
	// Update is called once per frame
	void Update () {
		cam.transform.RotateAround (cam.transform.parent.position, Vector3.up, -0.2f);

		Screen.lockCursor = false;

		// Holding Enter or the left button acts on every frame it is held. Sectors are 60 degrees
		// wide with 30-degree gaps between them, where nothing happens.
		if (Input.GetKey (KeyCode.Return) || Input.GetMouseButton(0)) {
			if (angle_in_d <30 || angle_in_d > 330) {
				GameObject.Find("Canvas").transform.FindChild("TextSTART").GetComponent<UnityEngine.UI.Text>().text = "         Start Game";
				GameObject.Find("Canvas").transform.FindChild("TextEND").GetComponent<UnityEngine.UI.Text>().text = "             Exit";
				GameObject.Find("PlayerPref").GetComponent<PlayerPref>().PL = false;
			} else if (angle_in_d > 60 && angle_in_d < 120) {
				PauseMenu.pause = false;
				Application.LoadLevel (1);
			} else if (angle_in_d > 150 && angle_in_d < 210) {
				GameObject.Find("Canvas").transform.FindChild("TextSTART").GetComponent<UnityEngine.UI.Text>().text = "       Rozpocznij Gre";
				GameObject.Find("Canvas").transform.FindChild("TextEND").GetComponent<UnityEngine.UI.Text>().text = "           Wyjscie";
				GameObject.Find("PlayerPref").GetComponent<PlayerPref>().PL = true;
			} else if (angle_in_d > 240 && angle_in_d < 300) {
				Application.Quit();
			}
		}

		float Ah = Input.GetAxis("Horizontal");
		float Av = Input.GetAxis("Vertical");
		
		if (Mathf.Abs (Ah) < 0.1f)
			Ah = 0;
		
		if (Mathf.Abs (Av) < 0.1f)
			Av = 0;

		// Axis input takes priority. The mouse steers only when both axes are in the 0.1 dead zone
		// and the pointer moved more than 0.1 since the last frame, so a still mouse leaves the
		// angle unchanged.
		if (Ah != 0 || Av != 0) {
			angle = Mathf.Atan2(Av, Ah);
		}
		else {
			Vector3 d = Input.mousePosition - mouseLastPos;
			if (d.magnitude > 0.1f) {
				Vector3 mp = Input.mousePosition;
				Ah = mp.x - Screen.width / 2;
				Av = Input.mousePosition.y - Screen.height / 2;

				if (Mathf.Abs (Ah) < 0.1f)
					Ah = 0;
				
				if (Mathf.Abs (Av) < 0.1f)
					Av = 0;
				
				if (Ah != 0 || Av != 0) {
					angle = Mathf.Atan2(Av, Ah);
				}
			}
		}
		mouseLastPos = Input.mousePosition;

		T ++;
		// T drives a 2700-frame cycle of nine 300-frame steps, in which each logo in turn fades
		// in, holds and fades out. Example: T = 1050 gives raw2 an alpha of (1050 - 900) / 300 =
		// 0.5.
		if (T < 300) {
			raw1.color = new Color(1, 1, 1, T / 300.0f);
		}else if (T < 600) {
			raw1.color = new Color(1, 1, 1, 1);
		}else if (T < 900) {
			raw1.color = new Color(1, 1, 1, (900 - T) / 300.0f);
		}else if (T < 1200) {
			raw2.color = new Color(1, 1, 1, (T - 900) / 300.0f);
		}else if (T < 1500) {
			raw2.color = new Color(1, 1, 1, 1);
		}else if (T < 1800) {
			raw2.color = new Color(1, 1, 1, (1800 - T) / 300.0f);
		}else if (T < 2100) {
			raw3.color = new Color(1, 1, 1, (T - 1800) / 300.0f);
		}else if (T < 2400) {
			raw3.color = new Color(1, 1, 1, 1);
		}else if (T < 2700) {
			raw3.color = new Color(1, 1, 1, (2700 - T) / 300.0f);
		}else {
			T = 0;
		}
	}

	void OnGUI() 
	{
		Vector2 v;
		v.x = Mathf.Cos (angle) * 70 + Screen.width / 2;

		// GUI y grows downward, so the sine is negated to put positive angles above the centre.
		v.y = - Mathf.Sin (angle) * 70 + Screen.height / 2;
		GUI.DrawTexture(new Rect(v.x - 30, v.y - 40, 60, 80), tex);

		// angle is brought from Atan2's range of -pi to pi into 0 to 2pi before conversion. For
		// example, -pi/2 becomes 3pi/2, which is 270 degrees, the Exit sector.
		if (angle < 0) {
			angle = Mathf.PI * 2 + angle;
		}

		angle_in_d = (int)(angle * 180 / Mathf.PI);

		if (angle_in_d <30 || angle_in_d > 330) {
			GUI.DrawTexture(new Rect(Screen.width / 2 + 100, Screen.height / 2 - 30, 200, 60), choose_tex);
		} else if (angle_in_d > 60 && angle_in_d < 120) {
			GUI.DrawTexture(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 160, 200, 60), choose_tex);
		} else if (angle_in_d > 150 && angle_in_d < 210) {
			GUI.DrawTexture(new Rect(Screen.width / 2 - 300, Screen.height / 2 - 30, 200, 60), choose_tex);
		} else if (angle_in_d > 240 && angle_in_d < 300) {
			GUI.DrawTexture(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 100, 200, 60), choose_tex);
		}



	}
}
