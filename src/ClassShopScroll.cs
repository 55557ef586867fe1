/*
 * Runs a shop screen where one of three horizontally draggable icon panels (coins, wardrobe,
 * remove ads) is shown at a time. The tab click methods pick the active panel, hide the other two
 * and load the last chosen icon number from PlayerPrefs. They then start a coroutine that waits a
 * few fixed steps, collects the tagged icons and centres the chosen one at world x = 0. Mouse
 * handlers drag the panel and, on release, snap it to the nearest icon or one icon onward. The
 * static ShopScroll, IsLockMove and IsWasMove fields are shared with other shop classes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System.Text;


public class ClassShopScroll : MonoBehaviour {

    #region публичные переменные
    
    /// <summary>
    /// Whichever of the three panels the current tab uses; every drag and snap acts on it, and it
    /// stays null until a tab method runs.
    /// </summary>
    private GameObject movePanel;
    public GameObject movePanelCoints;
    public GameObject movePanelWardrobe;
    public GameObject movePanelRemoveAds;
    
    public Button butCoints;
    public Button butWardRobe;
    public Button butRemoveAds;
    public Button butRestore;
    
    #endregion

    #region приватные переменные
    private GameObject currentIcon;
    
    private bool isDown;
    private Vector3 downMousePos;
    private Vector3 startPanelPos;
    private Vector3 targetMovePanelPos;
    /// <summary>
    /// Panel position just before the latest drag step; OnMouseUp compares against it to find the
    /// direction of the final movement.
    /// </summary>
    private Vector3 lastPanelPos;
    
    /// <summary>
    /// Refilled by firstUpdate with every object tagged sliderButShop, so it holds icons of
    /// whichever panel is active at that moment.
    /// </summary>
    private ArrayList arrSliderBut = new ArrayList();
    
    /// <summary>
    /// Key read in Start to choose the opening tab, defaulting to COINTS. The three mode strings
    /// below double as PlayerPrefs keys holding the last icon number per mode.
    /// </summary>
    public static string PREFS_NAME_OPEN = "PREFS_NAME_OPEN";
    public static string COINTS = "COINTS";
    public static string WARDROBE = "WARDROBE";
    public static string REMOVEADS = "REMOVEADS";
    public static string WARDROBE_SELECTED_WAS = "WARDROBE_SELECTED_WAS";
    
    /// <summary>
    /// Icon number to centre once firstUpdate runs; each tab method loads it from PlayerPrefs with
    /// its own default (wardrobe 2, coins 3, remove ads 1).
    /// </summary>
    private int curNumIcon;
    public static string NameSliderFrom = "Selector";
    
    //режим открытия стора, для него стor слайдер и открытая иконка
    public string nameOpenMode;
    
    public static ClassShopScroll ShopScroll = null;
    
    /// <summary>
    /// While set, the mouse handlers ignore presses and drags; clickWardrobe and clickRemoveAds
    /// clear it.
    /// </summary>
    public static bool IsLockMove = false;
    
    /// <summary>
    /// Set once a drag passes 0.2 world units. Cleared on press, when a snap tween completes and at
    /// the end of Start, so a tap without dragging leaves it false. ClassSliderCoints reads it to
    /// ignore icon clicks that ended a drag.
    /// </summary>
    public static bool IsWasMove;

    public AudioClip soundClick;
    public AudioClip soundClickIcon;
    [HideInInspector]
    public AudioSource audioSours;

    public Text textConnecting;

    public Text debugConsol;

    #endregion

    void Start () {
		debugConsol.gameObject.SetActive(ClassFlags.IsShowDebug);
		audioSours = gameObject.AddComponent<AudioSource>();
        ShopScroll = this;

        string nameToOpen = PlayerPrefs.GetString(PREFS_NAME_OPEN, COINTS);
        
        // Sound is off while the opening tab is selected, so entering the shop plays no click.
        isWithSound = false;
        textConnecting.gameObject.SetActive(false);
        
        if (nameToOpen == COINTS) {
            clickCoints(false);
        }
        if (nameToOpen == WARDROBE) {
            clickWardrobe();
        }
        if (nameToOpen == REMOVEADS) {
            clickRemoveAds();
        }

        isWithSound = true;
        ClassShopScroll.IsWasMove = false;
    }

    void Update() {
        // Each frame, if ClassGameManager reports a back-button press, goes back through it.
        if (!ClassGameManager.GetIsBackButtonHappenForSience()) return;
        ClassGameManager.GoBackSience();
    }
    
    public void clickOnIconSlider() {
       Sound.Play(audioSours, soundClickIcon);
    }
	
	public void clickOnIconBut() {
       Sound.Play(audioSours, soundClick);
    }

    //дождаться создания всех слайдеров
    IEnumerator firstUpdate() {

        while (++waitSteps < 4) yield return new WaitForFixedUpdate();

        // Reached after three fixed steps: waitSteps goes 1, 2, 3 and the loop ends at 4. The
        // field is reset to 0 below so the next call waits again.
        movePanel.SetActive(true);//для видимости в иерархии исключительно

        arrSliderBut.Clear();
        GameObject[] objs = GameObject.FindGameObjectsWithTag("sliderButShop");
        for (int i = 0; i < objs.Length; i++) {
            arrSliderBut.Add(objs[i]);
        }

        print("ClassShopScroll firstUpdate countIcon=" + arrSliderBut.Count + "  movePanel=" + movePanel);
        // A null result from getIconByNum makes moveToTarget return without moving.
        currentIcon = this.getIconByNum(this.curNumIcon);
        this.moveToTarget(currentIcon, false);
        waitSteps = 0;

        // On the coins tab, refreshes the connection text once the icons exist.
        if (nameOpenMode == ClassShopScroll.COINTS) {
            //так нуно
            movePanelCoints.GetComponent<ClassSliderCoints>().testConnected();
        }
    }
    
    private void OnMouseDown() {
        if (ClassShopScroll.IsLockMove) return;

        isDown = true;
        ClassShopScroll.IsWasMove = false;
        // Stops a running snap tween so the drag starts from where the panel is now.
        iTween.Stop(movePanel);
        downMousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        startPanelPos = movePanel.transform.position;
    }
    void OnMouseOver() {
        if (ClassShopScroll.IsLockMove) return;

        if (isDown) {
            float currentMouseX = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
            float dif = currentMouseX - downMousePos.x;
            lastPanelPos = movePanel.transform.position;
            // Only x follows the mouse, offset from the press point; y and z stay at the
            // press-time panel position.
            movePanel.transform.position = new Vector3(startPanelPos.x + dif, startPanelPos.y, startPanelPos.z);

            if (!IsWasMove && Mathf.Abs(dif) > 0.2f) {
                ClassShopScroll.IsWasMove = true;
            }
        }
    }
    /// <summary>
    /// isDown is cleared before the lock check so a press never stays active while moves are
    /// locked.
    /// </summary>
    void OnMouseUp() {
        isDown = false;
        if (ClassShopScroll.IsLockMove) return;

        GameObject target = getNeastTarget();
        // A real drag that still leaves the current icon nearest steps one icon in the drag
        // direction. Example: current icon 2, last step moved the panel left (dif < 0), sign = -1,
        // so target is icon 3, clamped to 1..Count.
        if (IsWasMove && target == currentIcon) {
            float dif = movePanel.transform.position.x - lastPanelPos.x; 
            if (Mathf.Abs(dif) != 0)  {
                int sign = 1;
                if (dif < 0) sign = -1;
                int numIcon = target.GetComponent<ClassIconButSliderShop>().numIcon - sign;
                numIcon = Mathf.Clamp(numIcon, 1, arrSliderBut.Count);
                target = getIconByNum(numIcon);
            }
        }
        this.moveToTarget(target);
    }
    
    private GameObject getIconByNum(int numIcon) {
        GameObject foundIcon = null;
        foreach (GameObject obj in arrSliderBut) {
            if (obj.GetComponent<ClassIconButSliderShop>().numIcon == numIcon) {
                foundIcon = obj;
                break;
            }
        }
        return foundIcon;
    }
    
    /// <summary>
    /// Picks the icon closest to world x = 0; ties keep the first found, and an empty list gives
    /// null.
    /// </summary>
    private GameObject getNeastTarget() {
        float minValue = float.MaxValue;
        GameObject target = null;
        foreach (GameObject obj in arrSliderBut) {
            float currentDist = Mathf.Abs(obj.transform.position.x);
            if (currentDist < minValue) {
                minValue = currentDist;
                target = obj;
            }
        }
        return target;
    }
    
    private void moveToTarget(GameObject target, bool isWithMove = true) {
        if (target == null) return;

        this.currentIcon = target;
        
        Vector3 targetPos = target.transform.position;
        Vector3 curMovePanelPos = movePanel.transform.position;
        // Shifts the panel by the icon's x, so an icon that moves with the panel lands at x = 0.
        // Example: panel x 3, icon x 1.5 gives panel x 1.5.
        targetMovePanelPos = new Vector3(curMovePanelPos.x - targetPos.x, curMovePanelPos.y, curMovePanelPos.z);
        
        if (isWithMove) {
            Hashtable param = new Hashtable();
            param.Add("position", targetMovePanelPos);
            param.Add("time", 0.8f);
            // iTween calls stopTween on this object when the move ends, clearing IsWasMove.
            param.Add("oncomplete", "stopTween");
            iTween.MoveTo(movePanel, param);
        } else {
            movePanel.transform.position = targetMovePanelPos;
        }
        
        int numIcon = target.GetComponent<ClassIconButSliderShop>().numIcon;
        // Stores the centred icon under the mode name, the same key the tab methods read to
        // restore it.
        PlayerPrefs.SetInt(nameOpenMode, numIcon);
    }
    
    void stopTween() {
        ClassShopScroll.IsWasMove = false;
    }
    
    public void clickWardrobe() {
        print("ClassShopScroll clickWardrobe nameOpenMode=" + nameOpenMode);
        // Tapping the tab that is already open does nothing.
        if (nameOpenMode == ClassShopScroll.WARDROBE) return;
        
        if (isWithSound) Sound.Play(audioSours, soundClick);
        
        nameOpenMode = ClassShopScroll.WARDROBE;
        curNumIcon = PlayerPrefs.GetInt(ClassShopScroll.WARDROBE, 2);
        movePanel = movePanelWardrobe;
        movePanelCoints.SetActive(false);
        movePanelRemoveAds.SetActive(false);
        
        setDeactivateBut(butCoints);
        setDeactivateBut(butRemoveAds);
        setActivateBut(butWardRobe);

        ClassShopScroll.IsLockMove = false;
        findNeedsIcon();
        this.textConnecting.gameObject.SetActive(false);
        this.butRestore.gameObject.SetActive(false);

        // In kids mode the wardrobe tab is made fully transparent.
        if (ClassFlags.IsKids) {
            Image im = butWardRobe.transform.Find("Image").GetComponent<Image>();
            Color c = new Color(1, 1, 1, 0);
            im.color = c;
            butWardRobe.image.color = c;
        }

        PlayerPrefs.SetInt(WARDROBE_SELECTED_WAS, 1);
    }

    public void clickCoints(bool isFromNotEnothMoney = false) {
        print("ClassShopScroll clickCoints");
        if (nameOpenMode == ClassShopScroll.COINTS) return;
        
        if (isWithSound) Sound.Play(audioSours, soundClick);
        
        nameOpenMode = ClassShopScroll.COINTS;
        curNumIcon = PlayerPrefs.GetInt(ClassShopScroll.COINTS, 3);
        movePanel = movePanelCoints;
        movePanelWardrobe.SetActive(false);
        movePanelRemoveAds.SetActive(false);

        setDeactivateBut(butWardRobe);
        setDeactivateBut(butRemoveAds);
        setActivateBut(butCoints);
        
        if (isFromNotEnothMoney) {
            textConnecting.text = ClassLocalizeText.GetText("Connecting...");
            textConnecting.gameObject.SetActive(true);
        }
        // Failure is checked last, so when both store flags are set, "Connection Failed" is the
        // text shown.
        if (!Purchaser.IsInitialized) {
            textConnecting.gameObject.SetActive(true);
            textConnecting.text = ClassLocalizeText.GetText("Connecting...");
        }
        if (Purchaser.IsInitializedFailed) {
            textConnecting.gameObject.SetActive(true);
            textConnecting.text = ClassLocalizeText.GetText("Connection Failed");
        }
        findNeedsIcon();
        butRestore.gameObject.SetActive(false);
    }
    
    public void clickRemoveAds() {
        if (nameOpenMode == ClassShopScroll.REMOVEADS) return;

        if (isWithSound) Sound.Play(audioSours, soundClick);

        nameOpenMode = ClassShopScroll.REMOVEADS;
        curNumIcon = PlayerPrefs.GetInt(ClassShopScroll.REMOVEADS, 1);
        movePanel = movePanelRemoveAds;
        movePanelWardrobe.SetActive(false);
        movePanelCoints.SetActive(false);
        
        setDeactivateBut(butWardRobe);
        setDeactivateBut(butCoints);
        setActivateBut(butRemoveAds);

        ClassShopScroll.IsLockMove = false;
        findNeedsIcon();
        this.textConnecting.gameObject.SetActive(false);
    }
    
    private void setDeactivateBut(Button but) {
        Image im = but.transform.Find("Image").GetComponent<Image>();
        im.color = Color.grey;
        but.image.color = Color.grey;
        // Inactive tabs get normal scale and stay clickable; setActivateBut enlarges the current
        // tab to 1.1 and disables it.
        but.transform.localScale = new Vector3(1.0f, 1.0f, 0);
        but.enabled = true;
    }

    private void setActivateBut(Button but) {
        Image im = but.transform.Find("Image").GetComponent<Image>();
        im.color = Color.white;
        but.image.color = Color.white; 
        but.transform.localScale = new Vector3(1.1f, 1.1f, 0);
        but.enabled = false;
    }

    bool isWithSound = false;

    public void clickSeeAds() {
        print("ClassShopScroll clickSeeAds");
        Sound.Play(audioSours, soundClick);
        ClassAdMobeReward.Instance.ShowVideoAd();
    }
    
    public void clickMenu() {
        Sound.Play(audioSours, soundClick);
        print("clickMenu NameLastLevel=" + AutoFade.NameLastLevel);
        ClassGameManager.GoBackSience();
    }

    public void findNeedsIcon() {
        print("ClassShopScroll findNeedsIcon");
        StartCoroutine(firstUpdate());
    }

    private int waitSteps;

    void OnDestroy() {
        nameOpenMode = "";
        // Clears the static reference so other classes stop reaching this shop once it is
        // destroyed.
        ClassShopScroll.ShopScroll = null;
    }
}
