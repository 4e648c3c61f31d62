/*
 * Polls the static flags MSPFps.isdie37 and MSPFps.e37 every frame. When the first is true and the
 * second is 2, it plays fallBack and disables the patrol, marine and activation components. It
 * then resets both flags so the branch does not repeat, and starts a coroutine that stops fallBack
 * five seconds later.
 */
using UnityEngine;
using System.Collections;

public class status37 : MonoBehaviour {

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
        if (MSPFps.isdie37 == true && MSPFps.e37 == 2)
        {
            gameObject.animation.Stop("attack2");
            gameObject.animation.Stop("crawl");
            animation.Play("fallBack", PlayMode.StopAll);
            patrolBehaviour.enabled = false;
            marine.enabled = false;
            activHit.enabled = false;
            StartCoroutine(stops());
            MSPFps.isdie37 = false;
            MSPFps.e37 = 0;
            // checkaudio lets one sound and one score point through per two seconds. If the flags
            // trigger again at t=1, the animation restarts but the score stays put until
            // SoliderHitPlayer resets the gate at t=2.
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
        // The clip plays a second time here, through this object's own AudioSource at volume scale
        // 2, so that component must exist.
        audio.PlayOneShot(clip, 2f);
    }

}
