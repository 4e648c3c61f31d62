/*
 * When MSPFps.isdie2 is true and MSPFps.e2 equals 2, this enemy falls back, its patrol and hit
 * components are turned off, and it is destroyed seven seconds later. That trigger also scores a
 * point and plays a sound, gated by checkaudio for two seconds. The class also clears
 * MarineTroopHitDownToRun.ismuzzle 0.9 seconds after seeing it set, and counts completed removals
 * in static fields.
 */
using UnityEngine;
using System.Collections;

public class status2 : MonoBehaviour 
{
	public PatrolBehavior patrolBehaviour;
	public MarineTroopHitDownToRun marine;
	public ActivationCodeHitDown activHit;
	public GameObject model;
	/// <summary>
	/// These are static, so the count and flag are shared by all status2 instances and outlive the
	/// destroyed objects.
	/// </summary>
	public static int counter = 0;
	public static bool ischeck ;
	public AudioClip zombieAttack1 ;	
	public bool checkaudio = true;
	
	void Start () 
	{
	}
	
	void Update () 
	{
		if(MarineTroopHitDownToRun.ismuzzle == true)
		{
			// A new delayss starts on every frame that ismuzzle stays true, so several can be
			// waiting before the first one clears it.
			StartCoroutine(delayss());
		}
		
		if(MSPFps.isdie2 == true && MSPFps.e2 == 2)
		{
			gameObject.animation.Stop("attack2");
			gameObject.animation.Stop("crawl");
			animation.Play("fallBack", PlayMode.StopAll);
			MSPFps.e2 = 0;
			patrolBehaviour.enabled = false;
			marine.enabled = false;
			activHit.enabled = false;
			StartCoroutine(stops());
			// Both shared values are reset so the branch runs once per trigger rather than
			// starting another stops coroutine every frame.
			MSPFps.isdie2 = false;
			MSPFps.e2 = 0;
			
			if(checkaudio == true)
			{	
				PlayAudioClip(zombieAttack1,transform.position,1.0f);
				GamePlay.score++;
				checkaudio = false;	
				Invoke("SoliderHitPlayer",2.0f);
			}
		}
	}
	
	IEnumerator stops()
	{
		yield return new WaitForSeconds(5.0f);
		gameObject.animation.Stop("fallBack");
		yield return new WaitForSeconds(2.0f);
		Destroy(gameObject);
		// Destroy only takes effect after the current frame's updates, so these two lines still
		// run after it is called.
		counter++;
		ischeck = true;
	}
	
	IEnumerator delayss()
	{
		yield return new WaitForSeconds(0.9f);
		MarineTroopHitDownToRun.ismuzzle = false;
	}
	
	void SoliderHitPlayer()
	{
		checkaudio = true;
		print("invoke called");
	}
	
	/// <summary>
	/// Plays the clip twice. One copy comes from a temporary object at position, removed after
	/// clip.length seconds. The other comes from this object's own AudioSource at volume scale 2.
	/// </summary>
	void PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		GameObject one_shot_audio = new GameObject("One shot audio");
		one_shot_audio.transform.position = position;
		AudioSource audio_source =(AudioSource) one_shot_audio.AddComponent(typeof(AudioSource));
		audio_source.clip = clip;
		audio_source.volume = volume;
		
		audio_source.minDistance= 20;
		
		audio_source.Play();
		Destroy(one_shot_audio, clip.length);
		audio.PlayOneShot(clip,2.0f );
	}
}
