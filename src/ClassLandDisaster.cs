/*
 * Runs the landslide disaster. On activation it spawns a hidden nozh object and follows the ground
 * mouse events that ClassGround posts. Entering or pressing a ground resizes the nozh to that
 * ground and shows it, hovering slides it along under the mouse, and releasing while it is shown
 * asks the ground's ClassGroundRazlom to create the split and starts the disaster. Once isStarted
 * is set, every ground handler returns at once, so the nozh and curGround stay fixed until
 * CREATE_RAZLOM deactivates the icon. cloneNozh and nozhHalfWidth are static, so all instances
 * share them.
 */
using UnityEngine;

public class ClassLandDisaster : ClassBaseIconDisaster
{
    public static string NOZH_SHOW = "NOZH_SHOW";
    public GameObject nozh;
    public static float nozhHalfWidth; // ширина ножа
    public static GameObject cloneNozh;
    public GameObject curGround;
    bool isNozhVisible; // флаг на видимость ножа

    override public void Start()
    {
        base.Start();
        nameDisaster = "LANDSLIDE";
    }

    // активация иконки
    override public void setActivate()
    {
        base.setActivate();
        cloneNozh = Instantiate(nozh, transform.position, transform.rotation);
        hideNozh();
        NotificationCenter.getI.addCallback(ClassGround.MOUSE_DOWN, downGround);
        NotificationCenter.getI.addCallback(ClassGround.MOUSE_ENTER, enterGround);
        NotificationCenter.getI.addCallback(ClassGround.MOUSE_EXIT, exitGround);
        NotificationCenter.getI.addCallback(ClassGround.MOUSE_OVER, overGround);
        NotificationCenter.getI.addCallback(ClassGround.MOUSE_UP, upGround);
    }

    override public void setStartDisaster(bool isStartTimer = false, int timeWork = 10)
    {
		// Returning when already started keeps the sound and the achievement to one per start.
		if (isStarted)
		{
			return;
		}
        base.setStartDisaster(isStartTimer, timeWork);
        ClassLevelController.LevelController.playSound(soundAction, 1);
		ClassAchievements.MakeAchiByName(ClassAchievements.USE_LANDSLIDE);
    }

    // деактиваци иконки
    override public void setDeactivate()
    {
        base.setDeactivate();
        Destroy(cloneNozh); // удаляем нож
        cloneNozh = null;
        removeListeners();

        // base.setDeactivate runs first, so isStarted is read as the base leaves it. cancelRazlom
        // needs curGround to still hold the ground chosen in upGround.
        if (isStarted)
        {
            curGround.GetComponent<ClassGroundRazlom>().cancelRazlom();
        }
    }
    public override void stop()
    {
        base.stop();
        setDisasterOver();
    }
    // click на земле
    void downGround (object sender)
    {
		if (isStarted)
		{
			return;
		}
        changeGround(sender);
        showNozh();
    }
    // заходим на землю
    void enterGround (object sender)
    {
		if (isStarted)
		{
			return;
		}
        changeGround(sender);
        showNozh();
    }
    // отведи ножик
    void exitGround (object sender)
    {
		if (isStarted)
		{
			return;
		}
        curGround = null;
        hideNozh();
    }
    void overGround (object sender)
    {
		if (isStarted)
		{
			return;
		}
        changeGround(sender);
        moveNozh ();
    }
    void upGround (object sender)
    {
		if (isStarted)
		{
			return;
		}
        // A release starts the split only while the nozh is shown, which enterGround and
        // downGround set and exitGround clears.
        if (isNozhVisible)
        {
            curGround.GetComponent<ClassGroundRazlom>().createRazlom();
            removeListeners();
			setStartDisaster();
            // CREATE_RAZLOM is subscribed only after removeListeners, which would otherwise drop
            // it too.
            NotificationCenter.getI.addCallback(ClassGroundRazlom.CREATE_RAZLOM, razlomHasCreated);
        }
    }

    void razlomHasCreated (object sender)
    {
        NotificationCenter.getI.removeCallback(ClassGroundRazlom.CREATE_RAZLOM, razlomHasCreated);
        setDeactivate();
    }

    // функция смена описывает новый проект ножа и других переменных
    virtual public void changeGround (object g)
    {
		if (isStarted)
		{
			return;
		}
		// The resize runs only when the ground changes, so repeated MOUSE_OVER events over one
		// ground just move the nozh.
		if (curGround != (GameObject)g)
		{
			curGround = (GameObject)g;
			// The scale is reset to unit first so the extents read below are the nozh's own size.
			cloneNozh.transform.localScale = new Vector3 (1,1,0);
			float groundHeight = curGround.GetComponent<ClassGroundRazlom>().spriteRender.bounds.extents.y; // получаем половину высоки земли
			float groundWidth = curGround.GetComponent<ClassGroundRazlom>().spriteRender.bounds.extents.x; // полчучаем половину ширину земли
			float nozhHeight = cloneNozh.GetComponent<Renderer>().bounds.extents.y; // получием высоту ножа
			float nozhWidth = cloneNozh.GetComponent<Renderer>().bounds.extents.x; // получим ширину ножа
			// Example: a ground half-height of 0.5 over a nozh half-height of 0.25 gives a y scale
			// of 2. A ground half-width of 3 over a nozh half-width of 0.2 gives 15, capped to 1,
			// while a ground half-width of 0.1 gives 0.5. The nozh can shrink to fit but never
			// widens.
			float newZoomHeight = groundHeight/nozhHeight;
			float newZoomWidth = groundWidth/nozhWidth;
			if (newZoomWidth > 1)
			{
				newZoomWidth = 1;
			}
			cloneNozh.transform.localScale = new Vector3 (newZoomWidth, newZoomHeight, 0);
			cloneNozh.GetComponent<Renderer>().enabled = false;
			// nozhHalfWidth is read after scaling; moveNozh uses it to keep the whole nozh on the
			// ground.
			nozhHalfWidth = cloneNozh.GetComponent<Renderer>().bounds.extents.x; // получим ширину ножа
		}
	}
	public void moveNozh () // двигаем нож
	{
		if (isStarted)
		{
			return;
		}
        if ((isNozhVisible) && (curGround != null))
		{
			Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector3 nozhPos = new Vector3(mousePos.x, curGround.transform.position.y, 0);
            // The allowed range is the ground's span inset by the nozh's half-width. A ground at x
            // 2 with half-width 3 and nozhHalfWidth 0.5 allows -0.5 to 4.5, so a mouse at x 5 puts
            // the nozh at 4.5.
            float curGroundLeftBorder = curGround.transform.position.x-curGround.GetComponent<ClassGroundRazlom>().groundHalfWidth+nozhHalfWidth;
            float curGroundRightBorder = curGround.transform.position.x+curGround.GetComponent<ClassGroundRazlom>().groundHalfWidth-nozhHalfWidth;
            if (nozhPos.x < curGroundLeftBorder)
            {
                nozhPos.x = curGroundLeftBorder;
            }
            if (nozhPos.x > curGroundRightBorder)
            {
                nozhPos.x = curGroundRightBorder;
            }
            cloneNozh.transform.position = nozhPos;
		}
	}
	public void showNozh() //показавыем нож
	{
		if (isStarted)
		{
			return;
		}
		isNozhVisible = true;
		cloneNozh.GetComponent<Renderer> ().enabled = true;
		cloneNozh.SetActive (true);
		if (ClassFingerStartRazlom.FingerStartRazlom != null)
		{
			// When a FingerStartRazlom object exists, it is told through nozhStart each time the
			// nozh is shown.
			ClassFingerStartRazlom.FingerStartRazlom.nozhStart();
		}
	}
	public void hideNozh()
	{
		isNozhVisible = false;
		cloneNozh.GetComponent<Renderer> ().enabled = false;
		cloneNozh.SetActive (false);
	}

    void removeListeners()
    {
        NotificationCenter.getI.removeCallback(ClassGround.MOUSE_DOWN, downGround);
        NotificationCenter.getI.removeCallback(ClassGround.MOUSE_ENTER, enterGround);
        NotificationCenter.getI.removeCallback(ClassGround.MOUSE_EXIT, exitGround);
        NotificationCenter.getI.removeCallback(ClassGround.MOUSE_OVER, overGround);
        NotificationCenter.getI.removeCallback(ClassGround.MOUSE_UP, upGround);
        NotificationCenter.getI.removeCallback(ClassGroundRazlom.CREATE_RAZLOM, razlomHasCreated);
    }

    // разрушение класса BaseIcon
    override public void destroy()
    {
        if (cloneNozh != null)
        {
            Destroy(cloneNozh); // удаляем нож
        }
        removeListeners();
        base.destroy();
    }
}
