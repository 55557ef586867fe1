/*
 * Yes/no message slider. It locks shop scrolling while open and unlocks it on close. A close
 * request that comes before the slider has stopped in the centre is held in isNeedClose and
 * carried out from stopedInCenter.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassSliderYesNo : ClassBaseMenuSlider
{
	public override void Start()
	{
		base.Start();
		ClassShopScroll.IsLockMove = true;
	}

	public void setText(string text, bool isShowOk = true, bool isShowClose = true, bool isStartWithMove = true, int fontSize = 30)
	{
		this.textFon.fontSize = fontSize;
		this.textMain.fontSize = fontSize;
		this.textFon.text = text;
		this.textMain.text = text;
		// Both the image and the Button component are switched, so a hidden button is also not
		// clickable.
		this.butOk.image.enabled = isShowOk;
		this.butClose.image.enabled = isShowClose;
		this.butOk.enabled = isShowOk;
		this.butClose.enabled = isShowClose;
		this.isStartWithMove = isStartWithMove;
	}

	public override void waitABit()
	{
		if (this.isStartWithMove)
		{
			base.waitABit();
		}
		else
		{
			// Without movement it pauses the game, jumps to the centre and runs the arrival
			// handler directly; upPos is the current position, so the exit goes back here.
			ClassBaseGameObject.SetPauseResumeGameToAll(true);
			base.transform.localScale = this.startScale;
			this.upPos = base.transform.position;
			this.centerPos = new Vector3(0f, 0f, base.transform.position.z);
			base.transform.position = this.centerPos;
			this.stopedInCenter();
		}
	}

	public void clickOk()
	{
		// Listeners get CLICK_OK and then, from clickClose, CLICK_CLOSE as well.
		NotificationCenter.getI.postNotification(ClassSliderYesNo.CLICK_OK, this);
		this.clickClose();
	}

	public override void clickClose()
	{
		// Set by the base class on arrival; before that, closing would meet a slide still in
		// progress.
		if (this.isStopedInCenterWas)
		{
			base.clickClose();
			NotificationCenter.getI.postNotification(ClassSliderYesNo.CLICK_CLOSE, this);
			ClassShopScroll.IsLockMove = false;
		}
		else
		{
			this.isNeedClose = true;
		}
	}

	public override void stopedInCenter()
	{
		base.stopedInCenter();
		if (this.isNeedClose)
		{
			this.clickClose();
		}
	}

	public override void stopedInHome()
	{
		base.stopedInHome();
		print("ClassSliderYesNo stopedInHome");
	}

	public Text textFon;

	public Text textMain;

	public Button butOk;

	public Button butClose;

	private bool isStartWithMove = true;

	private bool isNeedClose;

	public static string CLICK_OK = "CLICK_OK";

	public static string CLICK_CLOSE = "CLICK_CLOSE";
}
