/*
 * When the player hits an object tagged Cart, it is untagged, handed to physics, counted in
 * CarrotCount, loses its Arrow and plays AudioScript clip 11.
 */
using UnityEngine;

public class WheelBehaviour : MonoBehaviour {
	private AudioScript mAudioScript;
	public GameObject Arrow;
	void Start () {
		mAudioScript=GameObject.Find ("HudCamera").GetComponent<AudioScript>();
	}
	
	
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag=="Player")
		{
			if(this.gameObject.tag=="Cart")
			{
				
				// Untagging first makes any later collision skip this block, so each cart counts
				// only once.
				this.gameObject.tag="Untagged";
				
				this.gameObject.GetComponent<Rigidbody>().isKinematic=false;
				StaticVariables.CarrotCount++;
				Destroy(Arrow,.2f);
				mAudioScript.playMusic(11);
			}
		}
		
	}
}
