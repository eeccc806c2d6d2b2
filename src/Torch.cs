/*
 * Runs a torch that opens a linked door pair once it and its secondTorch are both lit. Fireballs
 * light it and frostbolts put it out. Activate and Deactivate set the shared isBothActivated flag
 * on both torches. Each torch's Update then turns its own left and right doors one degree per
 * frame, toward 70 or back to 0.
 */
using UnityEngine;

public class Torch : MonoBehaviour {
	public GameObject particles;
	public bool isActive;
	bool isBothActivated=false;
	public Torch secondTorch;
	public GameObject left;
	public GameObject right;
	/// <summary>
	/// posL and posP hold the doors' starting positions. They are restored when rot reaches 70 or
	/// 0, so only the doors' rotation changes overall.
	/// </summary>
	Vector3 posL;
	Vector3 posP;
	int rot=0;
	// Use this for initialization
	void Start () {
		// If several children are named Particle System, the last one found is kept.
		foreach (Transform t in transform) {
			if(t.name=="Particle System")
			{
			particles=t.gameObject;
			}
		}
		particles.SetActive(isActive);
		if(isActive)
		Activate();
		if(left!=null)
		posL=left.transform.position;
		if (right != null)
						posP=right.transform.position;
	}
	void Update()
	{if (PauseMenu.pause == true) {
			return;
				}
		if( isBothActivated && rot!=70)
		{
			rot++;
			if(left!=null)
			left.transform.RotateAround (left.transform.parent.position, Vector3.up, -1);
			if(right!=null)
			right.transform.RotateAround (right.transform.parent.position, Vector3.up, 1);
				if(rot==70)
			{
				if(left!=null)
					left.transform.position=posL;
				if(right!=null)
					right.transform.position=posP;
			}

		}
		else if( !isBothActivated && rot!=0)
		{
			rot--;
			if(left!=null)
			left.transform.RotateAround (left.transform.parent.position, Vector3.up, 1);
			if(right!=null)
			right.transform.RotateAround (right.transform.parent.position, Vector3.up, -1);
			if(rot==0)
			{
				if(left!=null)
					left.transform.position=posL;
				if(right!=null)
					right.transform.position=posP;
			}

		}
	}

	void OnCollisionEnter (Collision c){
	
	}

	void OnTriggerEnter (Collider c) {
				if (c.GetComponent<Fireball> () != null) {
						Activate ();
            }

				if (c.GetComponent<Frostbolt> () != null) {
						// The sound on putting the torch out plays only when both torches were lit
						// and the Player's T exceeds 60.
						if(isActive && secondTorch!=null && secondTorch.isActive && GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().T>60)
						{AudioClip Door = Resources.Load("Door") as AudioClip;
						AudioSource.PlayClipAtPoint(Door, Vector3.zero);}
						Deactivate();
						}
		
	}
	public void Activate()
	{
		isActive=true;
		particles.SetActive(true);
		if (secondTorch == null)
						return;
		if (secondTorch.isActive) {
			// The sound plays only on the change to both lit, not when Activate runs again while
			// the pair is already lit.
			if(!isBothActivated)
			{if( GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().T>5)
				{AudioClip Door = Resources.Load("Door") as AudioClip;
				AudioSource.PlayClipAtPoint(Door, Vector3.zero);}
				}
			isBothActivated=true;
			secondTorch.isBothActivated=true;
				}
	}
	public void Deactivate()
	{
		isBothActivated = false;
		if(secondTorch!=null)
		secondTorch.isBothActivated=false;
		isActive=false;
		particles.SetActive(false);
	}
}
