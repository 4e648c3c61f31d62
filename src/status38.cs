/*
 * Runs a one-time death sequence whenever the static flag MSPFps.isdie38 is true, with no check on
 * e38. Dead_2 replaces the firing and crouch animations, and the patrol, marine and activation
 * components are disabled. Both flags are reset so the sequence fires once, and a coroutine stops
 * Dead_2 after five seconds.
 */
using UnityEngine;
using System.Collections;

public class status38 : MonoBehaviour {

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
        if (MSPFps.isdie38 == true)
        {
            gameObject.animation.Stop("Standing_Fire_One_Shot");
            gameObject.animation.Stop("Idle_Crouch_Aim");
            animation.Play("Dead_2", PlayMode.StopAll);
            patrolBehaviour.enabled = false;
            marine.enabled = false;
            activHit.enabled = false;
            StartCoroutine(stops());
            MSPFps.isdie38 = false;
            MSPFps.e38 = 0;
            // The sound and the point are gated for two seconds. For example, a trigger at t=0
            // scores, a repeat at t=1 only replays Dead_2, and the gate reopens when
            // SoliderHitPlayer runs at t=2.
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
        gameObject.animation.Stop("Dead_2");
        yield return new WaitForSeconds(2f);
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
        // The clip also plays through this object's own AudioSource at volume scale 2, so that
        // component must be attached.
        audio.PlayOneShot(clip, 2f);
    }

}
