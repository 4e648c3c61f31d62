/*
 * Plays this enemy's death, and also clears the shared MarineTroopHitDownToRun.ismuzzle flag 0.9
 * seconds after it is raised. Death needs both MSPFps.isdie3 and e3 equal to 2. Update then stops
 * attack2 and crawl, plays fallBack, and disables the patrol and hit scripts. stops destroys the
 * object after seven seconds, then bumps the static counter and raises ischeck3 for other code to
 * read.
 */
using UnityEngine;
using System.Collections;


public class status3 : MonoBehaviour {
	
	public PatrolBehavior patrolBehaviour;
	public MarineTroopHitDownToRun marine;
	public ActivationCodeHitDown activHit;
	public GameObject model;
	public GameObject muzzleflash;
	public static bool ischeck3;
	public static int counter = 0 ;
	public AudioClip zombieAttack1;
	public bool checkaudio=true;

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
		 if ( MarineTroopHitDownToRun.ismuzzle) {
				
			// ismuzzle stays true until the first delayss finishes, so a new coroutine starts
			// every frame for 0.9 seconds; at 60 fps that is about 54 coroutines, all clearing the
			// same flag.
			StartCoroutine(delayss());
		}
		
		
		// While e3 is not 2, a raised isdie3 stays set and is checked again on each frame.
		if ( MSPFps.isdie3 &&  MSPFps.e3==2) {
			
			gameObject.animation.Stop("attack2");
			gameObject.animation.Stop("crawl");
			animation.Play ("fallBack",PlayMode.StopAll);
	
			patrolBehaviour.enabled =false;
			marine.enabled =false;
			
				MSPFps.e3=0;
			
			activHit.enabled =false;
			
			StartCoroutine(stops());
			MSPFps.isdie3=false;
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
		yield return new WaitForSeconds(2);
		Destroy(gameObject);
		// Destroy takes effect at the end of the frame, so these lines still run; counter is
		// static and is shared by every status3 instance.
		counter++;
		ischeck3=true;

		
	}
	
	
	  IEnumerator delayss(){
				
			yield return new WaitForSeconds(.9f);
			MarineTroopHitDownToRun.ismuzzle=false;
			
		
					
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
