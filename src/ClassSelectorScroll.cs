/*
 * Vertical drag scrolling for the level selector. While the pointer is held, LateUpdate follows it
 * with clamping. On release the scroll coasts, with the speed decaying each frame, and snaps to a
 * bound if it would pass one. Input is ignored while a base button is held, after an icon click,
 * or while the promo is active. Start waits one fixed update and then places the list from the
 * current level icon. destroy saves the y position to PlayerPrefs and clears the static
 * SelectorScroll.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class ClassSelectorScroll : ClassBaseGameObject, IPointerDownHandler {
    public static String REMEMBER_POSITION = "REMEMBER_POSITION";
    Vector3 startPos;
    Vector3 lastMousePos;
    Vector3 startMousePos;
    Vector3 lastPos;
    Vector3 oldPos;
    bool isDrag;
    public bool isMoveWas = false;
    /// <summary>
    /// This is the lowest allowed y. The scroll range is maxY to 0, so maxY must be 0 or below for
    /// the Clamp calls.
    /// </summary>
    public float maxY;
    bool isSlowDown;
    /// <summary>
    /// The per-frame y change taken from the last drag frame, used as the coasting velocity.
    /// </summary>
    float speed;
    public static ClassSelectorScroll SelectorScroll;
    public Text textDebug;
    public AudioClip soundClick;
    [HideInInspector]
    public AudioSource audioSours;
    override public void Start(){
        base.Start();
        textDebug.gameObject.SetActive(false);
        audioSours = gameObject.AddComponent<AudioSource>();
        startPos = transform.position;
        isMoveWas = false;
        SelectorScroll = this;
        StartCoroutine(calculateStartPos());
    }

    IEnumerator calculateStartPos() {
        yield return new WaitForFixedUpdate();
        // For example, an icon at y 12 with maxY −20 puts the list at −12.
        float floatNumYPosition = -ClassIconLevel.GetCurrentPositionY();
        floatNumYPosition = Mathf.Clamp(floatNumYPosition, maxY, 0);
        transform.position = new Vector3(0, floatNumYPosition, transform.position.z);

    }
    public void OnPointerDown(PointerEventData eventData) {
        moveHasStoped();
    }

    public void OnMouseDown() {
    }

    public void goNewPosY(float newPosY) {
        // The list moves by the target offset. For example, y −5 with newPosY 3 aims at −8,
        // clamped to the range.
        float stepPosY = -newPosY + transform.position.y;
        stepPosY = Mathf.Clamp(stepPosY, maxY, 0);
        startMoveTo( new Vector3(transform.position.x, stepPosY, transform.position.z), 0.3f, new Vector3(0f, 0f, transform.position.z));
    }
    public override void removeFirstIfOutOfScreen() {
        
    }
    public void mouseDown() {
    }
    public void LateUpdate(){
        if (ClassBaseButton.IsMouseDown) {
            return;
        }
        if (isClickOnIconLevel) {
            return;
        }
        if (ClassPlayFreeInLevel.IsPromoActive) {
            return;
        }
        if (Input.GetMouseButton(0)){
            // Pressing during a startMoveTo movement stops that movement before the drag begins.
            if (isMove){
                moveHasStoped();
            }
            if (!isDrag){
                isDrag = true;
                isMoveWas = false;
                isSlowDown = false;
                lastMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                startMousePos = lastMousePos;
            }
        }
        else{
            if (isDrag){
                isDrag = false;
                isMoveWas = false;
                isSlowDown = true;
                // oldPos holds the position from the frame before the last drag frame. If the
                // pointer was still just before release, the speed is 0 and there is no coasting.
                speed = transform.position.y- oldPos.y;

            }
            if (isSlowDown){
                // The speed decays by 0.9 before it is applied. For example, 0.5 becomes 0.45,
                // then 0.405, and so on, until it falls to 0.001 or below, or the next step would
                // leave the range.
                float newPosY =  transform.position.y +  (speed *= 0.9f);
                if ((Mathf.Abs(speed) > 0.001f) && (newPosY < 0) && (newPosY > maxY)){
                    transform.position = new Vector3(0, transform.position.y + speed, startPos.z);
                }
                else{
                    isSlowDown = false;
                    // The list snaps to a bound only when the coast would cross it. Stopping
                    // because the speed is small leaves the list where it is.
                    if (newPosY > 0)
                    {
                        transform.position = new Vector3(0, 0, startPos.z);
                    }
                    if (newPosY < maxY){
                        transform.position = new Vector3(0, maxY, startPos.z);
                    }
                }
            }
        }
        if (isDrag){
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            float deltaY = mousePos.y - lastMousePos.y;
            float distanceFromPress = Mathf.Abs(mousePos.y - startMousePos.y);
            float newPos = transform.position.y + deltaY;
            // While dragging, the top limit is startPos.y; while coasting, it is 0.
            if (newPos > startPos.y) {
                newPos = startPos.y;
            }
            if (newPos <= maxY){
                newPos = maxY;
            }
            // The gesture counts as a move once it has travelled more than 0.1 world units from
            // the press point.
            if (distanceFromPress > 0.1f)
            {
                isMoveWas = true;
            }
            // This previous position is what gives the release speed its value.
            oldPos = transform.position;
            transform.position = new Vector3(0, newPos, startPos.z);
            lastPos = transform.position;
            lastMousePos = mousePos;
        }
    }
    bool isClickOnIconLevel;
    public void clickOnIconLevel() {
        Sound.Play(audioSours, soundClick, 1.0f, false, false, true);
        // Nothing here resets this flag, so once it is set LateUpdate ignores input for the rest
        // of this object's life.
        isClickOnIconLevel = true;
        moveHasStoped();
    }

    void setRememberPosition(){
        PlayerPrefs.SetFloat(REMEMBER_POSITION, transform.position.y);
    }

    float getRememberPosition(){
        return PlayerPrefs.GetFloat(REMEMBER_POSITION);
    }
    override public void destroy(){
        // The last y is saved before base teardown; getRememberPosition reads it back, defaulting
        // to 0.
        setRememberPosition();
        SelectorScroll = null;
        base.destroy();
    }
}
