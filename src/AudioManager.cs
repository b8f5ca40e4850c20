/*
 * Persistent singleton that owns every game sound. Each Sound gets its own AudioSource. Play and
 * Stop find a sound by name. Update switches music by scene index and by LevelLoader.isLoading,
 * using musicState and loading as one-shot latches, and applies the mute flag to every source.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// The first instance survives scene loads. Later copies destroy themselves before building any
    /// sources.
    /// </summary>
    public static AudioManager instance { get; private set; }

    [HideInInspector] public bool mute;
    int loading;

    int musicState = 1;

    public Sound[] sounds;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);

        // Each Sound gets its own AudioSource on this object, copied from its clip, volume, pitch
        // and loop settings.
        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
        }
    }

    void Start()
    {        
        musicState = 1;        
    }

    // Update is called once per frame
    void Update()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        int sceneIndex = currentScene.buildIndex;

        // Clearing loading while no load runs lets the next load start Loading music again.
        if (LevelLoader.isLoading == false)
        {
            loading = 0;
        }
        // musicState 1 means the music for the current state is not yet set; 2 means done. Scenes
        // 0..4 play Theme.
        if (sceneIndex <= 4 && musicState == 1 && LevelLoader.isLoading == false)
        {
            Play("Theme");
            Stop("Loading");
            Stop("LevelTheme");
            Stop("DeadUI");
            musicState = 2;
        }

        // Starting a load resets musicState so music is picked again when it ends.
        if (LevelLoader.isLoading == true && loading == 0)
        {
            Play("Loading");
            Stop("Theme");
            Stop("DeadUI");
            loading = 1;
            musicState = 1;
        }

        // Scenes 5 and 6 silence the menu, loading and DeadUI tracks once. This method starts no
        // music there.
        if (sceneIndex == 5 || sceneIndex == 6)
        {
            if (musicState == 1 && LevelLoader.isLoading == false)
            {
                Stop("Theme");
                Stop("Loading");
                Stop("DeadUI");
                musicState = 2;
            }
        }

        // Mute is applied to every source on every frame, so a toggle takes effect on the next
        // frame.
        if (mute)
        {
            foreach (Sound s in sounds)
            {
                s.source.mute = true;
            }
        }
        else
        {
            foreach (Sound s in sounds)
            {
                s.source.mute = false;
            }
        }
    }

    public void Play(string name)
    {
        // Array.Find returns the first Sound with that name, or null. An unknown name only logs a
        // warning.
        Sound s = System.Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            Debug.LogWarning("Sound" + name + "Not Found!");
            return;
        }
        s.source.Play();
    }

    public void Stop(string name)
    {

        Sound s = System.Array.Find(sounds, sound => sound.name == name);

        if (s == null)
        {

            Debug.LogWarning("Sound" + name + "Not Found!");
            return;
        }
        s.source.Stop();
    }
}
