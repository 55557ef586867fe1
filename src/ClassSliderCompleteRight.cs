/*
 * Base side panel for the completion screen. Awake shrinks it to zero scale. At frame 2 of Update
 * it restores its scale, records its position as the centre and jumps off the right edge. At frame
 * 30 iTween moves it back over 0.9 s ignoring time scale, then calls stopedInCenter on this
 * object. It is hidden when no-ads is bought or the level is below 4.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;


public class ClassSliderCompleteRight : ClassBaseGameObject {

    protected Vector3 startScale;
    protected int timerStart;

    protected Vector3 centerPos;

    protected float speedMove;

    public override void Start() {
        base.Start();

        timerStart = 0;

        speedMove = 0.9f;

        if (ClassGameManager.IsBoughtNoAds()) {
            this.gameObject.SetActive(false);
            return;
        }
        

        if (ClassLevelController.NumLevel < 4) {
            this.gameObject.SetActive(false);
        }
    }

    void Awake() {
        startScale = transform.localScale;
        // Zero scale keeps the panel invisible until waitABit restores it.
        transform.localScale = new Vector3(0, 0, 0);
    }

    public virtual Vector3 getPointOutOfScreen() {
        float width = GetComponent<RectTransform>().rect.size.x / 100;
        // Example: width 300 gives 3 units, so x = worldScreenSize.x + 1.5, fully past the right
        // edge.
        return new Vector3(worldScreenSize.x + width / 2, transform.position.y, transform.position.z); 
    }

    public void waitABit() {
        transform.localScale = startScale;

        centerPos = transform.position;
        transform.position = getPointOutOfScreen();
    }

    public void startMoveToCenter() {
        // In kids mode the panel never returns and stays off-screen.
        if (ClassFlags.IsKids) return;

        ClassLevelMenu.HideShowAllButtons(false);

        Hashtable param = new Hashtable();
        param.Add("position", centerPos);
        param.Add("time", speedMove);
        param.Add("looptype", iTween.LoopType.none);
        // Ignoring time scale lets the move run while the game is paused.
        param.Add("ignoretimescale", true);
        param.Add("oncomplete", "stopedInCenter");
        iTween.MoveTo(this.gameObject, param);
    }

    /// <summary>
    /// Empty override, so the base behaviour of this method does not run for these panels.
    /// </summary>
    public override void removeFirstIfOutOfScreen() {

    }
    
    public override void Update() {
        base.Update();

        timerStart++;
        if (timerStart == 2) waitABit();
        if (timerStart == 30) startMoveToCenter();
    }

    public void clickPromo() {
        ClassLinks.CkickPROMO();
    }

    public void clickAds() {
        ClassAdMobeReward.Instance.ShowVideoAd();
    }

}
