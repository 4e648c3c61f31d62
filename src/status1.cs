/*
 * Plays this object's fall-and-remove sequence once the shared flags MSPFps.isdie1 and MSPFps.e1
 * == 2 are both set. It switches to the fallBack animation, disables the patrol and hit
 * components, clears both flags so the branch runs once, scores a point with a sound, and destroys
 * the object about five seconds later. It also clears MarineTroopHitDownToRun.ismuzzle 0.9 seconds
 * after it goes true.
 */
using UnityEngine;
using System.Collections;

public class status1 : MonoBehaviour {

	public PatrolBehavior patrolBehaviour;
	public MarineTroopHitDownToRun marine;
	public ActivationCodeHitDown activHit;
	public GameObject model;
	
	
	public static int counter = 0;
	public AudioClip zombieAttack1;
	
	public bool checkaudio = true;
	
	void Start () {

	}
	void Update () {
		// A new delayss coroutine starts on every frame the flag stays true, so several can be
		// pending; the first to finish clears it.
		if (MarineTroopHitDownToRun.ismuzzle){
			
			StartCoroutine(delayss());
		}
	
		if (MSPFps.isdie1 && MSPFps.e1 == 2) {
			
			gameObject.animation.Stop("attack2");
		gameObject.animation.Stop("crawl");
		animation.Play("fallBack", PlayMode.StopAll);
		patrolBehaviour.enabled = false;
		
		MSPFps.e1 = 0;
		marine.enabled = false;
		 activHit.enabled = false;
		StartCoroutine(stops());
			MSPFps.isdie1 = false;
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
		
		yield return new WaitForSeconds(0.009f);
		Destroy(gameObject);	
	}
	
	IEnumerator delayss () {

		yield return new WaitForSeconds(0.900f);
		
		MarineTroopHitDownToRun.ismuzzle = false;
	}
	
	void SoliderHitPlayer (){
		checkaudio = true;
		print("invoke called");
	}
	/// <summary>
	/// The clip sounds twice: once from a temporary object with minDistance 20 that is removed
	/// after clip.length, and once through this object's own AudioSource at volume scale 2.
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
