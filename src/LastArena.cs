/*
 * A one-shot arena event: the first time the player enters the trigger, it lights the arena and
 * switches the player's audio clip. Frames are counted from then. Frame 500 activates the boss and
 * five enemies. After that, every 600th frame spawns one extra enemy 5 units from the player,
 * alternating mage and warrior, with fury set.
 */
using UnityEngine;

public class LastArena : MonoBehaviour {

	public GameObject light;
	GameObject player;
	bool isTriggered;

	int T;

	bool mage;
	public GameObject boss;

	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	public GameObject enemy5;

	public GameObject warr_ex;
	public GameObject mage_ex;
	bool bossIsDeath;


	void OnTriggerEnter(Collider obj) {
		if (obj.tag != "Player") {
			return;
		}
		
		if (isTriggered) {
			return;
		}
		
		isTriggered = true;
		light.SetActive(true);

		obj.GetComponent<AudioSource>().clip = Resources.Load("Arena1") as AudioClip;
		obj.GetComponent<AudioSource>().Play();
		obj.GetComponent<AudioSource>().volume = 1;
		player = obj.gameObject;


	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (PauseMenu.pause) {
			return;
		}
		if (isTriggered) {
			T ++;

			if (T == 500) {
				boss.SetActive (true);
				enemy1.SetActive(true);
				enemy2.SetActive(true);
				enemy3.SetActive(true);
				enemy4.SetActive(true);
				enemy5.SetActive(true);

			} else if (T % 600 == 0 && T != 0) {
				for (int i = 0; i < 1; i ++) {
					// Random.Range with int arguments yields whole degrees from 0 to 359. These
					// are converted to radians to place the spawn on a circle of radius 5 at
					// height 0.5.
					float angl = Random.Range (0, 360) * Mathf.PI / 180;
					Vector3 vec = new Vector3 (player.transform.position.x + 5 * Mathf.Sin (angl), 0.5f, player.transform.position.z + 5 * Mathf.Cos (angl));
					GameObject G;
					if (mage) {
						G = Instantiate (mage_ex, vec, new Quaternion ()) as GameObject;
						G.GetComponent<Enemy2> ().fury = true;
					} else {
						G = Instantiate (warr_ex, vec, new Quaternion ()) as GameObject;
						G.GetComponent<Enemy1> ().fury = true;
					}
					
					mage = !mage;
				}
			}
		}
	}
}
