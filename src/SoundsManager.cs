/*
 * Plays background music and sound effects through one persistent AudioSource. The first instance
 * to run Start becomes the singleton and survives scene loads, and later copies destroy
 * themselves. It starts the music two seconds after startup. The static PlaySound methods play
 * one-shot clips on the singleton's AudioSource, so callers need no reference. Each static method
 * does nothing while no instance exists, for example before the first Start has run.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour {

    public static SoundsManager instance;

    public AudioClip Pick, LoadPanel, Put, KeySound, InvokeTool, OpenTool, Back, OpenDoor, Congratulations, Bubble;

    public AudioSource audiosource;

    /// <summary>
    /// Volume scale passed to PlayOneShot; it is fixed at 1, and PlaySound_Pick uses the same
    /// default of 1.
    /// </summary>
    private float gameSound = 1.0f;
	// Use this for initialization
	void Start ()
    {
        if (instance==null)
        {
            instance = this;
        }
        // A copy arriving in a reloaded scene is removed, so only one music source plays.
        if (instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        DontDestroyOnLoad(this.gameObject);
        // Uses the Inspector-assigned audiosource, while the other methods look up the AudioSource
        // on this GameObject.
        audiosource.PlayDelayed(2.0f);
	}

    //music stop
    public void PauseMusic()
    {
        GetComponent<AudioSource>().Pause();      
    }
    public void PlayMusic()
    {
        GetComponent<AudioSource>().Play();
    }
    public static void PlaySound_Pick()
    {
        if (instance==null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.Pick);
    }
    public static void PlaySound_LoadPanel()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.LoadPanel, instance.gameSound);
    }
    public static void PlaySound_PutOrDoor()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.Put, instance.gameSound);
    }
    public static void PlaySound_Key()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.KeySound, instance.gameSound);
    }
    public static void PlaySound_UseTool()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.InvokeTool, instance.gameSound);
    }
    public static void PlaySound_OpenTool()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.OpenTool, instance.gameSound);
    }
    public static void PlaySound_Back()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.Back, instance.gameSound);
    }
    public static void PlaySound_OpenDoor()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.OpenDoor, instance.gameSound);
    }
    public static void PlaySound_Congratulation()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.Congratulations, instance.gameSound);
        Debug.Log("con");
    }
    public static void PLaySound_Bubble()
    {
        if (instance == null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(instance.Bubble, instance.gameSound);
    }
    /// <summary>
    /// Plays any caller-supplied clip at the same volume scale.
    /// </summary>
    public static void PlayAClicp(AudioClip au)
    {
        if (instance==null)
        {
            return;
        }
        instance.GetComponent<AudioSource>().PlayOneShot(au, instance.gameSound);
    }
}
