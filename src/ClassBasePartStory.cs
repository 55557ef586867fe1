using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Base of the story parts and of the main menu's title and panel. A part keeps its place in the
/// scene as home, waits out of the screen at getPointOutOfScreen(), and after pauseStart slides
/// home with iTween over timeGo with easeType, ending in stopedInHome().
/// </summary>
public class ClassBasePartStory : ClassBaseGameObject
{
    public iTween.EaseType easeType = iTween.EaseType.easeOutExpo;
    public float timeGo = 1f;
    public float pauseStart = 0f;

    protected Vector3 startScale;
    protected Vector3 homePos;

    static List<ClassBasePartStory> ArrParts = new List<ClassBasePartStory>();

    public virtual void Awake()
    {
        startScale = transform.localScale;
    }

    public override void Start()
    {
        base.Start();
        ArrParts.Add(this);

        homePos = transform.position;
        transform.position = getPointOutOfScreen();
        transform.localScale = startScale;

        StartCoroutine(waitStart());
    }

    IEnumerator waitStart()
    {
        // One frame first, so a subclass's Start can still set easeType and pauseStart.
        yield return null;
        yield return new WaitForSeconds(pauseStart);
        // A part that has not started when the story is finished stays where createFinish put it.
        if (!ClassStory.IsFinish)
        {
            startTween();
        }
    }

    /// <summary>
    /// Parks the part off the left edge by 1.2 times its own width; subclasses pick other sides.
    /// </summary>
    public virtual Vector3 getPointOutOfScreen()
    {
        float width = GetComponent<RectTransform>().rect.size.x / 100f;
        return new Vector3(-worldScreenSize.x - width * 1.2f, transform.position.y, transform.position.z);
    }

    public virtual void startTween()
    {
        Hashtable parameters = new Hashtable();
        parameters.Add("position", homePos);
        parameters.Add("time", timeGo);
        parameters.Add("easetype", easeType);
        parameters.Add("looptype", iTween.LoopType.none);
        parameters.Add("ignoretimescale", true);
        parameters.Add("oncomplete", "stopedInHome");
        iTween.MoveTo(gameObject, parameters);
    }

    /// <summary>
    /// Puts the part home at once.
    /// </summary>
    public virtual void createFinish()
    {
        iTween.Stop(gameObject);
        transform.position = homePos;
    }

    public virtual void stopedInHome()
    {
        transform.position = homePos;
    }

    /// <summary>
    /// Finishes every live part at once, when the player taps during the story.
    /// </summary>
    public static void CreateFinish()
    {
        foreach (ClassBasePartStory part in ArrParts.ToArray())
        {
            part.createFinish();
        }
    }

    public override void destroy()
    {
        ArrParts.Remove(this);
        base.destroy();
    }
}
