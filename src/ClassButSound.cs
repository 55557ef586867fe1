/*
 * Sound toggle button. It hands its prefs key to the base class and mirrors the on/off choice in a
 * static mute flag that other code can read without an instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassButSound : ClassBaseButtonSound {
    public static string SOUND_IDSAVE = "MUSIC_IDSAVE";


	// Use this for initialization
	public override void Start () {
        // Set before base.Start, which runs with whatever key idPrefs holds.
        idPrefs = SOUND_IDSAVE;
        base.Start();
	}



    public static int IsMuteSound = 0;// Проиграть звук если на 0  не проигрывать если на 1; 

    public override void setOn() {
        IsMuteSound = 0;
        Sound.PlayAllSounds();

        print("ClassButSound setOn IsMuteSound=" + IsMuteSound);
    }

    public override void setOff() {
        IsMuteSound = 1;
        Sound.StopAllSounds();

        print("ClassButSound setOff IsMuteSound=" + IsMuteSound);

    }


    public static void Init() {
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so sound starts unmuted on
        // first launch.
        IsMuteSound = PlayerPrefs.GetInt(SOUND_IDSAVE);
        print("ClassButSound Init IsMuteSound=" + IsMuteSound);
    }

}
