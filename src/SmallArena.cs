/*
 * Runs a three-wave arena encounter that a timer paces once the player first enters the trigger.
 * On entry it switches the player's music to "Arena1" and starts counting frames. It releases
 * enemy1 at frame 500, enemies 2 and 3 at 700, and enemies 4 to 6 at 900. Between waves the count
 * is held until the earlier wave is destroyed. Clearing the last wave enables t1 and t2 and
 * removes the arena.
 */
using UnityEngine;

public class SmallArena : MonoBehaviour {

	public GameObject t1;
	public GameObject t2;
	private GameObject player;
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	public GameObject enemy5;
	public GameObject enemy6;
	private bool isTriggered=false;
	private int T=0;
	void OnTriggerEnter(Collider obj)
	{
		// Only the first entry of a "Player"-tagged collider counts.
		if (obj.tag != "Player") {
			return;
		}
		if(isTriggered)
		{
			return;
		}
		isTriggered=true;
		obj.GetComponent<AudioSource>().clip = Resources.Load("Arena1") as AudioClip;
		obj.GetComponent<AudioSource>().Play();
		obj.GetComponent<AudioSource>().volume = 1;
		player = obj.gameObject;
	}
		
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(PauseMenu.pause)
		{
			return;
		}
	if(isTriggered)
		{
			if(T==500)
			{
				enemy1.SetActive(true);
			}
			else if(T>500 && enemy1!=null)
			{
				T=600;
			}
			if(T==700)
			{
				enemy2.SetActive(true);
				enemy3.SetActive(true);
			}
			else if(T>700 && (enemy2!=null || enemy3!=null))
			{
				T=800;
			}
			if(T==900)
			{
				enemy4.SetActive(true);
				enemy5.SetActive(true);
				enemy6.SetActive(true);
			}
			T++;
			// Enemies 4 to 6 are inactive but not null before their wave, so this holds until all
			// three are destroyed.
			if(enemy4==null&&enemy5==null&&enemy6==null)
			{
				t1.SetActive(true);
				t2.SetActive(true);
				Destroy(this.gameObject);
			}
		}
	}
}
