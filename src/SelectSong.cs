/*
 * Toggles one song button in a group whose selection lives in the shared GameScript.currentSong.
 * Song either selects this button, deselects it, or moves the selection here from another button,
 * updating the button sprites, the disc sprite, the song container and the looping sound. gs is
 * set in Start and toggleButton in Awake, so Song relies on both having run.
 */
using UnityEngine;

public class SelectSong : MonoBehaviour {
    GameScript gs;
    UI2DSprite toggleButton;

    public Sprite songOn;
    public Sprite songOff;

    public int songIndex;

    public SelectSong()
    {
        
    }

    void Awake()
    {
        toggleButton = GetComponent<UI2DSprite>();
    }

    void Start()
    {
        gs = GameScript.Instance;
    }

    public void Song()
    {
        // songIndex picks both the disc sprite and the loop clip, so gs.discs and gs.sounds must
        // line up.
        if (gs.currentSong == null)
        {
            gs.currentSong = this;
            gs.currentSong.toggleButton.sprite2D = songOn;
            gs.songContainer.SetActive(true);
            gs.currentDisc.sprite2D = gs.discs[songIndex];
            SoundPlayer.Instance.PlayLoopSound(gs.sounds[songIndex]);
            
        }
        else if (gs.currentSong == this)
        {
            gs.currentSong.toggleButton.sprite2D = gs.currentSong.songOff;
            gs.songContainer.SetActive(false);
            gs.currentDisc.sprite2D = gs.discs[songIndex];
            SoundPlayer.Instance.StopLoopSound();
            gs.currentSong = null;
        }
        else
        {
            // Switching first turns off the previous button and stops its loop, then repeats the
            // first case.
            gs.currentSong.toggleButton.sprite2D = gs.currentSong.songOff;
            gs.songContainer.SetActive(false);
            gs.currentDisc.sprite2D = gs.discs[songIndex];
            SoundPlayer.Instance.StopLoopSound();
            gs.currentSong = this;
            gs.currentSong.toggleButton.sprite2D = songOn;
            gs.songContainer.SetActive(true);
            gs.currentDisc.sprite2D = gs.discs[songIndex];
            SoundPlayer.Instance.PlayLoopSound(gs.sounds[songIndex]);

        }
    }

    public void OnClick()
    {
        Song();
    }
}
