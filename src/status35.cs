/*
 * Plays this enemy's death when MSPFps.isdie35 is raised and e35 equals 2. Update stops attack2
 * and crawl, plays fallBack, and disables the patrol and hit scripts. stops halts fallBack after
 * five seconds and does not destroy the object. checkaudio, restored by SoliderHitPlayer after two
 * seconds, limits sound and score.
 */
using UnityEngine;
using System.Collections;


public class status35 : MonoBehaviour {
	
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
		
		
		// If e35 is not 2, a raised isdie35 stays set and is tested again next frame.
		if ( MSPFps.isdie35 &&  MSPFps.e35==2) {
			
			gameObject.animation.Stop("attack2");
			gameObject.animation.Stop("crawl");
			animation.Play ("fallBack",PlayMode.StopAll);
	
			patrolBehaviour.enabled =false;
			marine.enabled =false;
			
			activHit.enabled =false;
			
			StartCoroutine(stops());
			
			MSPFps.isdie35=false;
			MSPFps.e35=0;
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
			
		yield return new WaitForSeconds(5f);
		gameObject.animation.Stop("fallBack");
		// Nothing follows this wait, so the object remains with its scripts disabled.
		yield return new WaitForSeconds(2);
			
		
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
