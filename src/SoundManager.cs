using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource efxSource;
    public AudioSource musicSource;                  
    public static SoundManager instance = null;
    public AudioClip doorSound;
    public AudioClip tick;

	public float lowPitchRange = 0.95f;
    public float highPitchRange = 1.05f;

    /// <summary>
    /// Keeps a single SoundManager across scene loads. Any copy made after the first destroys its
    /// own GameObject, so callers should always go through instance.
    /// </summary>
    void Awake()
    {
        //Check if instance already exists
        if (instance == null)

            instance = this;

        else if (instance != this)

            Destroy(gameObject);

        DontDestroyOnLoad(gameObject);

    }


    //Used to play single sound effects.
    public void PlaySingle(AudioClip clip)
    {
        // The pitch is reset here because RandomizeSfx leaves efxSource at a random pitch. The
        // volume is not reset, so it stays wherever the last effect call set it.
        this.efxSource.pitch = 1f;
        this.efxSource.clip = clip;
        this.efxSource.Play();
    }

    //Used to play sound effects
    public void PlayDoorSound()
    {
        this.efxSource.pitch = 1f;
        this.efxSource.volume = 0.5f;
        this.efxSource.clip = this.doorSound;
        this.efxSource.Play();
    }
    //RandomizeSfx plays the tick clip with a slightly randomized pitch and volume.
    public void RandomizeSfx ()
	{
        float randomPitch = Random.Range(lowPitchRange, highPitchRange);
        this.efxSource.pitch = randomPitch;
        // UnityEngine.Random.Range with floats includes both ends, so the volume falls between 0.1
        // and 0.3. This also changes the volume used by later PlaySingle calls.
        this.efxSource.volume = UnityEngine.Random.Range(0.1f, 0.3f);
        this.efxSource.clip = this.tick;
        this.efxSource.Play(); 

	}

}
