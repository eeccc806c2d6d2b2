/*
 * Shows a tutorial message on screen while the player is inside this trigger, or from the moment
 * activate is called until the player next leaves. PL selects messagePL over message. It is read
 * once from a PlayerPref object if one exists, and is otherwise false.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour {
	public string message;
	public string messagePL;
	bool isCollided = false;
	int T=0;
	// Use this for initialization

	bool PL;
	void Start () {
				if (GameObject.Find ("PlayerPref") != null)
						PL = GameObject.Find ("PlayerPref").GetComponent<PlayerPref> ().PL;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter( Collider c ){
		
		if (c.GetComponent<Player> () != null)
			isCollided = true;
	}
	void OnTriggerExit( Collider c ){
		
		if (c.GetComponent<Player> () != null)
			isCollided = false;
	}

	public void activate(){
		isCollided=true;
	}
	
	void OnGUI() {
		if (isCollided==true) {
						// While paused the text is hidden, but T still increments.
						if (PauseMenu.pause == true) {
								return;
						}
						GUI.color = Color.white;

			if(PL==false)
			{
			// Four black copies, each offset 3 pixels diagonally, form an outline behind the white
			// text drawn last. The box sits 200 pixels in from each side edge, with its top 300
			// pixels above the bottom of the screen.
			GUI.Label(new Rect(197, Screen.height-297, Screen.width-400, 350),"<color=black><size=40>"+message+"</size></color>");
			GUI.Label(new Rect(203, Screen.height-297, Screen.width-400, 350),"<color=black><size=40>"+message+"</size></color>");
			GUI.Label(new Rect(197, Screen.height-303, Screen.width-400, 350),"<color=black><size=40>"+message+"</size></color>");
			GUI.Label(new Rect(203, Screen.height-303, Screen.width-400, 350),"<color=black><size=40>"+message+"</size></color>");
			GUI.Label(new Rect(200, Screen.height-300, Screen.width-400, 350),"<color=white><size=40>"+message+"</size></color>");
			}
			else
			{
			GUI.Label(new Rect(197, Screen.height-297, Screen.width-400, 350),"<color=black><size=40>"+messagePL+"</size></color>");
			GUI.Label(new Rect(203, Screen.height-297, Screen.width-400, 350),"<color=black><size=40>"+messagePL+"</size></color>");
			GUI.Label(new Rect(197, Screen.height-303, Screen.width-400, 350),"<color=black><size=40>"+messagePL+"</size></color>");
			GUI.Label(new Rect(203, Screen.height-303, Screen.width-400, 350),"<color=black><size=40>"+messagePL+"</size></color>");
			GUI.Label(new Rect(200, Screen.height-300, Screen.width-400, 350), "<color=white><size=40>"+messagePL+"</size></color>");
			}
			
		}
		T++;
	}
}
