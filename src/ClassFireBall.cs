/*
 * A player-steered fireball. It grows in with a short scale animation. Then, on each physics step
 * while the left button is held (after a release and a short delay), it is pushed toward the
 * cursor and leaves trail prefabs behind it. Ground contact makes sparks instead of damage.
 * Hitting anything else, entering water or an accepted blow detonates the boom object made in
 * Start and posts BALL_DESTROYED. Callbacks registered in Start clear the release flag on button
 * presses and freeze steering while another disaster icon is selected. cancelFireBall instead
 * shrinks the ball to nothing.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class ClassFireBall : ClassDestroyObjects
{
	public static string BALL_START_GO = "BALL_START_GO";

	public static string BALL_DESTROYED = "BALL_DESTROYED";

	public static string BALL_CREATED = "BALL_CREATED";

	public float forceMove = 0.25f;

	public float kForce = 1f;

	/// <summary>
	/// Already true at creation, so steering is not held back while moveFirst is still scaling the
	/// ball.
	/// </summary>
	private bool isReadyToFly = true;

	/// <summary>
	/// Steps the ball may sit exactly on lastPos before correctLastPos nudges lastPos; it is
	/// re-armed to a random 2..6.
	/// </summary>
	private int pauseTrace = 2;

	private bool isReadyToTrace;

	/// <summary>
	/// Set when the button is seen up and cleared by any button-press notification, so a press that
	/// began on a UI button cannot steer until it is released.
	/// </summary>
	private bool isMouseUpWas;

	public GameObject prefabTrass;

	private Vector3 lastPos;

	private bool isFirstStartGo;

	private ClassBoom objBoom;

	private bool isOtherDisasterSelect;

	/// <summary>
	/// Held steps since the last release; pushing starts on the fifth held step.
	/// </summary>
	private int pauseBeforGo;

	public GameObject iskra;

	public AudioClip soundAction;

	public AudioClip soundIskry;

	public AudioClip soundShip;

	public AudioClip soundBoom;

	public AudioClip soundApie;

	private AudioSource audioSours;

	private AudioSource audioSoursApie;

	private bool isStartCancel;

	public static int ID;

	public int idd;

	/// <summary>
	/// Counts unpaused physics steps; startDestroyFromBlow ignores blows during the first two.
	/// </summary>
	private int timeLive;

	private bool isShowHint;

	private int timeInGo;

	private int pauseTrace2;

	/// <summary>
	/// Set by a ground collision and cleared at the end of each FixedUpdate, so sparks appear only
	/// on the step after a fresh contact.
	/// </summary>
	private bool isIskry;

	private Vector3 contactWithGround;

	private Coroutine coroutineMoveFirst;

	public override void Start()
	{
		base.Start();
		audioSours = base.gameObject.AddComponent<AudioSource>();
		audioSoursApie = base.gameObject.AddComponent<AudioSource>();
		Sound.Play(audioSoursApie, soundApie, 0.4f, false, false, true);
		isReadyToTrace = true;
		isAllowImpFromBlow = false;
		isTestOutScreen = false;
		// Starts 1.5 screen-heights up, so the first drawTrassa call lays trail points from there
		// down to the ball.
		lastPos = new Vector3(0f, worldScreenSize.y * 1.5f, 0f);
		coroutineMoveFirst = StartCoroutine(moveFirst());
		createOwnPhysicParam(99999f, 0.01f);
		// The explosion is built up front with 50 parts, so startBlowAndDesroy only has to trigger
		// it.
		GameObject boom = Object.Instantiate(blow, base.transform.parent);
		objBoom = boom.GetComponent<ClassBoom>();
		objBoom.createParts(50, kRadiusBlow);
		NotificationCenter.getI.postNotification(BALL_CREATED, base.gameObject);
		// These six registrations must match the six removals in destroy.
		NotificationCenter.getI.addCallback(ClassBaseIconDisaster.MOUSE_DOWN_HAPPENED, someButtonPress);
		NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_SELECTED, someDisasterSelected);
		NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_UNSELECTED, someDisasterUnselected);
		NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_OVER, someDisasterUnselected);
		NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_START, someDisasterUnselected);
		NotificationCenter.getI.addCallback(ClassBaseButton.BUTTON_DOWN, someButtonPress);
		ID++;
		// Copies the running static counter, so the first ball gets 1.
		idd = ID;
	}

	private void someDisasterSelected(object e)
	{
		ClassBaseIconDisaster icon = (e as GameObject).GetComponent<ClassBaseIconDisaster>();
		// Only icons other than the ball's own icon class freeze steering.
		if (icon != null && !(icon is ClassIconBallDisaster))
		{
			isOtherDisasterSelect = true;
		}
	}

	private void someDisasterUnselected(object e)
	{
		ClassBaseIconDisaster icon = (e as GameObject).GetComponent<ClassBaseIconDisaster>();
		if (icon != null && !(icon is ClassIconBallDisaster))
		{
			isOtherDisasterSelect = false;
		}
	}

	private void someButtonPress(object e)
	{
		isMouseUpWas = false;
	}

	/// <summary>
	/// Holds the scale at 0.05 for six steps, grows it 0.04 per step past 1.3, then shrinks it 0.02
	/// per step to 1 and snaps to exactly 1. From 0.05 the growth takes 32 steps to 1.33, then 17
	/// steps down to 0.99. A cancel ends each phase early.
	/// </summary>
	private IEnumerator moveFirst()
	{
		base.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
		for (int j = 0; j < 6; j++)
		{
			if (isStartCancel)
			{
				break;
			}
			yield return new WaitForFixedUpdate();
		}
		float t = base.transform.localScale.x;
		while (base.transform.localScale.x < 1.3f && !isStartCancel)
		{
			t += 0.04f;
			base.transform.localScale = new Vector3(t, t, t);
			yield return new WaitForFixedUpdate();
		}
		while (base.transform.localScale.x > 1f && !isStartCancel)
		{
			t -= 0.02f;
			base.transform.localScale = new Vector3(t, t, t);
			yield return new WaitForFixedUpdate();
		}
		base.transform.localScale = new Vector3(1f, 1f, 1f);
		isReadyToFly = true;
	}

	public override void FixedUpdate()
	{
		base.FixedUpdate();
		if (isStartCancel || isPause)
		{
			return;
		}
		// Keeps counting while another disaster is selected.
		timeLive++;
		if (!isReadyToFly || isOtherDisasterSelect)
		{
			return;
		}
		if (isIskry)
		{
			// One spark per step at the last ground contact, with a whole-degree rotation of
			// 0..359 and a scale of 0.9 to 1.6.
			float scale = Random.Range(0.9f, 1.6f);
			float z = Random.Range(0, 360);
			GameObject spark = Object.Instantiate(iskra, contactWithGround, Quaternion.identity, base.transform.parent);
			spark.transform.Rotate(Vector3.forward * z);
			spark.transform.localScale = new Vector3(scale, scale, scale);
			Sound.Play(audioSours, soundIskry, 0.3f, true, true, false);
		}
		// The action clip plays at 1.2 while pushing and at 0.5 once released, but not on spark
		// steps.
		if (Input.GetMouseButton(0))
		{
			if (isMouseUpWas && ++pauseBeforGo > 4)
			{
				moveBall();
				if (!isIskry)
				{
					Sound.Play(audioSours, soundAction, 1.2f, true, true, false);
				}
			}
		}
		else
		{
			isMouseUpWas = true;
			pauseBeforGo = 0;
			if (!isIskry)
			{
				Sound.Play(audioSours, soundAction, 0.5f, true, true, false);
			}
		}
		if (isReadyToTrace)
		{
			drawTrassa();
		}
		// Sparks continue only if a collision sets the flag again before the next step.
		isIskry = false;
	}

	/// <summary>
	/// The impulse is mass times planar distance times forceMove. For example, mass 1 with the
	/// cursor 4 units away and forceMove 0.25 gives an impulse of 1, so a far cursor pulls harder.
	/// </summary>
	private void moveBall()
	{
		timeInGo++;
		Vector3 cursor = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		cursor.z = 0f;
		Vector3 position = base.transform.position;
		position.z = 0f;
		float distance = Vector3.Distance(cursor, position);
		float impulse = body.mass * distance * forceMove;
		Vector3 direction = (cursor - position).normalized;
		body.AddForce(direction * impulse, ForceMode2D.Impulse);
		if (!isFirstStartGo)
		{
			NotificationCenter.getI.postNotification(BALL_START_GO, base.gameObject);
			isFirstStartGo = true;
		}
		// Shown once, on the 30th pushing step, and only if the finger hint exists.
		if (!isShowHint && timeInGo == 30)
		{
			isShowHint = true;
			if (ClassFingerStart2.FingerStart2)
			{
				ClassFingerStart2.FingerStart2.iconSelected();
			}
		}
	}

	private void drawTrassa()
	{
		correctLastPos();
		// Before the first push, it fills the segment from lastPos with points. After the first
		// push, it places one trail prefab per step at the ball.
		if (!isFirstStartGo)
		{
			ArrayList arrPointsOnSegment = ClassMath.getArrPointsOnSegment(lastPos, base.transform.position, 20f);
			foreach (Vector3 position in arrPointsOnSegment)
			{
				Object.Instantiate(prefabTrass, position, Quaternion.identity, base.transform.parent);
			}
			lastPos = base.transform.position;
		}
		else
		{
			Object.Instantiate(prefabTrass, base.transform.position, Quaternion.identity, base.transform.parent);
		}
	}

	private void correctLastPos()
	{
		// The counter decrements only while the ball sits on lastPos. Once it drops below zero,
		// lastPos jitters by up to 0.02 so the segment is not zero-length.
		if (lastPos.Equals(base.transform.position) && --pauseTrace < 0)
		{
			lastPos.x += Random.Range(-0.02f, 0.02f);
			lastPos.y += Random.Range(-0.02f, 0.02f);
			pauseTrace = Random.Range(2, 7);
		}
	}

	public override void inWaterEnter()
	{
		base.inWaterEnter();
		startBlowAndDesroy();
	}

	/// <summary>
	/// Left empty, so the base effect does not apply to the ball.
	/// </summary>
	public override void effectFromVeter()
	{
	}

	public override void detectDamage(Collision2D collision, bool isRepeateFromOtherObject = false)
	{
		if (!isDestroyStart && !isStartCancel)
		{
			GameObject other = collision.gameObject;
			// Only the first contact point is used for sparks.
			if (other.GetComponent<TestMesh>() != null || other.GetComponent<ClassGroundBase>() != null)
			{
				createIskry(collision.contacts[0].point);
			}
			else
			{
				startBlowAndDesroy(kForce);
			}
		}
	}

	private void createIskry(Vector3 contact)
	{
		isIskry = true;
		contactWithGround = contact;
	}

	public override void startDestroyFromBlow()
	{
		// Ignored during the first two live steps.
		if (isAllowDestroyFromBlow && timeLive >= 2)
		{
			startBlowAndDesroy();
		}
	}

	public void cancelFireBall()
	{
		isStartCancel = true;
		// Removing the collider stops further damage, and stopping moveFirst keeps it from
		// fighting the shrink.
		Object.Destroy(GetComponent<CircleCollider2D>());
		if (coroutineMoveFirst != null)
		{
			StopCoroutine(coroutineMoveFirst);
		}
		StartCoroutine(cancel());
	}

	/// <summary>
	/// Shrinks by 0.03 per step; from scale 1 that is 34 steps before snapping to 0 and clearing
	/// isLive.
	/// </summary>
	private IEnumerator cancel()
	{
		float kof = base.transform.localScale.x;
		while (base.transform.localScale.x > 0f)
		{
			kof -= 0.03f;
			base.transform.localScale = new Vector3(kof, kof, kof);
			yield return new WaitForFixedUpdate();
		}
		base.transform.localScale = new Vector3(0f, 0f, 0f);
		isLive = false;
	}

	public override void startBlowAndDesroy(float kForce = 1f)
	{
		ClassTraceFireBall.DestroyAll();
		objBoom.startBoom(base.gameObject, kForce, base.transform.position);
		createOskoloks();
		// Skips the shake if the camera is already tweening, so shakes do not stack.
		if (!DOTween.IsTweening(Camera.main.transform))
		{
			Camera.main.transform.DOShakePosition(1.1f, 0.225f, 12, 45f);
		}
		ClassLevelController.LevelController.playSound(soundBoom, 0.55f);
		NotificationCenter.getI.postNotification(BALL_DESTROYED, base.gameObject);
	}

	public override void destroy()
	{
		// Stops the grow or shrink coroutines before unregistering the same six callbacks that
		// Start added.
		StopAllCoroutines();
		NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.MOUSE_DOWN_HAPPENED, someButtonPress);
		NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_SELECTED, someDisasterSelected);
		NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_UNSELECTED, someDisasterUnselected);
		NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_OVER, someDisasterUnselected);
		NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_START, someDisasterUnselected);
		NotificationCenter.getI.removeCallback(ClassBaseButton.BUTTON_DOWN, someButtonPress);
		base.destroy();
	}
}
