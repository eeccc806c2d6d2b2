/*
 * Runs an Escape-toggled pause menu through the static pause flag, which other scripts read to
 * skip their Update. OnGUI toggles pause, time scale and the menu objects on each new Escape
 * press, and draws a cursor on a 70-pixel circle around screen centre. Update sets the cursor
 * angle from W or S and, on Enter, acts on the degree value OnGUI last computed.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {
	public static bool pause = false;
	private bool wasESCPushed = false;
	public Texture2D tex;
	public Texture2D choose_tex;
	private float angle = 0;						// 自機の角度
	private float angle_in_d = 0;					// angle is rad, angle_in_dはdegree
	public GameObject text1;
	public GameObject text2;
	public GameObject text3;
	public GameObject panel;
	private Vector3 mouseLastPos;
	
	void Start () {

	}

	void Update () {
		if (!pause) { // ポーズ中でなければ脱出
			return;
		}
		float x = Input.GetAxis("Horizontal");
		float y = Input.GetAxis("Vertical");
		if (Input.GetKey (KeyCode.W)) {
			angle = Mathf.Atan2(1, 0);
		} else if (Input.GetKey (KeyCode.S)) {
			angle = Mathf.Atan2(-1, 0);
		}
		if (Input.GetKey (KeyCode.Return)) { // Enterキー押された時
			if (angle_in_d > 60 && angle_in_d < 120) {
				pause = false;
				Time.timeScale = 1;
				text1.SetActive(false);
				text2.SetActive(false);
				text3.SetActive(false);
				panel.SetActive(false);
			} else if (angle_in_d > 240 && angle_in_d < 300) {
				// Time scale and pause must be restored before loading, otherwise the new scene
				// starts frozen.
				pause = false;
				Time.timeScale = 1;
				Application.LoadLevel (0);
			}
		}

		mouseLastPos = Input.mousePosition; // 記録
	}
	
	void OnGUI () {
		// wasESCPushed keeps the previous call's key state, so a held Escape toggles only once.
		if (Input.GetKey (KeyCode.Escape) && !wasESCPushed) {
			pause = !pause;
			Time.timeScale = (pause ? 0 : 1);	// ポーズ中なら時間を止める。
			text1.SetActive(pause);
			text2.SetActive(pause);
			text3.SetActive(pause);
			panel.SetActive(pause);
		}
		wasESCPushed = Input.GetKey (KeyCode.Escape);

		if (pause) {		// ポーズ中なら自機を表示
			Vector2 mypos = new Vector2(); // 自機の中心座標
			mypos.x = Mathf.Cos(angle) * 70 + Screen.width / 2;
			mypos.y = -Mathf.Sin(angle) * 70 + Screen.height / 2;

			GUI.DrawTexture(new Rect(mypos.x-30, mypos.y-40, 60, 80), tex);
			
			// Atan2(-1, 0) gives -π/2, and adding 2π makes it 3π/2, so angle_in_d becomes 270,
			// inside the 240–300 band that loads scene 0; W gives 90, inside the resume band.
			if (angle < 0) {
				angle = Mathf.PI * 2 + angle;
			}
			angle_in_d = (int)(angle * 180 / Mathf.PI);

			if (angle_in_d > 60 && angle_in_d < 120) {
				GUI.DrawTexture(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 160, 200, 60), choose_tex);
			}
			if (angle_in_d > 240 && angle_in_d < 300) {
				GUI.DrawTexture(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 100, 200, 60), choose_tex);
			}
		}
	}
}
