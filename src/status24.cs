/*
 * Plays this enemy's death once the shared static MSPFps.isdie24 is raised. Update stops attack2
 * and crawl, plays fallBack, disables the patrol and hit scripts, and starts stops to remove the
 * object. checkaudio, restored by SoliderHitPlayer after two seconds, lets sound and a score point
 * happen only once in that window.
 */
using UnityEngine;
using System.Collections;

public class status24 : MonoBehaviour {
	
	public PatrolBehavior patrolBehaviour;
	public MarineTroopHitDownToRun marine;
	public ActivationCodeHitDown activHit;
	public GameObject model;
	public AudioClip zombieAttack1;
	public bool checkaudio=true;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if ( MSPFps.isdie24) {
			
			gameObject.animation.Stop("attack2");
			gameObject.animation.Stop("crawl");
			animation.Play ("fallBack",PlayMode.StopAll);
	
			patrolBehaviour.enabled =false;
			marine.enabled =false;
			activHit.enabled =false;
			
			StartCoroutine(stops());
			// Clearing the flag and e24 here means the next frame skips the death block.
			MSPFps.isdie24=false;
			MSPFps.e24=0;
			if(checkaudio)
			{
				PlayAudioClip(zombieAttack1, transform.position, 1f);
				GamePlay.score++;
				checkaudio=false;
				Invoke("SoliderHitPlayer",2f);
			}
		}
		
	}
	
	IEnumerator stops (){
	
		// Five seconds of fallBack, then two more, so the object is destroyed seven seconds after
		// death.
		yield return new WaitForSeconds(5f);
		gameObject.animation.Stop("fallBack");
		yield return new WaitForSeconds(2);
		Destroy(gameObject);
		

	}
	
	private void SoliderHitPlayer()
	{
		checkaudio=true;
		print("invoke called");
		
	}
	
		void PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		
		GameObject go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.minDistance = 20f;
		source.Play();
		Destroy(go, clip.length);
		audio.PlayOneShot(clip, 2.0F);
	}

}
