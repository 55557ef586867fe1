/*
 * Keeps the disaster icons in a row along the top of the screen and tracks which are selected. One
 * fixed step after Start it collects the objects tagged "disaster", orders them by x and lays them
 * out. Icons report back through iconSelected, iconUnselected, iconStarted and iconOver, which
 * move them between arrSortedIconDisasters (unselected) and arrIconDisasterSelected. iconOver
 * drops a finished icon, lays out the rest again and posts DISASTERS_COUNT_OVER once none remain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClassIconController : ClassBaseGameObject 
{
    private Rect rectIcon;
    private float yIconPos;
    private float xStartIconPos;

    public static ClassIconController IconController;

    public ArrayList arrSortedIconDisasters = new ArrayList();
    public ArrayList arrIconDisasterSelected = new ArrayList();
    public ArrayList arrAllIcons = new ArrayList();
    public static int coursVeter = 0;

    public static string DISASTERS_COUNT_OVER = "DISASTERS_COUNT_OVER";
    public static string DISASTER_ACTION_FINISHED = "DISASTER_ACTION_FINISHED";

    public static float RightXIcons = 0;

    // Use this for initialization
    public override void Start ()
    {
        base.Start();
        IconController = this;

        // Defers the scan by one fixed step.
        StartCoroutine(waitABit());
    }

    IEnumerator waitABit()
    {
        yield return new WaitForFixedUpdate();
        firstSortedIconDisasters();
    }

	/// <summary>
	/// Clamps an index past the end to the last item; a negative index is not clamped.
	/// </summary>
	public GameObject getIcon(int ind)
	{
        if (ind > arrSortedIconDisasters.Count - 1)
        {
            ind = arrSortedIconDisasters.Count - 1;
        }
        return arrSortedIconDisasters[ind] as GameObject;
	}

    void firstSortedIconDisasters()
    {
        GameObject[] arrDisasters = GameObject.FindGameObjectsWithTag("disaster");

		ArrayList arrDisastersCopy = new ArrayList();

        foreach (GameObject disaster in arrDisasters)
        {
            arrDisastersCopy.Add(disaster);
        }

		// Selection sort ascending by x: each pass takes the object with the smallest x, which
		// maxX holds despite its name. For example, x = 3, -1, 2 gives -1, 2, 3.
		while (arrDisastersCopy.Count > 0) {
			float maxX = float.MaxValue;
			GameObject maxObj = null;
			foreach (GameObject disaster in arrDisastersCopy) {
                float xx = disaster.transform.position.x;
                if (xx < maxX) {
                    maxX = xx;
                    maxObj = disaster;
                }
            }
			arrSortedIconDisasters.Add(maxObj);
            arrAllIcons.Add(maxObj);
			arrDisastersCopy.Remove(maxObj);
        }



        Vector3 screenSize = new Vector3(Screen.width, Screen.height, 0);
        Vector3 worldScreenSize = Camera.main.ScreenToWorldPoint(screenSize);

        // The first icon's rect size is used for all spacing and offsets, which needs at least one
        // tagged disaster.
        GameObject icon = arrSortedIconDisasters[0] as GameObject;
        rectIcon = icon.GetComponent<RectTransform>().rect;
        // ScreenToWorldPoint of the screen size gives the top-right corner; its negated x is taken
        // as the left edge.
        yIconPos = worldScreenSize.y - rectIcon.height / 1.2f;
        xStartIconPos = -worldScreenSize.x + rectIcon.width / 0.95f;

        sortedIconPosition(true);

	}
		
    /// <summary>
    /// Keeps at most one selected but unstarted icon: the first one found goes back to the
    /// unselected list and is deactivated. The break is needed because removing an item inside
    /// foreach would throw. The reversal flips the whole selected list on every call.
    /// </summary>
    public void iconSelected(object sender)
    {
        foreach (GameObject icon in arrIconDisasterSelected)
        {
            ClassBaseIconDisaster classIcon = icon.GetComponent<ClassBaseIconDisaster>();
            if (!classIcon.isStarted)
            {
                arrIconDisasterSelected.Remove(icon);
                arrSortedIconDisasters.Add(icon);
                classIcon.setDeactivate();
                break;
            }
        }

        arrSortedIconDisasters.Remove(sender);
        arrIconDisasterSelected.Add(sender);
        arrIconDisasterSelected.Reverse();
    }

    public void iconUnselected(object sender)
    {
        arrIconDisasterSelected.Remove(sender);
        arrSortedIconDisasters.Add(sender);
    }

    /// <summary>
    /// Asks each other selected, started icon to deactivate; the ball and swarm icons override that
    /// request to do nothing.
    /// </summary>
    public void iconStarted(object sender)
	{
        foreach (GameObject icon in arrIconDisasterSelected)
        {
            if (icon != (sender as GameObject))
            {
                ClassBaseIconDisaster classIcon = icon.GetComponent<ClassBaseIconDisaster>();
                if (classIcon.isStarted)
                {
                    classIcon.setDeactivateByStartedOtherDisaster((sender as GameObject).GetComponent<ClassBaseIconDisaster>());
                }
            }
        }
	}

    /// <summary>
    /// Spaces icons 1.2 widths apart. With width 1 and three icons they land at x0, x0+1.2 and
    /// x0+2.4, and RightXIcons becomes x0+3.9.
    /// </summary>
    void sortedIconPosition(bool isFast = false)
    {
        float moveX = 0;
        float timeMove = 0.12f;
        if (isFast)
        {
            timeMove = 0.01f;
        }

        foreach (GameObject icon in arrAllIcons)
        {
            icon.GetComponent<ClassBaseIconDisaster>().startMoveTo(new Vector3(xStartIconPos + moveX, yIconPos, 0), timeMove, new Vector3(1, 0, 0));
            moveX += rectIcon.width * 1.2f;
        }
        moveX += rectIcon.width * 0.3f;
        ClassIconController.RightXIcons = xStartIconPos + moveX;
    }

    /// <summary>
    /// Like sortedIconPosition but with 1.1-width spacing; it skips exceptIcon and leaves
    /// RightXIcons unchanged.
    /// </summary>
    void sortedSelectedIconPosition(GameObject exceptIcon = null)
    {
        float moveX = 0;
        float timeMove = 0.12f;

        foreach (GameObject icon in arrAllIcons)
        {
            if (icon != exceptIcon)
            {
                icon.GetComponent<ClassBaseIconDisaster>().startMoveTo(new Vector3(xStartIconPos + moveX, yIconPos, 0), timeMove, new Vector3(1, 0, 0));
                moveX += rectIcon.width * 1.1f;
            }
        }
    }
		
	/// <summary>
	/// Zeroing each selected icon's timer ends every running countdown at its next tick.
	/// </summary>
	public void stopAllDisastersIfLevelPassed() {
		for (int i = 0; i < arrIconDisasterSelected.Count; i++) {
			GameObject icon = arrIconDisasterSelected[i] as GameObject;
            if (icon != null)
            {
                icon.GetComponent<ClassBaseIconDisaster>().setTimer0();
            }
        }
    }

    public bool getIsExistsWorkedDisaster()
    {
        foreach (ClassBaseIconDisaster iconDisaster in ClassBaseIconDisaster.ArrIconDisasterObjClass)
        {
            if (iconDisaster.isStarted)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Marks the icon not live even when the row is already empty. After removal, the row is laid
    /// out again, and DISASTER_ACTION_FINISHED is posted whether or not icons remain.
    /// </summary>
    public void iconOver(object sender)
    {
        (sender as GameObject).GetComponent<ClassBaseIconDisaster>().isLive = false;
        

        if (arrAllIcons.Count == 0)
        {
            return;
        }

        arrIconDisasterSelected.Remove(sender);
        arrSortedIconDisasters.Remove(sender);
        arrAllIcons.Remove(sender);

        sortedIconPosition();


        if (arrAllIcons.Count == 0)
        {
            NotificationCenter.getI.postNotification(DISASTERS_COUNT_OVER, gameObject);
        }

        NotificationCenter.getI.postNotification(DISASTER_ACTION_FINISHED, gameObject);
    }

    /// <summary>
    /// Clears the static singleton and coursVeter and empties the unselected list before the base
    /// destroy.
    /// </summary>
    public override void destroy()
    {
        ClassIconController.IconController = null;
        coursVeter = 0;

        while (arrSortedIconDisasters.Count > 0) {
            arrSortedIconDisasters.RemoveAt(0);
        }

        base.destroy();
    }
}
