/*
 * Opens a door pair once a Player-tagged collider enters this trigger: Update, while not paused,
 * activates the boss and plays the Door clip on the first frame, swings both doors each frame,
 * then restores their start positions and destroys this object.
 */
using UnityEngine;

public class MusicOff1 : MonoBehaviour {
	int T = 0;						// タイマー
	bool isTriggered = false;    // プレイヤーが当たったかどうかのフラグ。
	GameObject player;
	public GameObject boss;
	public GameObject left;
	public GameObject right;
	Vector3 posL;
	Vector3 posP;

	void Start() {
		posL = left.transform.position;
		posP = right.transform.position;
	}

	void Update () {
		if (PauseMenu.pause) { // ポーズ中は脱出
			return;
		}
		if (isTriggered) {						// このスクリプトがセットされたオブジェクトが当たったら、
            if (T == 0) {
                boss.SetActive(true);
                AudioClip SE = Resources.Load("Door") as AudioClip;
                AudioSource.PlayClipAtPoint(SE, Vector3.zero);
            }
			// Frames are counted, not seconds, so T runs 0 to 75 and gives 76 one-degree steps.
			left.transform.RotateAround (left.transform.parent.position, Vector3.up, 1f);
			right.transform.RotateAround (right.transform.parent.position, Vector3.up, -1f);
			if(T == 75) {
				if (left != null) {
					left.transform.position = posL;
				}
				if (right != null) {
					right.transform.position = posP;
				}
				Destroy (gameObject);
			}
			T++;
		}
	}

	void OnTriggerEnter(Collider obj) {
		if (obj.tag != "Player") {				// "Player"タグのオブジェクトが当たった時という
			return;
		}
		isTriggered = true;							// 当たったのでフラグを立てる。
		player = obj.gameObject;					// 当たったオブジェクトのGameObjectを保持。
	}
}
