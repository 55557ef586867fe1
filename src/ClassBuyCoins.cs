/*
 * Coin counter label. It is hidden for kids. Otherwise it shows the current coin total and
 * re-reads it on each coin-count-changed notification, unsubscribing when destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassBuyCoins : MonoBehaviour {

    public Text countCoins;

	// Use this for initialization
	void Start () {
        if (ClassFlags.IsKids) {
            gameObject.SetActive(false);
        } else {
            updateCoints();
            NotificationCenter.getI.addCallback(ClassCoins.CHANGE_COUNT_COINS, updateCoints);
        }
    }

    /// <summary>
    /// sender defaults to null, so the same method works both as a direct call from Start and as a
    /// notification callback.
    /// </summary>
    void updateCoints(object sender=null) {
        countCoins.text = "";
        countCoins.text = ClassCoins.Instance.getCoins().ToString();
    }

	// Update is called once per frame
	void Update () {
	}

	void OnDestroy() {
        NotificationCenter.getI.removeCallback(ClassCoins.CHANGE_COUNT_COINS, updateCoints);
    }
}
