using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Кружок уровня
/// </summary>
public class ClassIconLevel : ClassBaseGameObject{
	//Индекс-номер иконки слота
	public int numLevel;

	/// <summary>
	/// Активна ли иконка слота?
	/// </summary>
	private bool isOpen;

	/// <summary>
	/// Был ли открыт этот кружок
	/// </summary>
	private bool isOpenTemp;
	//Пройден ли этот кружок?
	private int isPassed;

	//Активен ли этот кружок?
	private bool isCurrent;
	//Гошка погружения - Закрытд
	public GameObject picClose;

	/// <summary>
	/// Пикча обозначающая текущий кружок
	/// </summary>
	public GameObject picCurrent;
	//Гошка погружения - свечение под кругом
	public GameObject picSvet;

	//Гошка погружения нового уровня
	public GameObject picOpen;

	//Гошка погружения пройденного кружка
	public GameObject picPassed;

	//Гошка отображающая открытую цифру (на открытом кружке)
	public Image imagePassed;

	//Гошка отображающая открытую цифру (на пройденом кружке)
	public Image imageOpen;

	/// <summary>
	/// Гошка текста в цирфе
	/// </summary>
	public Text textLevelOpen;
	/// <summary>
	/// Гошка текста в цирфе пройденного кружка
	/// </summary>
	public Text textLevelPassed;

	/// <summary>
	/// Звук появления
	/// </summary>
	public AudioClip soundFanFar;
	/// <summary>
	/// Звук открытия
	/// </summary>
	public AudioClip soundMagic1;
	public AudioClip soundMagic2;
	public AudioClip soundOpenNext;
	public AudioClip soundGameOver;
	/// <summary>
	/// Источник
	/// </summary>
	[HideInInspector]
	public AudioSource audioSours;
	[HideInInspector]
	public AudioSource audioSours2;
	[HideInInspector]
	public AudioSource audioSours3;

	private CircleCollider2D cc;

	//Хранит имена уровней открыты/закрыты
	public static string OpenLevel = "OpenLevel";

	/// <summary>
	/// Был этот уровень ПРОЙДЕН?
	/// </summary>
	public static string IsStoryWas = "IsStoryWas";

	/// <summary>
	/// NumCurrentLevel
	/// </summary>
	public static string NumCurrentLevel = "NumCurrentLevel";

	/// <summary>
	/// Пройден (слово): 1 - пройден 0 - не пройден
	/// </summary>
	public static string PassedLevel = "PassedLevel";

	/// <summary>
	/// NoSkipLevel строка отненсящаяся к прохождению нельзя скипнуть левел если не открыт
	/// </summary>
	public static string NoSkipLevel = "NoSkipLevel";

	/// <summary>
	/// ScoreLevel
	/// </summary>
	public static string ScoreLevel = "ScoreLevel";

	/// <summary>
	/// MaxScoreLevel
	/// </summary>
	public static string MaxScoreLevel = "MaxScoreLevel";

	/// <summary>
	/// NumLevelReadyForOpen хранит ключ номера уровня который будет "на днях открыт"
	/// </summary>
	public static string NumLevelReadyForOpen = "NumLevelReadyForOpen";

	//global
	/// <summary>
	/// gameover
	/// </summary>
	public static string IS_GAMEOVER = "IS_GAMEOVER";//global
	/// <summary>
	/// max levels
	/// </summary>
	public static string MAX_LEVELS = "MAX_LEVELS";
	/// <summary>
	/// Хранит списки всех кругов
	/// </summary>
	public static ArrayList ArrIcons = new ArrayList ();
	public static List<ClassIconLevel> ArrIL = new List<ClassIconLevel>();

	/// <summary>
	/// Start this instance.
	/// </summary>
	public override void Start(){
		// Three separate sources let the fanfare and the two opening sounds play over each other
		// without cutting each other off.
		base.Start ();
		audioSours = gameObject.AddComponent<AudioSource> ();
		audioSours2 = gameObject.AddComponent<AudioSource> ();
		audioSours3 = gameObject.AddComponent<AudioSource> ();
		//Написали узноверу префсы к этому слоту
		textLevelOpen.text = numLevel.ToString();
		textLevelPassed.text = numLevel.ToString();

		//Выключили "свечение" погружений
		picCurrent.SetActive(false);
		picSvet.SetActive(false);
		//Закрыли выо погружений
		close ();
		//Подгружаем данные что пройдено или нет, открыто или нет
		loadShareData();
		//в массив
		ArrIcons.Add (this);
		// The icon is registered in both static lists, and destroy() removes it from both.
		// CancelCurrent and GetCurrentPositionY only walk ArrIcons.
		ArrIL.Add (this);

		worldScreenSize = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
		
		cc = GetComponent<CircleCollider2D>();
	}

	/// <summary>
	/// Подгружаем данные что пройдено или нет, открыто или нет
	/// </summary>
	void loadShareData(){
		//Загружаем все данные об этом уровне

		if (PlayerPrefs.GetInt (OpenLevel + numLevel) == 1 || numLevel == 1) {
			// Level 1 always counts as open, even with no saved key. open() then writes its
			// OpenLevel key, so the next load finds it.
			open();//Открыли
			int numCurrentLevel = PlayerPrefs.GetInt (NumCurrentLevel);//Узнали текущий уровень
			if (numLevel == numCurrentLevel)
				setCurrent();//отметили текущий циферблат
			// Only a stored value of 1 means passed. A missing key reads as 0.
			isPassed = PlayerPrefs.GetInt (PassedLevel + numLevel);//Узнали открыт-нет уровень
			if (isPassed == 1)
				setPassed ();//отметили пройден-нет уровень

			// This must run after setPassed. A passed level without its NoSkipLevel flag is shown
			// closed but keeps its numbers, and it stays clickable through isOpenTemp, because
			// close() clears isOpen.
			testSkipLevel();//Проверка на скип левела не пройден
		} else {
			close ();//если закрыто-закрываем картинки
			// A closed level whose number matches the pending key plays the fanfare, then opens
			// after 1.2 s. waitOpenNew clears the key, so this plays only once.
			if (PlayerPrefs.GetInt (NumLevelReadyForOpen) == numLevel) {//Если сращу нужно открыть
				Sound.Play(audioSours, soundFanFar,2,false,false,true);
				
				Invoke ("openReadyLelel",1.2f);
			}
		}
	}

	/// <summary>
	/// Открыть кружок (показать картинку циферблата)
	/// И отметить открыт.
	/// </summary>
	public void open(){
		// The guard skips the picture changes and the prefs write when the icon is already open.
		if (!isOpen) {//Если закрыто
			picOpen.gameObject.SetActive (true);//картинку открытую - вкл
			picSvet.SetActive (true);
			picPassed.gameObject.SetActive (false);//картинку пройден-выкл
			picClose.SetActive (false);
			textLevelOpen.enabled = true;
			textLevelPassed.enabled = true;
			PlayerPrefs.SetInt (OpenLevel + numLevel, 1);//Пометили запись что открыт.
			isOpen = true;
		}
	}

	/// <summary>
	/// Отметить цифроблат "пройден"
	/// </summary>
	public void setPassed(){
		picPassed.gameObject.SetActive (true);//картинку пройден-вкл
		picOpen.gameObject.SetActive (false);//картинку открытую - выкл
		picSvet.SetActive (false);
		picClose.SetActive (false);
		textLevelOpen.enabled = true;
		textLevelPassed.enabled = true;
		PlayerPrefs.SetInt (PassedLevel + numLevel, 1);//Пометили в записи что пройден
		// Game over is flagged only the first time the last level is passed. MAX_LEVELS records
		// that, so passing it again does not set IS_GAMEOVER a second time.
		if (numLevel == ClassFlags.CountLevels && PlayerPrefs.GetInt (MAX_LEVELS) != ClassFlags.CountLevels) {//last level and if never was last level
			PlayerPrefs.SetInt (IS_GAMEOVER, 1); //if last level is passed - GAME IS OVER
			PlayerPrefs.SetInt (MAX_LEVELS, ClassFlags.CountLevels);
		}
	}

	/// <summary>
	/// Закрыть цифроблат - показывает картинку закрытым
	/// </summary>
	public void close(){
		picClose.SetActive (true);//картинку закрыт-вкл
		picOpen.gameObject.SetActive (false);//картинку открытую - выкл
		picSvet.SetActive (false);
		picPassed.gameObject.SetActive (false);//картинку пройден-выкл
		textLevelOpen.enabled = false;//текст open
		textLevelPassed.enabled = false;//текст passed
		isOpen = false;

		// While every level is forced open, close() never leaves an icon closed. openTemp also
		// saves PassedLevel and NoSkipLevel, so the forced state stays in prefs.
		if (ClassFlags.IsOpenAllLevels) {
			openTemp ();
		}
	}

	/// <summary>
	/// Отметить кружок "текущий" (картинку на циферблате)
	/// </summary>
	public void setCurrent(){
		// When the saved current level is another one, all icons are cleared, this one included.
		// The lines below then mark only this icon.
		if (PlayerPrefs.GetInt (NumCurrentLevel) != numLevel) {
			CancelCurrent ();
		}
		PlayerPrefs.SetInt (NumCurrentLevel, numLevel);
		picCurrent.SetActive (true);
		picSvet.SetActive (true);
		isCurrent = true;
	}

	/// <summary>
	/// Реви отметить кружок "текущий" (картинку на циферблате)
	/// </summary>
	public void setUncurrent(){
		picCurrent.SetActive (false);
		picSvet.SetActive (false);
		isCurrent = false;
	}

	/// <summary>
	/// Отпилить все в false
	/// </summary>
	public static void CancelCurrent(){
		foreach (ClassIconLevel iconLevel in ArrIcons){
			iconLevel.setUncurrent();
		}
	}

	/// <summary>
	/// Получает позицию y актуального кружка
	/// </summary>
	/// <returns>Позиция y актуального кружка</returns>
	public static float GetCurrentPositionY(){
		// Returns the first icon marked current, or 0 when no icon is current.
		foreach (ClassIconLevel iconLevel in ArrIcons){
			if(iconLevel.isCurrent){
				return iconLevel.transform.position.y;
			}
		}
		return 0;
	}

	/// <summary>
	/// Открыть сразу все уровни для ускорения прохождения
	/// </summary>
	void openTemp(){
		open();
		setPassed ();
		textLevelOpen.enabled = true;//текст open
		textLevelPassed.enabled = true;//текст passed
		isOpenTemp = true;
		isOpen = true;
		// With this flag saved, testSkipLevel will not show this passed level as closed on later
		// loads.
		PlayerPrefs.SetInt (NoSkipLevel + numLevel, 1);
	}

	private void testSkipLevel(){
		if (isPassed == 1 && PlayerPrefs.GetInt (NoSkipLevel + numLevel) == 0) {
			close ();
			textLevelOpen.enabled = true;//текст open
			textLevelPassed.enabled = true;
			isOpenTemp = true;
		}
	}

	public static bool GetIsLevelOpen(int numberLevel){
		return (PlayerPrefs.GetInt (OpenLevel + numberLevel) == 1);
	}

	public static bool GetIsLevelPassed(int numberLevel){
		return (PlayerPrefs.GetInt (PassedLevel + numberLevel) == 1);
	}

	#region методы для открытия нового уровня (при переходе из основной игры)

	/// <summary>
	/// Звук открытия кружка и делаем задержку
	/// </summary>
	void openReadyLelel(){
		Sound.Play (audioSours2, soundMagic1, 1);
		Sound.Play (audioSours3, soundMagic2, 0.5f);
		Instantiate (openLevelSalute, transform.position, Quaternion.identity, transform.parent);//показали салют открытия уровня
		StartCoroutine(waitOpenNew());
	}

	public GameObject openLevelSalute;

	/// <summary>
	/// Задержка
	/// </summary>
	/// <returns>The open new.</returns>
	IEnumerator waitOpenNew(){
		// Waits 19 fixed updates (i runs from 1 to 19) so the salute plays before the icon opens.
		int i = 1;
		while (i < 20) {
			yield return new WaitForFixedUpdate ();
			i++;
		}
		// The pending key is cleared before opening, so a reload during the next steps does not
		// replay the effect.
		PlayerPrefs.SetInt (NumLevelReadyForOpen, 0);
		open ();
		setCurrent ();
		ClassSelectorScroll.SelectorScroll.goNewPosY (transform.position.y);
	}

	#endregion методы для открытия нового уровня (при переходе из основной игры)


	public override void removeFirstIfOutOfScreen(){
	}

	#region нажимание на иконку

	/// <summary>
	/// Клик по иконке
	/// </summary>
	public void clickSelect(){
		// Clicks are ignored after a scroll drag, on a closed level that is not temp-open, and
		// while the promo is active.
		if(ClassSelectorScroll.SelectorScroll.isMoveWas)
			return;
		if(!isOpen && !isOpenTemp)
			return;
		if (ClassPlayFreeInLevel.IsPromoActive) {
			return;
		}
		ClassSelectorScroll.SelectorScroll.clickOnIconLevel();
		// Level 1 loads the "Story" scene by name. Any other level loads the build index equal to
		// its number, so the scene order must match level numbers.
		if (numLevel == 1) {
			AutoFade.LoadLevel("Story",0.5f,0.5f,Color.black);
		} else {
			AutoFade.LoadLevelByInd(numLevel,0.5f,0.5f,Color.black);
		}
	}

	private void OnMouseUp(){
		// The pressed tint is always cleared, even when the release ends a drag.
		imageOpen.color = new Color(1f, 1f, 1f);
		imagePassed.color = new Color(1f, 1f, 1f);
		if(ClassSelectorScroll.SelectorScroll.isMoveWas)
				return;
		if (isMouseDown){
						clickSelect ();
		}
		isMouseDown = false;
	}

	/// <summary>
	/// Кружок выделен для нажатия
	/// </summary>
	bool isMouseDown;

	/// <summary>
	/// Нажталось на кружок
	/// </summary>
	void OnMouseDown(){
		// A press counts only if, one fixed update later, no ClassBaseButton is held. Otherwise
		// OnMouseUp does nothing.
		isMouseDown = false;
		if (ClassPlayFreeInLevel.IsPromoActive) {
			return;
		}
		StartCoroutine (waitMouseDown ());
	}

	/// <summary>
	/// Wait mouse down
	/// </summary>
	/// <returns>The mouse down.</returns>
	IEnumerator waitMouseDown(){
		yield return new WaitForFixedUpdate ();
		if (!ClassBaseButton.IsMouseDown) {
			isMouseDown = true;
			imageOpen.color = new Color (0.8f, 0.8f, 0.8f);
			imagePassed.color = new Color (0.8f, 0.8f, 0.8f);
		}
	}

	#endregion нажимание на иконку

	/// <summary>
	/// Пройдены ли подряд
	/// </summary>
	/// <returns></returns>
	public static bool GetIs3LevelsCreared(){
		// Checks only levels 1, 2 and 3, each by its own PassedLevel key.
		return PlayerPrefs.GetInt (ClassIconLevel.PassedLevel + "1") == 1 
			&& PlayerPrefs.GetInt (ClassIconLevel.PassedLevel + "2") == 1
			&& PlayerPrefs.GetInt (ClassIconLevel.PassedLevel + "3") == 1;
	}

	public override void destroy(){
		// The icon leaves both static lists before base cleanup, so static loops never reach a
		// destroyed icon.
		ArrIcons.Remove (this);
		ArrIL.Remove (this);
		base.destroy ();
	}
}
