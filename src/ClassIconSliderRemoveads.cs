using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Класс одной отдельной иконки в группе иконок слайдера покупки отключения рекламы
/// </summary>
public class ClassIconSliderRemoveads : ClassIconButSliderShop {

	private GameObject imageBuy;
	/// <summary>
	/// не факт что надро
	/// </summary>
	public Button butRestore;

	public static string NAME_REMOVEADS = "NAME_REMOVEADS";
	public static string IS_BUY = "IS_BUY";

	/// <summary>
	/// Куб "галка" активна иконка? выбрана?
	/// </summary>
	private GameObject galka;

	/// <summary>
	/// Эта покупка продана уже?
	/// </summary>
	public bool isSales;
	public Text textFieldValueCost;

	/// <summary>
	/// Залочена иконка
	/// </summary>
	public bool isLocked;

	/// <summary>
	/// Хранит ИД покупаемого продукта
	/// </summary>
	public string idProduct;

	// static список иконок
	public static ArrayList ArrIcons = new ArrayList();

	public Button butFon;
	public GameObject imageNoAds;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start(){
		ArrIcons.Add (this);
		textFieldValueCost.text = "";
		// The prefab must have children named "imageBuy" and "picGalIconWardrobe", otherwise Find
		// returns null and Start fails.
		imageBuy = transform.Find("imageBuy").gameObject;
		galka = transform.Find("picGalIconWardrobe").gameObject;
		galka.SetActive (false);
		// Once ad removal is saved as bought, the store connection is never checked for this icon.
		if(GetIsRemoveAdsWasBuy()==1){
			hideBuyButton();
		}else{
			TestConnectedAll();
		}
		butRestore.gameObject.SetActive (false);
	}

	/// <summary>
	/// Проверка на интернет-соединение у всех иконок
	/// </summary>
	public static void TestConnectedAll(){
		foreach ( ClassIconSliderRemoveads iconRemoveads in ArrIcons){
			iconRemoveads.testConnected();
		}
	}

	/// <summary>
	/// Сообщает иконкам прошла ли покупка или нет
	/// </summary>
	/// <param name="_idProduct">_idProduct</param>
	public static void PurchaserBuySuxses(string _idProduct){
		foreach (ClassIconSliderRemoveads iad in ArrIcons) {
			iad.purchaserBuySuxses (_idProduct);
		}
	}

	/// <summary>
	/// Покупка прошла
	/// </summary>
	void purchaserBuySuxses(string _idProduct){
		// Only the icon whose product id matches is marked bought.
		if (idProduct == _idProduct) {
			selectThis ();
		}
	}

	/// <summary>
	/// Проверка на интернет-соединение
	/// </summary>
	void testConnected(){
		print ("ClassIconSliderRemoveads testConnected numIcon="+numIcon);

		if (!Purchaser.IsInitialized) {
			lockIcon(this);
		}else{
			openIcon(this);
		}
	}

	/// <summary>
	/// Открыть
	/// </summary>
	void openIcon(object sender = null){
		// Once the icon is sold, opening and locking leave it as it is, so the tick stays shown.
		if (isSales) {
			return;
		}
		print("ClassIconSliderRemoveads openIcon="+idProduct);
		string cost = Purchaser.ObjectPurchaser.getCostProductById(idProduct);

		Debug.Log ("Remove ADS - cost=" + cost);
		gameObject.SetActive (true);
		butFon.interactable = true;
		textFieldValueCost.text = cost;
		imageBuy.SetActive (true);

		// Full alpha marks the icon as purchasable. lockIcon dims it to 0.5.
		Color col = imageNoAds.GetComponent<CanvasRenderer>().GetComponent<Image>().color;
		col.a = 1;
		imageNoAds.GetComponent<CanvasRenderer>().GetComponent<Image>().color = col;

		isLocked = false;
	}

	/// <summary>
	/// Зарылочить
	/// </summary>
	void lockIcon(object sender=null){
		if (isSales) {
			return;
		}
		print ("ClassIconSliderRemoveads lockIcon");
		imageBuy.SetActive (false);
		butFon.interactable = false;

		Color col = imageNoAds.GetComponent<CanvasRenderer>().GetComponent<Image>().color;
		col.a = 0.5f;
		imageNoAds.GetComponent<CanvasRenderer>().GetComponent<Image>().color = col;
		// While the store is not initialized, the price field shows this text instead of a price.
		textFieldValueCost.text = "Connecting...";

		isLocked = true;
	}

	/// <summary>
	/// Скрыть кнопка-покупки
	/// И отметить чтобы следобщий раз когда будем заходить кнопки небыло
	/// </summary>
	void hideBuyButton(){
		imageBuy.SetActive (false);
		galka.SetActive (true);
		isSales = true;
		textFieldValueCost.text = "";
		// This is saved so the next Start hides the buy button right away.
		PlayerPrefs.SetInt (NAME_REMOVEADS + IS_BUY,1);
	}

	public static void setIsBoughtRemoveAds(int value){

		PlayerPrefs.SetInt (NAME_REMOVEADS + IS_BUY,value);
	}

	/// <summary>
	/// Было ли куплено отключение рекламы?
	/// </summary>
	/// <returns>1 - уже куплено, 0 - не куплено</returns>
	public static int GetIsRemoveAdsWasBuy(){
		// Any stored value other than 1 counts as not bought.
		int buyWas = 0;
		if (PlayerPrefs.GetInt (NAME_REMOVEADS + IS_BUY) == 1) {//если этот зипас в префсах означает что ранее покупалось
			buyWas = 1;
		}
		return buyWas;
	}

	public static void OpenAllIcons(){
		foreach ( ClassIconSliderRemoveads iconRemoveads in ArrIcons){
			iconRemoveads.openIcon();
		}
	}

	#region Нажимание на иконку
	
	/// <summary>
	/// Нажалт иконку
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public override void OnPointerUp (PointerEventData eventData){
		// Locked or sold icons ignore taps, and the slider is not told about them.
		if(isLocked)
			return;
		if(isSales)
			return;
		base.OnPointerUp (eventData);
		ClassSliderRemoveAds.SliderRemoveAds.clickIconRemoveAds (this);
	}
	
	/// <summary>
	/// Выбрать эту иконку
	/// </summary>
	void selectThis(){
		hideBuyButton ();//прячем кнопку покупки
	}

	#endregion Нажимание на иконку
	private void OnDestroy(){
		ArrIcons.Remove (this);
	}
	
	
}
