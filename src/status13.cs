/*
 * Reacts when the shared flags MSPFps.isdie13 and MSPFps.e13 == 2 are both set. It swaps to the
 * fallBack animation, disables the patrol and hit components, clears the flags so it runs once,
 * adds one to GamePlay.score with a sound, and destroys the object after roughly seven seconds.
 */
using UnityEngine;
using System.Collections;

public class status13 : MonoBehaviour {

	public PatrolBehavior patrolBehaviour;
	public MarineTroopHitDownToRun marine;
	public ActivationCodeHitDown activHit;
	public GameObject model;
	
	public AudioClip zombieAttack1;
	
	public bool checkaudio = true;
	
	void Start () {
	}
	void Update () {
	
		if (MSPFps.isdie13 && MSPFps.e13 == 2) {
			gameObject.animation.Stop("attack2");
		gameObject.animation.Stop("crawl");
		animation.Play("fallBack", PlayMode.StopAll);
		patrolBehaviour.enabled = false;
		marine.enabled = false;
		 activHit.enabled = false;
		StartCoroutine(stops());
			MSPFps.isdie13 = false;
			MSPFps.e13 = 0;
			// checkaudio stops a repeat trigger within 2 seconds from scoring again;
			// SoliderHitPlayer sets it back to true.
			if(checkaudio){
		PlayAudioClip(zombieAttack1, transform.position, 1.0f);
			GamePlay.score++;
			checkaudio = false;
			Invoke("SoliderHitPlayer",2.0f);
			}
			
		}
	
	}
	
	IEnumerator stops () {

		yield return new WaitForSeconds(5);
		gameObject.animation.Stop("fallBack");
		
		yield return new WaitForSeconds(2f);
		Destroy(gameObject);	
	}
	
	
	void SoliderHitPlayer (){
		checkaudio = true;
		print("invoke called");
	}
	/// <summary>
	/// The sound comes from a temporary object, removed when clip.length has passed, plus a second
	/// play on this object's AudioSource at volume scale 2.
	/// </summary>
	void PlayAudioClip(AudioClip clip, Vector3 position, float volume) {
		GameObject go = new GameObject("One shot audio"); // create the temp object
		go.transform.position = position; // set its position
		AudioSource source = go.AddComponent<AudioSource>(); // add an audio source
		source.clip = clip; // define the clip
		source.volume = volume;
		source.minDistance = 20;
		source.Play(); // start the sound
		Destroy(go, clip.length); // remove it when the clip ends
		audio.PlayOneShot(clip, 2.0f);
	}
}
