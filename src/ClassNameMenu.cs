/*
 * Title element of the menu. On start it plays a meteor sound, sets a bounce ease, and 1.2 seconds
 * later plays a boom and the menu music. The static NameMenu lets PlayMusic reach the live
 * instance, and destroy clears it again.
 */
using UnityEngine;

public class ClassNameMenu : ClassBasePartStory
{
    private Vector3 startPos;
    public Canvas cnvs;
    public Transform cam;
    public static ClassNameMenu NameMenu;
    public AudioClip soundMeteorStart, soundMeteorBoom;
    [HideInInspector]
    public AudioSource audioSours;

    public AudioClip soundMus;
    [HideInInspector]
    public AudioSource audioSoursMus;



    public override void Start()
    {
        base.Start();
        this.audioSours = this.gameObject.AddComponent<AudioSource>();
        this.audioSoursMus = this.gameObject.AddComponent<AudioSource>();

        this.startPos = transform.position;
        Sound.Play(this.audioSours, this.soundMeteorStart, 0.5f);
                this.easeType = iTween.EaseType.easeOutBounce;
        Invoke("startSound", 1.2f);

        NameMenu = this;
    }

    /// <summary>
    /// Returns a point above the screen: a rect height of 200 gives 2 units, and the point sits 2.4
    /// units above worldScreenSize.y.
    /// </summary>
    public override Vector3 getPointOutOfScreen()
    {
        float offsetY = GetComponent<RectTransform>().rect.size.y / 100;
        float thisPosY = worldScreenSize.y + offsetY * 1.2f;
        return new Vector3(transform.position.x, thisPosY, transform.position.z);
    }

    void startSound()
    {
        Sound.Play(this.audioSours, this.soundMeteorBoom, 0.5f);
        // Flips the MNumMusMenu pref between 0 and 1 on each run; both branches play the same
        // music.
        if (PlayerPrefs.GetInt("MNumMusMenu") == 0)
        {
            PlayMusic();
            PlayerPrefs.SetInt("MNumMusMenu", 1);
        }
        else
        {
            PlayMusic();
            PlayerPrefs.SetInt("MNumMusMenu", 0);
        }
    }

    public static void PlayMusic()
    {
        // Plays nothing when no title instance exists.
        if (NameMenu != null)
        {
            ClassMusic.PlayMusic(NameMenu.soundMus, 1);
        }
    }

    public override void destroy()
    {
        print("ClassNameMenu destroy");
        NameMenu = null;
        base.destroy();
    }
}
