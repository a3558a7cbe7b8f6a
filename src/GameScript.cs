using UnityEngine;

/// <summary>
/// Holds the songs, scratch sounds and discs, and the song button that is on. One per scene,
/// reached through Instance.
/// </summary>
public class GameScript : MonoBehaviour {
    public static GameScript Instance;

    public AudioClip[] sounds;
    public AudioClip[] scratchSounds;
    public Sprite[] discs;

    public SelectSong currentSong;
    public GameObject songContainer;
    public UI2DSprite currentDisc;

    void Awake()
    {
        Instance = this;
    }
}
