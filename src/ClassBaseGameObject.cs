/*
 * Base behaviour for scene objects: Start finds a SpriteRenderer on the object or on a child named
 * "New Sprite" or "sprite" and keeps it in render, whose material color every fade and tint
 * coroutine later writes. Update removes the object once isLive turns false, and otherwise drives
 * a SmoothDamp move set up by startMoveTo until the damped speed falls to 0.1 or below. Fading and
 * darkening first recurse into child ClassBaseGameObject components, then run their own coroutine
 * and call an overridable hook at the end. Pausing is global: SetPauseResumeGameToAll changes
 * Time.timeScale and broadcasts setPauseResumeGame to every active object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ClassBaseGameObject : MonoBehaviour
{
    /// <summary>
    /// Cleared by actionIfOutOfScreen or by subclasses; the next Update sees false and calls
    /// removeIfIsLiveFalse.
    /// </summary>
    [HideInInspector]
    public bool isLive = true;
    public bool isRemoveFirstOutOfScreen = true;
    public bool isVisible                = true;

    protected Vector3   worldScreenSize;
    /// <summary>
    /// Set by the first destroy() call, so a repeat call, including the one OnDestroy makes,
    /// returns at once.
    /// </summary>
    protected bool      isDestroyWas;

    [HideInInspector]
    public Renderer      render;
    [HideInInspector]
    public bool          isMove;
    public bool          isPause        = false;
    public bool          isKinematic    = false;

    /// <summary>
    /// SmoothDamp state: startSpeed is the ref velocity that SmoothDamp rewrites every frame, so
    /// its magnitude decides when the move ends.
    /// </summary>
    Vector3              targetMove;
    float                timeMove;
    Vector3              startSpeed;
    public bool          isInWaterNow;

    bool                 isOnDestroyHappened;

    virtual public void Start()
    {
        // The fade and tint coroutines read render.material, so objects that use them need this
        // lookup to find a sprite.
        render = GetComponent<SpriteRenderer>();

        if (render == null)
        {
            Transform spriteChild = transform.Find("New Sprite");
            if(spriteChild  == null)
            {
                spriteChild = transform.Find("sprite");
            }
            if (spriteChild  != null)
            {
                render = spriteChild.GetComponent<SpriteRenderer>();
            }
        }

        // Only an enabled renderer is touched, so isVisible can hide a sprite but never turns on
        // one that starts disabled.
        if(render  !=  null  &&  render.enabled)
        {
            render.enabled = isVisible;
        }

        // World position of the screen's top-right corner as seen by Camera.main, which must exist
        // when Start runs.
        worldScreenSize = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
        if (isRemoveFirstOutOfScreen)
        {
            removeFirstIfOutOfScreen();
        }
    }

    virtual public void testOutScreen()
    {
        // The bounds are symmetric around the origin: with outScreenX 12, x = 12.5 and x = -12.5
        // both count as off screen, while exactly 12 does not.
        if (transform.position.x > ClassLevelController.LevelController.outScreenX ||
            transform.position.x < -ClassLevelController.LevelController.outScreenX ||
            transform.position.y > ClassLevelController.LevelController.outScreenY ||
            transform.position.y < -ClassLevelController.LevelController.outScreenY)
        {
            actionIfOutOfScreen();
        }
    }

    virtual public void actionIfOutOfScreen()
    {
        isLive = false;
    }

    public static void SetPauseResumeGameToAll(bool isPause)
    {
        // The scale is 0 when pausing and 1 when resuming. The broadcast runs only when the scale
        // actually changes, so a repeated call with the same flag does nothing.
        int k = isPause ? 0 : 1;
        if (Time.timeScale != k)
        {
            Time.timeScale = k;

            foreach (GameObject o in GameObject.FindObjectsOfType(typeof(GameObject)))
            {
                o.SendMessage("setPauseResumeGame", isPause, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public virtual void setPauseResumeGame(bool isSetPause)
    {
        isPause = isSetPause;
    }

    public virtual void removeIfIsLiveFalse()
    {
        Destroy(gameObject);
    }

    virtual public void removeFirstIfOutOfScreen()
    {
    }

    public void startAlphaFrom0To(float endAlpha = 0.5f, float step = 0.03f)
    {
        StartCoroutine(setAlphaFrom0To(endAlpha, step));    
    }

    /// <summary>
    /// Alpha climbs from 0 by step every 0.03 s of scaled time, so the fade halts while the game is
    /// paused. With the defaults 0.5 and 0.03 there are 17 ticks and the last alpha written is
    /// about 0.48, not exactly endAlpha.
    /// </summary>
    public IEnumerator setAlphaFrom0To(float endAlpha, float step)
    {
        float index = 0;
        while (index <= endAlpha)
        {
            Color temp = render.material.color;
            temp.a = index;
            render.material.color = temp;
            yield return new WaitForSeconds(0.03f);
            index += step;
        }

        endActionAlphaFrom0To();
    }

    virtual public void endActionAlphaFrom0To()
    {
    }

    public void receiveEvent(string nameObject, string nameEvent)
    {
    }

    /// <summary>
    /// Children start before the parent, and each runs its own coroutine; with isDestory true each
    /// child destroys its own GameObject.
    /// </summary>
    public void startAlphaTo0(bool isDestory = true, float step = 0.03f)
    {
        foreach (Transform child in transform)
        {
            var childBase = child.gameObject.GetComponent<ClassBaseGameObject>();
            if (childBase != null)
            {
                childBase.startAlphaTo0(isDestory, step);
            }
        }

        StartCoroutine(setAlpha0(isDestory, step));
    }

    /// <summary>
    /// Alpha runs 1, 1 - step, and so on while it stays at or above 0. With step 0.03 the last
    /// value written is about 0.01, and Destroy follows the hook.
    /// </summary>
    public IEnumerator setAlpha0(bool isDestory = true, float step = 0.03f)
    {
        float index = 1;
        while (index >= 0)
        {
            Color temp = render.material.color;
            temp.a = index;
            render.material.color = temp;
            yield return new WaitForSeconds(0.03f);
            index -= step;
        }

        endActionAlpha0();

        if (isDestory == true)
        {
            Destroy(gameObject);
        }
    }

    virtual public void endActionAlpha0()
    {
        StopCoroutine(setAlpha0());
    }

    public void startToBlack(float toEnd = 0f, float step = 0.01f)
    {
        foreach (Transform child in transform)
        {
            var childBase = child.gameObject.GetComponent<ClassBaseGameObject>();
            if (childBase != null)
            {
                childBase.startToBlack(toEnd, step);
            }
        }

        StartCoroutine(setBlack(toEnd, step));
    }

    /// <summary>
    /// R, G and B drop together from 1 while alpha is untouched. The loop can stop above toEnd, so
    /// the write after it sets exactly toEnd; with toEnd 0 and step 0.01 this takes about 100
    /// ticks.
    /// </summary>
    public IEnumerator setBlack(float toEnd, float step)
    {
        float  index = 1;
        Color  temp;
        while (index >= toEnd)
        {
            temp = render.material.color;
            temp.b = index;
            temp.g = index;
            temp.r = index;
            render.material.color = temp;

            yield return new WaitForSeconds(0.03f);
            index -= step;
        }

        temp = render.material.color;
        temp.b = toEnd;
        temp.g = toEnd;
        temp.r = toEnd;
        render.material.color = temp;

        endActionBlack();
    }

    virtual public void endActionBlack()
    {
        StopCoroutine(setAlpha0());
    }

    /// <summary>
    /// A target equal to the current position ends the move at once. startSpeed needs a magnitude
    /// above 0.1, or the next Update snaps straight to the target.
    /// </summary>
    public virtual void startMoveTo(Vector3 target, float timeMove, Vector3  startSpeed)
    {
        targetMove        = target;
        this.timeMove = timeMove;
        this.startSpeed = startSpeed;

        isMove = true;

        if (target == transform.position)
        {
            moveHasStoped();
        }
    }

    virtual public   void Update()
    {
        // Removal takes precedence; no movement is done in a frame where isLive is false.
        if(isLive == false)
        {
            removeIfIsLiveFalse();
            return;
        }
        if (isMove)
        {
            if (startSpeed.magnitude > 0.1f)
            {
                transform.position = Vector3.SmoothDamp(transform.position, targetMove, ref startSpeed, timeMove);
            }
            else
            {
                // Once the damped velocity is 0.1 or less, the remaining distance is covered by
                // snapping to the target.
                transform.position = targetMove;
                moveHasStoped();
            }
        }
    }

    public virtual void moveHasStoped()
    {
        isMove = false;
    }

    public virtual void inWaterEnter()
    {
        isInWaterNow = true;
    }

    public virtual void inWaterExit()
    {
        isInWaterNow = false;
    }

    virtual public void destroy()
    {
        if(isDestroyWas)
        {
            return;
        }

        isDestroyWas = true;

        if(isOnDestroyHappened)
        {
            return;
        }
    }

    private void OnDestroy()
    {
        isOnDestroyHappened = true;

        destroy();
    }
}
