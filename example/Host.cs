/*
 * Builds, by hand, a scene of named objects and their components, then sends Awake to every active
 * object and after that OnEnable, and runs one frame. Run parses one text command, which sends a
 * message, sets touches for a single frame, runs frames or raises an ad event, and then answers
 * with the Status line. The objects dictionary and the started set are shared by Frame, Run and
 * Status. Input, Time and Screen are static, so every scene built in the same process sees the
 * same values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does Unity's part: builds the scene that Unity would load, wires every component of src/,
/// then delivers frames, touches, clicks and ad events, and tells what results.
/// </summary>
public class Host {
    /// <summary>
    /// Keyed by the names given to Add, and Add replaces an entry with the same name. Run, Shown
    /// and Status look objects up by these exact names, such as "Song0".
    /// </summary>
    public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    /// <summary>
    /// HashSet.Add returns false for an object already present, so Start reaches each object once,
    /// even if it is later deactivated and activated again.
    /// </summary>
    readonly HashSet<GameObject> started = new HashSet<GameObject>();

    public Host()
    {
        // Every frame advances 0.02 s, so "frames 50" stands for one second of game time.
        Time.deltaTime = 0.02f;
        // With a width of 800, the tests' x values of 700 and 100 fall on either side of 400.
        Screen.width = 800;

        GameObject game = Add("Game");
        SoundPlayer player = game.AddComponent<SoundPlayer>();
        // Both sources sit on the same object, so GetComponent<AudioSource> on it would return
        // only the first, the one-shot source.
        player.oneShotSoundsSource = game.AddComponent<AudioSource>();
        player.loopSoundSource = game.AddComponent<AudioSource>();
        GameScript gs = game.AddComponent<GameScript>();
        // The clips are named song0 to song2, and Status prints these names.
        gs.sounds = Clips("song");
        gs.scratchSounds = Clips("scratch");
        gs.discs = Sprites("disc");

        SelectManager select = Add("SelectManager").AddComponent<SelectManager>();
        select.selectContainer = Add("Select");
        select.items = new[] { Add("Item0", false), Add("Item1", false), Add("Item2", false) };

        for (int i = 0; i < 3; i++)
        {
            GameObject button = Add("Song" + i);
            SelectSong song = button.AddComponent<SelectSong>();
            song.songIndex = i;
            song.songOn = new Sprite { name = "on" + i };
            song.songOff = new Sprite { name = "off" + i };
            // Each button starts with its off sprite, so Status reads "off0,off1,off2" until a
            // button changes it.
            button.AddComponent<UI2DSprite>().sprite2D = song.songOff;
        }

        // Disc starts inactive, so its SongEffect gets no Awake here and no Start or Update until
        // something activates it.
        GameObject disc = Add("Disc", false);
        gs.songContainer = disc;
        gs.currentDisc = disc.AddComponent<UI2DSprite>();
        disc.AddComponent<SongEffect>().speed = 1;

        GameObject deck = Add("Deck");
        select.gameContainer = deck;
        deck.AddComponent<Scratch>().speed = 100;

        Add("Url").AddComponent<OpenUrl>().andoidURL = "https://example.com/deck";
        Add("Ads").AddComponent<AdmobAdListener>();

        // Awake reaches every active object before any OnEnable does, so Instance fields set in
        // Awake exist when OnEnable runs. The list for each message is taken before it is sent.
        foreach (string message in new[] { "Awake", "OnEnable" })
            foreach (GameObject go in objects.Values.Where(o => o.activeSelf).ToList())
                go.SendMessage(message);
        Frame();
    }

    GameObject Add(string name, bool active = true)
    {
        // activeSelf is set directly, not through SetActive, so no OnEnable or OnDisable is sent.
        GameObject go = new GameObject(name) { activeSelf = active };
        objects[name] = go;
        return go;
    }

    static AudioClip[] Clips(string name)
    {
        return Enumerable.Range(0, 3).Select(i => new AudioClip { name = name + i }).ToArray();
    }

    static Sprite[] Sprites(string name)
    {
        return Enumerable.Range(0, 3).Select(i => new Sprite { name = name + i }).ToArray();
    }

    /// <summary>
    /// One frame: Start once on the components of each newly active object, then Update on the
    /// components of the active ones.
    /// </summary>
    public void Frame()
    {
        // Every Start is sent before any Update, so an object activated during an Update gets its
        // Start in the next frame.
        foreach (GameObject go in objects.Values)
            if (go.activeSelf && started.Add(go))
                go.SendMessage("Start");
        foreach (GameObject go in objects.Values)
            if (go.activeSelf)
                go.SendMessage("Update");
    }

    /// <summary>
    /// Runs one command line and returns the status line, or a line saying what is unknown.
    /// </summary>
    public string Run(string line)
    {
        // A blank line gives no first word, so it falls to the unknown-command case.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "send":
                if (!objects.TryGetValue(words[1], out GameObject go))
                    return "unknown object: " + words[1];
                // If no component has the method, nothing happens and the status is still
                // returned.
                go.SendMessage(words[2]);
                break;
            // words.Length counts "touch" itself, so one finger takes six words (6 / 5 = 1) and
            // two fingers take eleven (11 / 5 = 2).
            case "touch":
                // Each five words after "touch" are one finger: PHASE X Y DX DY.
                Input.touches = Enumerable.Range(0, words.Length / 5).Select(i => new Touch {
                    phase = Enum.Parse<TouchPhase>(words[5 * i + 1]),
                    position = new Vector2(Number(words[5 * i + 2]), Number(words[5 * i + 3])),
                    deltaPosition = new Vector2(Number(words[5 * i + 4]), Number(words[5 * i + 5])),
                }).ToArray();
                // The touches last for exactly this one frame, so a following "frames" command
                // runs with no fingers down.
                Frame();
                Input.touches = new Touch[0];
                break;
            case "frames":
                // Counts down, so a count of zero or a negative count runs no frame.
                for (int i = int.Parse(words[1]); i > 0; i--)
                    Frame();
                break;
            case "ad":
                // The remaining words are joined back with single spaces to form the event's
                // message. Raise returns false for a name that is not one of the agent's event
                // fields.
                if (!AdmobAdAgent.Raise(words[1], string.Join(" ", words.Skip(2))))
                    return "unknown ad event: " + words[1];
                break;
            default:
                return "unknown command: " + line;
        }
        return Status();
    }

    string Shown(params string[] names)
    {
        return string.Join(",", names.Where(name => objects[name].activeSelf));
    }

    public string Status()
    {
        AudioSource loop = SoundPlayer.Instance.loopSoundSource;
        // With no sprite set, the disc is printed as "none".
        Sprite disc = GameScript.Instance.currentDisc.sprite2D;
        // The invariant culture prints floats with a dot, as in "pitch 2.5", whatever the
        // machine's locale.
        return string.Format(CultureInfo.InvariantCulture,
            "item {0} | shown {1} | songs {2} | disc {3} | loop {4} {5} pitch {6} volume {7} | pause {8} | turn Disc {9} Deck {10}",
            Shown("Item0", "Item1", "Item2"), Shown("Select", "Deck"),
            string.Join(",", Enumerable.Range(0, 3).Select(i => objects["Song" + i].GetComponent<UI2DSprite>().sprite2D.name)),
            disc == null ? "none" : disc.name, loop.clip == null ? "none" : loop.clip.name,
            loop.isPlaying ? "playing" : "stopped", loop.pitch, loop.volume, AudioListener.pause,
            objects["Disc"].transform.angle, objects["Deck"].transform.angle);
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }
}
