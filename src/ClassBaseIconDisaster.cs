/*
 * Implements a clickable disaster icon that moves through three states: selected, started and
 * over. Each instance adds itself to a static registry in Start and subscribes to the level's
 * mouse-down and mouse-up notifications. Those handlers only record how far the pointer is from
 * the icon, and the static TestMouseNeast then routes the click to the closest flagged icon. That
 * click either selects the icon (larger, yellow outline, name shown), unselects it, or stops it.
 * Starting swaps in a red outline, informs ClassIconController and posts DISASTER_START, and a
 * started timer counts down in FixedUpdate until timerOver deactivates the icon and ends the
 * disaster.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ClassBaseIconDisaster : ClassBaseGameObject
{
	[HideInInspector]
	public bool isWithTimer;
	/// <summary>
	/// True from a successful setActivate until setDeactivate; setDeactivate checks it, so its
	/// cleanup runs only once per activation.
	/// </summary>
	protected bool isActivate;
	[HideInInspector]
	public bool isStarted;
	/// <summary>
	/// Set only by setStartDisaster when asked for a timer; it gates the countdown in FixedUpdate.
	/// </summary>
	private bool isStartTimer;
	/// <summary>
	/// Remaining countdown ticks; one tick passes every 18 FixedUpdate calls.
	/// </summary>
	private int timeWork;
	private int stepTimer;
	/// <summary>
	/// Tick count at start, kept so FixedUpdate can scale the remainder onto the 0–10 display.
	/// </summary>
	private int startTimer;

	public Text textTimerW;
	public Text textTimerB;

	private Vector3 lastPos;

	[HideInInspector]
	public bool isMouseEvent = false;
	[HideInInspector]
	public bool isMousePress = false;
	[HideInInspector]
	public float distMouse;

	[HideInInspector]
	public static string DISASTER_OVER = "DISASTER_OVER";
	[HideInInspector]
	public static string DISASTER_START = "DISASTER_START";
	[HideInInspector]
	public static string DISASTER_SELECTED = "DISASTER_SELECTED";
	[HideInInspector]
	public static string DISASTER_UNSELECTED = "DISASTER_UNSELECTED";
	[HideInInspector]
	public static string MOUSE_DOWN_HAPPENED = "MOUSE_DOWN_HAPPENED";

	/// <summary>
	/// Static registry of live icons, filled in Start and shrunk in destroy; ClearStatic does not
	/// empty it. The nearest-click search and the started-name query both walk it.
	/// </summary>
	public static ArrayList ArrIconDisasterObjClass = new ArrayList();

	protected static GameObject ActivatedIcon = null;
	public static GameObject StartedIcon = null;

	public AudioClip soundSelect;
	public AudioClip soundAction;
	public AudioClip soundTimerOver;
	public AudioClip soundTimer;
	public AudioClip soundButton;
	public AudioClip soundStandartStart;

	[HideInInspector]
	public AudioSource audioSours;

	public bool isLoopSoundAction;
	public bool isLoopSoundSelect;

	public float volumeSelect = 1;
	public float volumeAction = 1;
	public float volumeTimerOver = 1;
	public float volumeTimer = 1;
	public float volumeButton = 1;
	public float volumeStandartStart = 1;

	/// <summary>
	/// Scale captured in Start; selection enlarges it by 10% and setDeactivate restores it.
	/// </summary>
	float startScale;

	/// <summary>
	/// Cleared by setClose once an icon has been stopped; a closed icon ignores clicks but still
	/// posts MOUSE_DOWN_HAPPENED.
	/// </summary>
	private bool isOpen = true;
	[HideInInspector]
	public string nameDisaster = "";
	/// <summary>
	/// Shared across all icons and raised by 2 for every outline shown, so the most recently
	/// highlighted icon draws above the others; ClearStatic resets it to 2.
	/// </summary>
	private static int LayerOrder = 2;

	public GameObject picObvodka;
	public Vector2 tempPos;

	float scaleForObvodka = 1.05f;

	public static bool IsMouseEventHappened = false;


	public override void Start()
	{
		base.Start();

		audioSours = base.gameObject.AddComponent<AudioSource>();

		ArrIconDisasterObjClass.Add(this);


		NotificationCenter.getI.addCallback(ClassLevelController.EVENT_MOUSE_DOWN, new NotificationCenter.callback(mouseDown));
		NotificationCenter.getI.addCallback(ClassLevelController.EVENT_MOUSE_UP, new NotificationCenter.callback(mouseUp));

		// The outline stays hidden until the icon is selected or started.
		picObvodka.SetActive(false);

		// An assigned textTimerW is what marks an icon as timed; both timer labels stay hidden
		// until the icon is selected or started.
		if (textTimerW != null)
		{
			textTimerW.enabled = false;
			textTimerB.enabled = false;
			isWithTimer = true;
		}

		startScale = transform.localScale.x;
    }

	private void showObvodkaRed()
	{
		// With LayerOrder at 2, the outline goes to order 4 and the icon to 5, so the icon draws
		// over its own outline; the next highlight uses 6 and 7.
		LayerOrder += 2;
		picObvodka.SetActive(true);
		picObvodka.transform.localScale = new Vector3(scaleForObvodka, scaleForObvodka, scaleForObvodka);
		picObvodka.GetComponent<SpriteRenderer>().color = Color.red;
		picObvodka.GetComponent<SpriteRenderer>().sortingOrder = LayerOrder;

		render.sortingOrder = LayerOrder + 1;
    }

    private void showObvodkaYellow()
    {
		LayerOrder += 2;
        picObvodka.SetActive(true);
        picObvodka.transform.localScale = new Vector3(scaleForObvodka, scaleForObvodka, scaleForObvodka);
        picObvodka.GetComponent<SpriteRenderer>().color = Color.yellow;
        picObvodka.GetComponent<SpriteRenderer>().sortingOrder = LayerOrder;

		render.sortingOrder = LayerOrder + 1;
    }

    /// <summary>
    /// Flash state: alpha toggles every third Update, and the flash stops itself after 8 toggles.
    /// </summary>
    private bool isStartFlash = false;
    private int pauseFlash = 0;
    private int countFlash = 0;
    float alphaMinFlash = 0.2f;
    float curAlphaFlash = 1;

    private void stopFlash()
    {
        countFlash = 0;
        pauseFlash = 0;
        isStartFlash = false;
        curAlphaFlash = 1;
        Color c = render.material.color;
        c.a = 1;
        render.material.color = c;
        picObvodka.GetComponent<SpriteRenderer>().material.color = c;

    }
    public override void Update()
	{
		base.Update();

        // Trace: alpha goes 1→0.2 on frame 3, back to 1 on frame 6, and so on. The 8th toggle
        // (frame 24) lands on 1, and stopFlash then resets the counters.
        if (isStartFlash)
        {
            pauseFlash++;
            if (pauseFlash == 3)
            {
                pauseFlash = 0;
                // Exact float equality holds here because curAlphaFlash only ever takes the value
                // alphaMinFlash or 1.
                if (curAlphaFlash == alphaMinFlash) curAlphaFlash = 1;
                else curAlphaFlash = alphaMinFlash;
                Color c = render.material.color;
                c.a = curAlphaFlash;
                render.material.color = c;
                picObvodka.GetComponent<SpriteRenderer>().material.color = c;

                countFlash++;
                if (countFlash == 8)
                {
                    stopFlash();
                }
            }
        }
    }

	private void hideObvodka()
	{
		picObvodka.SetActive(false);
		// Order 1 puts an unhighlighted icon under every highlighted one, whose orders start at 5.
		render.sortingOrder = 1;
		stopFlash();
    }

	/// <summary>
	/// Zeroing the remainder makes a running countdown reach timeWork &lt;= 0 on its next tick and
	/// call timerOver.
	/// </summary>
	public void setTimer0()
	{
		this.timeWork = 0;
	}

	/// <summary>
	/// Uses isMove from the base class; selection and clicks are refused while any icon is still
	/// sliding into its row position.
	/// </summary>
	private static bool GetIsAnyIconMove()
	{
		bool isAnyIconMove = false;

		foreach (ClassBaseIconDisaster iconDisaster in ClassBaseIconDisaster.ArrIconDisasterObjClass)
		{
			if (iconDisaster.isMove)
			{
				isAnyIconMove = true;
				break;
			}
		}

		return isAnyIconMove;
	}

	/// <summary>
	/// Returns nameDisaster for every started icon, in registry order.
	/// </summary>
	public static ArrayList GetNameStartedDisasters()
	{
		ArrayList arrNames = new ArrayList();
		foreach (ClassBaseIconDisaster iconDisaster in ArrIconDisasterObjClass)
		{
			if (iconDisaster.isStarted)
			{
				arrNames.Add(iconDisaster.nameDisaster);
			}
		}
		return arrNames;
	}

	/// <summary>
	/// Works only when the icon is not started and no icon is moving. The controller's iconSelected
	/// may deactivate another selected but unstarted icon before DISASTER_SELECTED goes out.
	/// </summary>
	public virtual void setActivate()
	{
		if (!isStarted && !GetIsAnyIconMove())
		{
			this.isActivate = true;

			transform.localScale = new Vector3(startScale * 1.1f, startScale * 1.1f, startScale * 1.1f);

			showObvodkaYellow();
			ActivatedIcon = gameObject;

			lastPos = transform.position;

			if (isWithTimer)
			{
				// Shows "10" because FixedUpdate displays the remaining time on a 0–10 scale.
				textTimerW.text = "10";
				textTimerW.enabled = true;
				textTimerB.text = "10";
				textTimerB.enabled = true;
			}
			ClassIconController.IconController.iconSelected(gameObject);
			NotificationCenter.getI.postNotification(DISASTER_SELECTED, gameObject);

			if (ClassFingerSelect.FingerSelect != null) ClassFingerSelect.FingerSelect.iconSelected();
			if (ClassFingerStart.FingerStart != null) ClassFingerStart.FingerStart.iconSelected();
            if (ClassFingerStartRazlom.FingerStartRazlom != null) ClassFingerStartRazlom.FingerStartRazlom.iconSelected();

            if (ClassPicBoom.PicBoom != null) ClassPicBoom.PicBoom.iconSelected();

			// The select sound plays on the icon's own AudioSource so that audioSours.Stop in
			// setDeactivate or setDisasterOver cuts it; the button sound goes through the level
			// controller instead.
			if (soundSelect != null) Sound.Play(audioSours, soundSelect, volumeSelect, isLoopSoundSelect, false, true);

			ClassLevelController.LevelController.playSound(soundButton, volumeButton);

			ClassNameDisasterSlider.Instance.show(nameDisaster);

		}
	}

	public override void startMoveTo(Vector3 target, float timeMove, Vector3 startSpeed)
	{
		base.startMoveTo(target, timeMove, startSpeed);
	}

	public override void moveHasStoped()
	{
		base.moveHasStoped();
		
	}

	/// <summary>
	/// isActivate is left as it is, so a later setDeactivate still finds it true and runs stop().
	/// </summary>
	public virtual void setStartDisaster(bool isStartTimer = false, int timeWork = 10)
	{
		isStarted = true;

		if (isStartTimer)
		{
			this.isStartTimer = true;

			this.timeWork = timeWork;
			startTimer = timeWork;

			textTimerW.text = "10";
			textTimerW.enabled = true;
			textTimerB.text = "10";
			textTimerB.enabled = true;
		}

		Sound.Play(audioSours, soundAction, volumeAction, isLoopSoundAction, false, true);
		ClassLevelController.LevelController.playSound(soundStandartStart, 0.3f);
		StartedIcon = gameObject;
		// Raises LayerOrder again, so the started icon is drawn above the icon that was selected
		// before it.
		showObvodkaRed();
		NotificationCenter.getI.postNotification(DISASTER_START, gameObject);
		// The controller asks the other started, selected icons to deactivate through
		// setDeactivateByStartedOtherDisaster.
		ClassIconController.IconController.iconStarted(gameObject);
		if (ClassFingerStart.FingerStart != null) ClassFingerStart.FingerStart.iconStart();
		if (ClassFingerSelect.FingerSelect != null) ClassFingerSelect.FingerSelect.iconStart();
        if (ClassFingerStartRazlom.FingerStartRazlom != null) ClassFingerStartRazlom.FingerStartRazlom.iconStart();
    }

	/// <summary>
	/// Deactivation is deferred by one fixed step through waitABit rather than done inside the
	/// caller's loop.
	/// </summary>
	public virtual void setDeactivateByStartedOtherDisaster(ClassBaseIconDisaster classObjectStartedDisaster)
	{
		StartCoroutine(waitABit());
	}

	IEnumerator waitABit()
    {
		yield return new WaitForFixedUpdate();
		setDeactivate();
    }

	/// <summary>
	/// Handles a second click on a selected icon that has not started; unlike setStopByMouse, it
	/// also returns the icon to the controller's unselected list and posts DISASTER_UNSELECTED.
	/// </summary>
	void setUnselectByMouse()
	{
		ClassLevelController.LevelController.playSound(soundButton, volumeButton);
		setDeactivate();
		ClassIconController.IconController.iconUnselected(gameObject);
		NotificationCenter.getI.postNotification(DISASTER_UNSELECTED, gameObject);
	}

	void setStopByMouse()
	{
		ClassLevelController.LevelController.playSound(soundButton, volumeButton);
		setDeactivate();
	}

	/// <summary>
	/// Hides the name slider only if it is showing this icon's name. For a started icon, stop()
	/// hides the timer and closes the icon. isStarted is not cleared here; only setDisasterOver
	/// does that.
	/// </summary>
	public virtual void setDeactivate()
	{
		if (isActivate)
		{
			isActivate = false;
			ActivatedIcon = null;
			hideObvodka();

			if (nameDisaster == ClassNameDisasterSlider.Instance.nameDisasterEnglish)
            {
				ClassNameDisasterSlider.Instance.hide();
			}
			

			transform.localScale = new Vector3(startScale, startScale, startScale);

			if (isWithTimer)
			{
				textTimerW.enabled = false;
				textTimerB.enabled = false;
			}

			if (isStarted)
			{
				stop();

				if (isWithTimer)
				{
					ClassLevelController.LevelController.playSound(soundTimerOver, volumeTimerOver);
				}
			}

			audioSours.Stop();

			if (ClassFingerSelect.FingerSelect != null) ClassFingerSelect.FingerSelect.iconUnselected();
			if (ClassFingerStart.FingerStart != null) ClassFingerStart.FingerStart.iconUnselected();
            if (ClassFingerStartRazlom.FingerStartRazlom != null) ClassFingerStartRazlom.FingerStartRazlom.iconUnselected();
        }
    }

	/// <summary>
	/// Has no guard of its own, so callers check isStarted before calling it. The controller's
	/// iconOver marks the icon not live and drops it from the row.
	/// </summary>
	public virtual void setDisasterOver()
	{
		if (nameDisaster == ClassNameDisasterSlider.Instance.nameDisasterEnglish)
		{
			ClassNameDisasterSlider.Instance.hide();
		}

		hideObvodka();
		ClassIconController.IconController.iconOver(gameObject);
		NotificationCenter.getI.postNotification(DISASTER_OVER, gameObject);
		isStarted = false; 
		audioSours.Stop();
	}

	/// <summary>
	/// setClose makes the stop permanent, because a closed icon no longer responds to clicks.
	/// </summary>
	public virtual void stop()
	{
		if (isStartTimer)
		{
			isStartTimer = false;
			textTimerW.enabled = false;
			textTimerB.enabled = false;
		}

		hideObvodka();
		setClose();
	}

	/// <summary>
	/// The last number shown, so the warning sound plays once per new number and not on every tick.
	/// </summary>
	int oldValueTimer = -1;

	public void FixedUpdate()
	{
		if (isStartTimer)
		{
			if (isPause) return;

			// stepTimer runs 1..18; the tick fires when it passes 17, then resets to 0.
			stepTimer++;
			if (stepTimer > 17)
			{
				timeWork--;
				// The integer division runs before RoundToInt. For example, startTimer 17 and
				// timeWork 16 give 160/17 = 9, and timeWork 1 already shows 0.
				int percentTimer = Mathf.RoundToInt(10 * timeWork / startTimer);
				textTimerW.text = percentTimer.ToString();
				textTimerB.text = percentTimer.ToString();
				// The warning sound plays for the displayed values 3, 2, 1 and 0.
				if (percentTimer < 4)
				{
					if (percentTimer != oldValueTimer)
					{
						ClassLevelController.LevelController.playSound(soundTimer, volumeTimer);
					}
				}

				stepTimer = 0;
				oldValueTimer = percentTimer;
				if (timeWork <= 0)
				{
					timerOver();
				}
			}
		}
	}

	/// <summary>
	/// Deactivating first matters: setDeactivate calls stop() only while isStarted is still true,
	/// and setDisasterOver then clears it.
	/// </summary>
	public virtual void timerOver()
	{
		setDeactivate();
		setDisasterOver();
	}

	/// <summary>
	/// Does not act on the click; it only flags this icon as a candidate when the pointer is within
	/// 0.9 world units. TestMouseNeast resolves the candidates later.
	/// </summary>
	private void mouseDown(object sender)
	{
		if (isMove) return;

		distMouse = getDistMouse();
		if (distMouse < 0.9f)
		{
			isMouseEvent = true;
		}
	}

	/// <summary>
	/// Unlike mouseDown, this also clears the flag when the pointer released far from the icon.
	/// </summary>
	private void mouseUp(object sender)
	{
		if (isMove) return;

		distMouse = getDistMouse();
		if (distMouse < 0.9f)
		{
			isMouseEvent = true;
		}
		else
		{
			isMouseEvent = false;
		}
	}

	/// <summary>
	/// The click cycles the icon from unselected to selected, then to unselected again, or stops it
	/// if it has started.
	/// </summary>
	private void setMouseDownReal()
	{
		if (GetIsAnyIconMove()) return;

		isMousePress = true;
		if (isOpen)
		{
			if (!isActivate)
			{
				setActivate();
			}
			else if (!isStarted)
			{
				setUnselectByMouse();
			}
			else
			{
				setStopByMouse();
			}
			IsMouseEventHappened = true;
		}

		NotificationCenter.getI.postNotification(MOUSE_DOWN_HAPPENED, gameObject);
	}

	private void setMouseUpReal()
	{
		if (GetIsAnyIconMove()) return;

		if (isMousePress)
		{
			isMousePress = false;
		}
	}

	/// <summary>
	/// Chooses the flagged icon with the smallest recorded distance and clears each flag as it
	/// scans. Because the comparison is strict, a tie goes to the icon registered first. After a
	/// mouse-up, every icon's flags and press state are cleared.
	/// </summary>
	public static void TestMouseNeast(bool isWasDown)
	{
		float curMinDist = float.MaxValue;
		ClassBaseIconDisaster nearestClassBaseIconDisaster = null;

		foreach (ClassBaseIconDisaster iconDisaster in ClassBaseIconDisaster.ArrIconDisasterObjClass)
		{
			if (iconDisaster.isMouseEvent)
			{
				float curDistMouse = iconDisaster.distMouse;
				if (curDistMouse < curMinDist)
				{
					curMinDist = curDistMouse;
					nearestClassBaseIconDisaster = iconDisaster;
				}
				iconDisaster.isMouseEvent = false;
			}
		}
		if (nearestClassBaseIconDisaster != null)
		{
			if (isWasDown)
			{
				nearestClassBaseIconDisaster.setMouseDownReal();
			}
			else
			{
				nearestClassBaseIconDisaster.setMouseUpReal();
			}
		}

		if (!isWasDown)
		{
			foreach (ClassBaseIconDisaster iconDisaster in ClassBaseIconDisaster.ArrIconDisasterObjClass)
			{
				iconDisaster.isMouseEvent = false;
				iconDisaster.isMousePress = false;
			}
		}
	}

	float getDistMouse()
	{
		// The mouse z is set to 0, so only the icon's own z adds to the distance.
		Vector3 mpos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		mpos.z = 0;
		return Vector3.Distance(transform.position, mpos);
	}

	/// <summary>
	/// Resets LayerOrder and IsMouseEventHappened only; the registry, ActivatedIcon and StartedIcon
	/// keep their values.
	/// </summary>
	public static void ClearStatic()
	{
		LayerOrder = 2;
		ClassBaseIconDisaster.IsMouseEventHappened = false;
}

	/// <summary>
	/// Half alpha marks the icon as used up.
	/// </summary>
	public void setClose()
	{
		SpriteRenderer r = GetComponent<SpriteRenderer>();
		Color c = r.color;
		c.a = 0.5f;
		r.color = c;
		isOpen = false;
	}

	public override void destroy()
	{
		// The new delegate for the same method on this instance compares equal to the one added in
		// Start, so it identifies that subscription.
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_DOWN, new NotificationCenter.callback(mouseDown));
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_UP, new NotificationCenter.callback(mouseUp));
		ArrIconDisasterObjClass.Remove(this);
		base.destroy();
	}
}
