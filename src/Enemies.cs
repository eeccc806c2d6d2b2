/*
 * Holds shared enemy state: HP, the hit-stun timer and burn and freeze timers. Enemy scripts read
 * this state to choose their behaviour. Damage sets the timers, and Update counts them down each
 * frame while showing the flame and ice effects.
 */
using UnityEngine;

public class Enemies : MonoBehaviour {
	
	public int HP;
	/// <summary>
	/// Frames of hit-stun left, set to 45 on each hit.
	/// </summary>
	public int hit_time;
	public int BURN_TIME;
	public int FREEZE;
	GameObject flames;
	GameObject iceShards;

	public bool isTargetable = true;
	private Color oryginalColor;
	
	public void setHP(int hp) {
		HP = hp;
	}
	
	// Use this for initialization
	void Start () {
		flames = transform.Find("Flames").gameObject;
		iceShards = transform.Find("Ice").gameObject;
	}
	
	/// <summary>
	/// Element 1 sets burning for 120 frames and element 3 sets freezing for 60. Any other element
	/// only deals damage.
	/// </summary>
	public void Damage(int i, int element) {
		if(PauseMenu.pause) return;
		HP-= i;
		hit_time = 45;
		if(HP <= 0) isTargetable = false;
		if(element == 1) BURN_TIME = 120;
		else if(element == 3) FREEZE = 60;
	}
	
	// Update is called once per frame
	void Update () {
		// The hit-stun timer is held while the enemy is frozen.
		if(hit_time != 0 && FREEZE == 0) hit_time--;
		if(BURN_TIME != 0) {
			// One HP is lost every 6 frames, so a full 120-frame burn costs 20 HP.
			if(BURN_TIME % 6 == 0) {HP--; if(HP <= 0) isTargetable = false;}
			--BURN_TIME;
			flames.SetActive(true);
		} else {
			flames.SetActive(false);
		}
		if(FREEZE != 0) {
			--FREEZE;
			iceShards.SetActive(true);
			// The three shard pieces appear 5, 10 and 15 frames into the freeze. In the last 9
			// frames the ice sinks 0.3 per frame.
			if(FREEZE == 55) {
				iceShards.transform.Find("IceShards").Find("1").gameObject.SetActive(true);
			} else if(FREEZE == 50) {
				iceShards.transform.Find("IceShards").Find("2").gameObject.SetActive(true);
			} else if(FREEZE == 45) {
				iceShards.transform.Find("IceShards").Find("3").gameObject.SetActive(true);
			} else if(FREEZE < 10) {
				iceShards.transform.Translate(new Vector3(0, -0.3f, 0));
			}
			// On thaw, the shards are hidden and snapped back onto the enemy, ready for the next
			// freeze.
			if (FREEZE == 0) {
				iceShards.transform.Find("IceShards").Find("1").gameObject.SetActive(false);
				iceShards.transform.Find("IceShards").Find("2").gameObject.SetActive(false);
				iceShards.transform.Find("IceShards").Find("3").gameObject.SetActive(false);
				iceShards.transform.position = transform.position;
			}
		} else {
			iceShards.SetActive(false);
		}
	}
}
