using UnityEngine;
using UnityEngine.UI;

public class ClassButMusic : ClassBaseButtonSound {
    // Its own key: MUSIC_IDSAVE is already the sound toggle's (ClassButSound.SOUND_IDSAVE).
    public static string MUSIC_IDSAVE = "MUSIC_MUTE_IDSAVE";


	public override void Start () {
        idPrefs = MUSIC_IDSAVE;
        base.Start();
	}



    /// <summary>
    /// 0 plays the music, 1 keeps it silent.
    /// </summary>
    public static int IsMuteMusic = 0;

    public override void setOn() {
        IsMuteMusic = 0;
        // Each does nothing outside its own scene.
        ClassLevelController.PlayMusic();
        ClassNameMenu.PlayMusic();

        print("ClassButMusic setOn IsMuteMusic=" + IsMuteMusic);
    }

    public override void setOff() {
        IsMuteMusic = 1;
        ClassMusic.StopMusic();

        print("ClassButMusic setOff IsMuteMusic=" + IsMuteMusic);
    }


    /// <summary>
    /// A missing key reads as 0, so music starts unmuted on first launch.
    /// </summary>
    public static void Init() {
        IsMuteMusic = PlayerPrefs.GetInt(MUSIC_IDSAVE);
        print("ClassButMusic Init IsMuteMusic=" + IsMuteMusic);
    }

}
