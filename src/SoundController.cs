/*
 * Plays one-shot sound effects and switches looping music for the scene. Each sound or loop is
 * found by name among this object's descendants. Awake fills two enum-keyed maps: AudioSource
 * components for one-shots and GameObjects for loops. It also publishes the controller through the
 * static Instance, so other scripts must not call in before Awake has run. A loop is started or
 * stopped only by toggling its GameObject's active state. The game and menu helpers pick a track
 * at random, but only the game helper records its pick in activeLoop for later pausing.
 */
using Assets.Utils;
using System.Collections.Generic;
using UnityEngine;

public class SoundController : MonoBehaviour
{
    /// <summary>
    /// When ticked in the Inspector, Start begins a random menu track.
    /// </summary>
    public bool PlayMenu;

    private Dictionary<SoundsEnum, AudioSource> _sounds = new Dictionary<SoundsEnum, AudioSource>();
    private Dictionary<SoundLoops, GameObject> _loops = new Dictionary<SoundLoops, GameObject>();
    /// <summary>
    /// The game-mode loop last picked by PlayGameMode; it stays null until then, and
    /// PlayGameMode(false) leaves it set.
    /// </summary>
    private GameObject activeLoop;

    /// <summary>
    /// Assigned in Awake, so the last instance to wake is the one every caller reaches.
    /// </summary>
    public static SoundController Instance { get; set; }

    public void PlayGameMode(bool play)
    {
        if (play)
        {
            // The integer overload of Random.Range excludes its upper bound, so choice is 1 to 4,
            // one value per game-mode track, each equally likely; the final else branch catches 4.
            var choice = Random.Range(1, 5);

            if (choice == 1)
            {
                PlayLoop(SoundLoops.GameMode1, true);

                activeLoop = _loops[SoundLoops.GameMode1];
            }
            else if (choice == 2)
            {
                PlayLoop(SoundLoops.GameMode2, true);

                activeLoop = _loops[SoundLoops.GameMode2];
            }
            else if (choice == 3)
            {
                PlayLoop(SoundLoops.GameMode3, true);

                activeLoop = _loops[SoundLoops.GameMode3];
            }
            else
            {
                PlayLoop(SoundLoops.GameMode4, true);

                activeLoop = _loops[SoundLoops.GameMode4];
            }
        }
        else
        {
            // All four are switched off, so the caller does not need to know which track was
            // picked.
            PlayLoop(SoundLoops.GameMode1, false);
            PlayLoop(SoundLoops.GameMode2, false);
            PlayLoop(SoundLoops.GameMode3, false);
            PlayLoop(SoundLoops.GameMode4, false);
        }
    }

    public void PlayMenuMode(bool play)
    {
        if (play)
        {
            // Range(1, 4) yields 1, 2 or 3, giving each menu track a one-in-three chance.
            var choice = Random.Range(1, 4);

            if (choice == 1)
            {
                PlayLoop(SoundLoops.Menu1, true);
            }
            else if (choice == 2)
            {
                PlayLoop(SoundLoops.Menu2, true);
            }
            else
            {
                PlayLoop(SoundLoops.Menu3, true);
            }
        }
        else
        {
            PlayLoop(SoundLoops.Menu1, false);
            PlayLoop(SoundLoops.Menu2, false);
            PlayLoop(SoundLoops.Menu3, false);
        }
    }

    public void PlaySound(SoundsEnum sound)
    {
        // The dictionary indexer throws KeyNotFoundException for a sound not registered in Awake.
        _sounds[sound].Play();
    }

    public void PlayLoop(SoundLoops loop, bool play)
    {
        // Nothing is called on the AudioSource here; playing and stopping depend entirely on
        // whether the loop's object is active.
        _loops[loop].SetActive(play);
    }

    public void PauseActiveLoop(bool pause)
    {
        // Needs PlayGameMode(true) to have run first, because activeLoop starts null; a pause
        // deactivates the object and a resume reactivates the same track.
        activeLoop.SetActive(!pause);
    }

    private void Awake()
    {
        // Each name below must match an object under this transform, and Dictionary.Add throws if
        // an enum value is registered twice.
        Instance = this;

        // SOUNDS
        _sounds.Add(SoundsEnum.BossArmorBreak, transform.FindDeepChild("BossArmorBreak").gameObject.GetComponent<AudioSource>());
        _sounds.Add(SoundsEnum.BossArmorHit, transform.FindDeepChild("BossArmorHit").gameObject.GetComponent<AudioSource>());
        _sounds.Add(SoundsEnum.BossHit, transform.FindDeepChild("BossHit").gameObject.GetComponent<AudioSource>());
        _sounds.Add(SoundsEnum.CashRegister, transform.FindDeepChild("CashRegister").gameObject.GetComponent<AudioSource>());
        _sounds.Add(SoundsEnum.Explosion, transform.FindDeepChild("Explosion").gameObject.GetComponent<AudioSource>());
        _sounds.Add(SoundsEnum.Heal, transform.FindDeepChild("Heal").gameObject.GetComponent<AudioSource>());
        _sounds.Add(SoundsEnum.PlayerArmorBreak, transform.FindDeepChild("PlayerArmorBreak").gameObject.GetComponent<AudioSource>());
        _sounds.Add(SoundsEnum.PlayerArmorHit, transform.FindDeepChild("PlayerArmorHit").gameObject.GetComponent<AudioSource>());
        _sounds.Add(SoundsEnum.PlayerHit, transform.FindDeepChild("PlayerHit").gameObject.GetComponent<AudioSource>());
        _sounds.Add(SoundsEnum.PowerUp, transform.FindDeepChild("PowerUp").gameObject.GetComponent<AudioSource>());
        _sounds.Add(SoundsEnum.Rez, transform.FindDeepChild("Rez").gameObject.GetComponent<AudioSource>());

        // LOOPS
        _loops.Add(SoundLoops.GameMode1, transform.FindDeepChild("GameMode1").gameObject);
        _loops.Add(SoundLoops.Heartbeat, transform.FindDeepChild("Heartbeat").gameObject);
        _loops.Add(SoundLoops.GameMode2, transform.FindDeepChild("GameMode2").gameObject);
        _loops.Add(SoundLoops.Menu1, transform.FindDeepChild("Menu1").gameObject);
        _loops.Add(SoundLoops.Menu2, transform.FindDeepChild("Menu2").gameObject);
        _loops.Add(SoundLoops.Title, transform.FindDeepChild("Title").gameObject);
        _loops.Add(SoundLoops.Boss, transform.FindDeepChild("Boss").gameObject);
        _loops.Add(SoundLoops.GameMode3, transform.FindDeepChild("GameMode3").gameObject);
        _loops.Add(SoundLoops.GameMode4, transform.FindDeepChild("GameMode4").gameObject);
        _loops.Add(SoundLoops.Menu3, transform.FindDeepChild("Menu3").gameObject);
        _loops.Add(SoundLoops.Victory, transform.FindDeepChild("Victory").gameObject);
        _loops.Add(SoundLoops.Defeat, transform.FindDeepChild("Defeat").gameObject);
    }

    // Start is called before the first frame update
    private void Start()
    {
        // Start runs after this object's Awake, so the loop map is already filled when the menu
        // track is chosen.
        if (PlayMenu)
        {
            PlayMenuMode(true);
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
