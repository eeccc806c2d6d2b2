/*
 * Runs a torch-lit arena encounter. On the first player entry it lights eight torches, starts the
 * arena music and prepares eight hidden mages, one per torch. Each frame a torch stays lit only
 * while its mage exists. Hidden mages are released near the player in pairs. When every torch is
 * out, the boss appears. Once the boss object is gone, the exit doors open and the talisman
 * appears.
 */
using UnityEngine;

public class Arena1 : MonoBehaviour {
	
	public Torch t1;
	public Torch t2;
	public Torch t3;
	public Torch t4;
	public Torch t5;
	public Torch t6;
	public Torch t7;
	public Torch t8;
	public GameObject light;
	private GameObject player;
	private bool isTriggered = false;
	private bool isComplete = false;
	private int magesIn = 0;
	private int T = 0;
	public GameObject enemy_example_warrior;
	public GameObject enemy_example_mage;
	public GameObject left;
	public GameObject right;
	public GameObject talisman;
	public GameObject boss;
	bool bossIsDeath = false;
	
	/// <summary>
	/// Slot i belongs to torch i+1. A slot reads null once its mage has been destroyed, which is
	/// what puts that torch out.
	/// </summary>
	GameObject[] mages = new GameObject[8];
	void OnTriggerEnter(Collider obj) {
		// Both guards make the setup run at most once, on the first contact with the player.
		if(obj.tag != "Player") return;
		if(isTriggered) return;
		isTriggered = true;
		t1.Activate ();
		t2.Activate ();
		t3.Activate ();
		t4.Activate ();
		t5.Activate ();
		t6.Activate ();
		t7.Activate ();
		t8.Activate ();
		light.SetActive(true);
		
		obj.GetComponent<AudioSource>().clip = Resources.Load("Arena1") as AudioClip;
		obj.GetComponent<AudioSource>().Play();
		obj.GetComponent<AudioSource>().volume = 1;
		player = obj.gameObject;
		for(int i = 0; i < 8; i++) {
			// The mages are made inactive at the arena centre. Update later moves them and
			// switches them on.
			mages[i] = Instantiate(enemy_example_mage, transform.position, new Quaternion()) as GameObject;
			mages[i].SetActive(false);
			mages[i].GetComponent<Enemy2>().fury = true;
		}
	}
	
	void Start () {
		for (int i = 0; i < 8; i++) mages[i] = null;
	}
	// Update is called once per frame
	void Update () {
		if(PauseMenu.pause) return;
		if(isComplete) {
			t1.Activate ();
			t2.Activate ();
			t3.Activate ();
			t4.Activate ();
			t5.Activate ();
			t6.Activate ();
			t7.Activate ();
			t8.Activate ();
			light.GetComponent<Light>().intensity = 5;
			if(bossIsDeath) return;
			++T;
			if(boss == null) {
				left.transform.RotateAround(left.transform.parent.position, Vector3.up, 70);
				right.transform.RotateAround(right.transform.parent.position, Vector3.up, -70);
				AudioClip a = Resources.Load("Door") as AudioClip;
				AudioSource.PlayClipAtPoint(a, Vector3.zero);
				bossIsDeath = true;
				talisman.SetActive(true);
			} else if(T%1000 == 0) {
				// The loop runs once, so one mage spawns every 1000 frames while the boss lives.
				for(int i = 0; i < 1; i++) {
					// A random angle in whole degrees is turned into radians, then the mage is
					// placed on a circle of radius 5 around the player.
					float alfa = UnityEngine.Random.Range(0, 360) * Mathf.PI / 180;
					Vector3 position = new Vector3(player.transform.position.x + 5 * Mathf.Sin(alfa), 0.5f, player.transform.position.z + 5 * Mathf.Cos(alfa));
					GameObject mage = Instantiate(enemy_example_mage, position, new Quaternion()) as GameObject;
					mage.GetComponent<Enemy2>().fury = true;
				}
			}
			return;
		}
		if(isTriggered) {
			++T;
			// A torch stays lit until its mage is destroyed. Before release the mages are inactive
			// but not null, so their torches stay lit.
			if(mages[0] != null) t1.Activate(); else t1.Deactivate();
			if(mages[1] != null) t2.Activate(); else t2.Deactivate();
			if(mages[2] != null) t3.Activate(); else t3.Deactivate();
			if(mages[3] != null) t4.Activate(); else t4.Deactivate();
			if(mages[4] != null) t5.Activate(); else t5.Deactivate();
			if(mages[5] != null) t6.Activate(); else t6.Deactivate();
			if(mages[6] != null) t7.Activate(); else t7.Deactivate();
			if(mages[7] != null) t8.Activate(); else t8.Deactivate();
			int active = 0;
			if(t1.isActive) ++active;
			if(t2.isActive) ++active;
			if(t3.isActive) ++active;
			if(t4.isActive) ++active;
			if(t5.isActive) ++active;
			if(t6.isActive) ++active;
			if(t7.isActive) ++active;
			if(t8.isActive) ++active;
			// Brightness scales with lit torches, for example 4 lit gives 5·4/8 = 2.5.
			light.GetComponent<Light>().intensity = 5.0f*active/8;
			// All eight mages gone means the phase is won. From the next frame the isComplete
			// branch takes over.
			if(active == 0) {
				boss.SetActive(true);
				isComplete = true;
			}
			if(T == 500) {
				// With i = 0, 2, 4, 6, 8 this places five warriors at 72-degree steps on a circle
				// of radius 7 around the arena.
				for(int i = 0; i < 10; i += 2) {
					Vector3 position = new Vector3(transform.position.x + 7*Mathf.Sin(i*Mathf.PI/5), 0.5f, transform.position.z + 7*Mathf.Cos(i*Mathf.PI/5));
					GameObject enemy = Instantiate(enemy_example_warrior, position, new Quaternion()) as GameObject;
					enemy.GetComponent<Enemy1>().fury = true;
				}
			} else if(T%1000 == 0 && T != 0 && magesIn != 8) {
				// With i = 0 and 2 the loop runs twice, releasing two mages per wave.
				for(int i = 0; i < 3; i += 2) {
					float alfa = UnityEngine.Random.Range(0, 360) * Mathf.PI / 180;
					Vector3 position = new Vector3(player.transform.position.x + 5 * Mathf.Sin(alfa), 0.5f, player.transform.position.z + 5 * Mathf.Cos(alfa));
					mages[magesIn].gameObject.SetActive(true);
					mages[magesIn].transform.position = position;
					++magesIn;
				}
			}
		} else {
			t1.Deactivate();
			t2.Deactivate();
			t3.Deactivate();
			t4.Deactivate();
			t5.Deactivate();
			t6.Deactivate();
			t7.Deactivate();
			t8.Deactivate();
		}
	}
}
