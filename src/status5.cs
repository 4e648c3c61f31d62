/*
 * Runs a death sequence when MSPFps.isdie5 is true and MSPFps.e5 is 2. It plays fallBack, disables
 * the patrol, marine and activation components, and resets both flags so the branch does not
 * repeat. A coroutine stops the animation after five seconds and removes the whole character two
 * seconds after that.
 */
using UnityEngine;
using System.Collections;

public class status5 : MonoBehaviour {

    public PatrolBehavior patrolBehaviour;
    public MarineTroopHitDownToRun marine;
    public ActivationCodeHitDown activHit;
    public GameObject model;
    public AudioClip zombieAttack1;
    public bool checkaudio = true;

    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        if (MSPFps.isdie5 == true && MSPFps.e5 == 2)
        {
            gameObject.animation.Stop("attack2");
            gameObject.animation.Stop("crawl");
            animation.Play("fallBack", PlayMode.StopAll);
            patrolBehaviour.enabled = false;
            marine.enabled = false;
            activHit.enabled = false;
            MSPFps.e5 = 0;
            StartCoroutine(stops());
            MSPFps.isdie5 = false;
            // checkaudio limits the sound and the score point to one per two seconds. A trigger at
            // t=0 scores, and a repeat at t=1 only restarts the animation until SoliderHitPlayer
            // runs at t=2.
            if (checkaudio)
            {
                PlayAudioClip(zombieAttack1, transform.position, 1f);
                GamePlay.score++;
                checkaudio = false;
                Invoke("SoliderHitPlayer", 2f);
            }
        }
    }
    IEnumerator stops()
    {
        yield return new WaitForSeconds(5f);
        gameObject.animation.Stop("fallBack");
        yield return new WaitForSeconds(2f);
        // Seven seconds after the trigger the character's GameObject is destroyed, which also ends
        // this coroutine.
        Destroy(gameObject);
    }

    void SoliderHitPlayer()
    {
        checkaudio = true;
        print("invoke called");
    }
    private void PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        //GameObject one shot audio is created
        GameObject oneShotAudio = new GameObject("One shot audio");
        //set position of onshot audio
        oneShotAudio.transform.position = position;
        //create a reference to the audio 
        AudioSource audioSource = oneShotAudio.AddComponent<AudioSource>();
        audioSource.clip = clip;
        audioSource.volume = volume;
        audioSource.minDistance = 20f;
        audioSource.Play();
        Destroy(oneShotAudio, clip.length);
        // The clip also plays on this object's own AudioSource at volume scale 2, so that
        // component must exist.
        audio.PlayOneShot(clip, 2f);
    }

}
