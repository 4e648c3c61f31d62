/*
 * When MSPFps.isdie16 is true and MSPFps.e16 equals 2, this enemy plays its fall-back animation
 * and its patrol and hit components are turned off. The stops coroutine then destroys it seven
 * seconds later. The same trigger adds a point to GamePlay.score and plays a sound, but only if
 * checkaudio is true again, which takes two seconds after the last trigger.
 */
using UnityEngine;
using System.Collections;

public class status16 : MonoBehaviour 
{
	public PatrolBehavior patrolBehaviour;
	public MarineTroopHitDownToRun marine;
	public ActivationCodeHitDown activHit;
	public GameObject model;
	public AudioClip zombieAttack1 ;
	public bool checkaudio = true;
	
	void Start () 
	{
	}
	
	void Update () 
	{		
		if(MSPFps.isdie16 == true && MSPFps.e16 == 2)
		{
			gameObject.animation.Stop("attack2");
			gameObject.animation.Stop("crawl");
			animation.Play("fallBack", PlayMode.StopAll);
			patrolBehaviour.enabled = false;
			marine.enabled = false;
			activHit.enabled = false;
			StartCoroutine(stops());
			// Both shared values are reset so the branch runs once per trigger rather than
			// starting another stops coroutine every frame.
			MSPFps.isdie16 = false;
			MSPFps.e16 = 0;
			
			if(checkaudio == true)
			{	
				PlayAudioClip(zombieAttack1,transform.position,1.0f);
				GamePlay.score++;
				checkaudio = false;	
				// This is called by its name as a string, so if SoliderHitPlayer is renamed,
				// checkaudio never turns back on.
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
	}
	
	void SoliderHitPlayer()
	{
		checkaudio = true;
		print("invoke called");
	}
	
	/// <summary>
	/// Plays the clip twice. One copy comes from a temporary object at position with minDistance
	/// 20, removed after clip.length seconds. The other comes from this object's own AudioSource at
	/// volume scale 2.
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
