using UnityEngine;
using System.Collections;


/// <summary>
/// Keeps a static list of sources playing long or looping clips so they can be started or stopped
/// together.
/// </summary>
public class Sound : MonoBehaviour {

    // будем добавлять информацию о звуках(контрольнич). и проигрывать аудиофайлы (тоже контрольно)

	public static ArrayList  arrSounds ;


    // инициализация !!!
    public static void Init() {

        arrSounds = new ArrayList();
    }


   

    /// <summary>
    /// Init must run first, and again after DestroyAllSounds, before a long or looping clip is
    /// played.
    /// </summary>
    public static void Play(AudioSource sourse, AudioClip clip, float volume = 0.5f,
        bool isLooping = false, bool isLong = false, bool isReplaceClipIfTheSame = true) {

        if (sourse == null || clip == null) {
            return;
        }

        // если воспроизводим длинный звук или зацикленный - добавляем его в контрольнич
        if ((isLong || isLooping) && !arrSounds.Contains(sourse)) {
            arrSounds.Add(sourse);
        }

        // если это тот же самй клип, и не требуется его перезаписывать 
        // то на всякий случай, вместо того, чтобы прервать его и начать сначала
        // продолжить его

        bool isNeedPlay = true;

        // The same clip without replacement is not restarted, but its volume and loop are still
        // updated.
        if (sourse.clip == clip && isReplaceClipIfTheSame == false) {

            isNeedPlay = false;
        }

        // надо ли заменить
        if (isNeedPlay) {

            sourse.clip = clip;
        }
        sourse.volume = volume;
        sourse.loop = isLooping;

        if (ClassButSound.IsMuteSound == 1)
        {
            return;
        }

        // воспроизводим
        if (isNeedPlay) {

            sourse.Play();
        }
    }


    // запустить все звуки (вдруг понадобится)
    public static void PlayAllSounds() {

		if (arrSounds == null) {
			return;
		}

		// Sources destroyed since they were added are skipped.
		foreach (AudioSource source  in arrSounds) {
			if (source != null) {
				source.Play ();
			}
		}
    }


    // остановить все звуки (например пауза, и звук надоел)
    public static void StopAllSounds() {

		if (arrSounds == null) {
			return;
		}

		foreach( AudioSource source in arrSounds) {
			if( source != null) {
				source.Stop ();
			}
		}
    }


    // уничтожить все звуки (кнопка)
    public static void DestroyAllSounds() {

		if (arrSounds == null) {
			return;
		}

		// Only forgets the sources and does not stop them.
		arrSounds.Clear ();
		arrSounds = null;
	}
}
