using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Класс одной отдельной иконки в группе иконок слайдера покупок(Іоравчик) wardrobe
/// </summary>
public class ClassIconSliderWardrobe : ClassIconButSliderShop {

	public static string WARDROBE_WAS_SELECTED = "WARDROBE_WAS_SELECTED";

	public static string NAME_WARDROBE = "NAME_WARDROBE";
	/// <summary>
	/// Префикс is_buy
	/// </summary>
	public static string IS_BUY = "IS_BUY1";

	/// <summary>
	/// Это все Имена всех костюмов в игре
	/// </summary>
	public static string DEFAULT = "DEFAULT";
	public static string FASHION = "FASHION";
	public static string KING = "KING";
	public static string NINJAS = "NINJAS";
	public static string PIRATES = "PIRATES";
	public static string VIKINGS = "VIKINGS";
	public static string CHRISMAS = "CHRISMAS";
	public static string WINTER = "WINTER";

	/// <summary>
	/// Куб "галка" активна иконка? выбрана?
	/// </summary>
	private string nameWardrobe;
	private GameObject galka;
	private GameObject imageBuy;
	private GameObject imagePrice;
	private GameObject imagePic;

	private bool isSales;
	private bool isHideBuyWas;

	// static список иконок магазина
	static ArrayList ArrIconSliderWardrobe = new ArrayList();

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start(){
		// Only icons 1 to 8 get a costume name. The name is also the prefix for this costume's
		// bought key.
		if (numIcon == 1) {
			nameWardrobe = DEFAULT;
		}
		if (numIcon == 2) {
			nameWardrobe = CHRISMAS;
		}
		if (numIcon == 3) {
			nameWardrobe = WINTER;
		}
		if (numIcon == 4) {
			nameWardrobe = VIKINGS;
		}
		if (numIcon == 5) {
			nameWardrobe = KING;
		}
		if (numIcon == 6) {
			nameWardrobe = NINJAS;
		}
		if (numIcon == 7) {
			nameWardrobe = PIRATES;
		}
		if (numIcon == 8) {
			nameWardrobe = FASHION;
		}
			


		//Прячем кубы
		galka = transform.Find("picGalIconWardrobe").gameObject;
		imageBuy = transform.Find("imageBuy").gameObject;
		imagePrice = transform.Find("imagePrice").gameObject;
		imagePic = transform.Find("Image").gameObject;

		// With no saved choice, the default costume is treated as the one selected.
		string nameWardrobeNow = PlayerPrefs.GetString (NAME_WARDROBE,DEFAULT);
		galka.SetActive (nameWardrobeNow == nameWardrobe);

		ArrIconSliderWardrobe.Add (this);

		// A costume counts as owned if it was bought, costs nothing, or kids mode is on.
		if (PlayerPrefs.GetInt (nameWardrobe + IS_BUY) == 1 || realCost == 0 || ClassFlags.IsKids) {
			hideBuyButton();
		}
		
	}

	/// <summary>
	/// Скрыть кнопка-покупки
	/// И отметить чтобы следобщий раз когда будем заходить кнопки небыло
	/// </summary>
	void hideBuyButton(){
		imageBuy.SetActive (false);
		imagePrice.SetActive (false);
		isSales = true;
		// The picture moves down 0.3 only once, and only for paid costumes.
		if(!isHideBuyWas && realCost>0){
			isHideBuyWas = true;
			imagePic.transform.position = new Vector3(imagePic.transform.position.x,imagePic.transform.position.y-0.3f,imagePic.transform.position.z);
		}

		// The bought flag is saved even for free costumes, so they stay owned if their price
		// changes later.
		PlayerPrefs.SetInt (nameWardrobe + IS_BUY,1);
	}

	
	#region Нажимание на иконку
	
	/// <summary>
	/// Нажалт иконку
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public override void OnPointerUp (PointerEventData eventData){
		base.OnPointerUp (eventData);
		ClassSliderWardrobe.SliderWardrobe.clickIconWardrobe (this);
		// The purchase flow starts only when the tap did not end a shop scroll.
		if(!ClassShopScroll.IsWasMove)
			buyWardrobe ();
	}

	/// <summary>
	/// Покупка винтика
	/// </summary>
	void buyWardrobe(){
		if(isSales){
			print("ClassIconSliderWardrobe selectThis");
			selectThis();
			return;
		}
		if (ClassCoins.Instance.getCoins () < realCost) {
			print("ClassIconSliderWardrobe бабла не хватает "+ClassCoins.Instance.getCoins());
			
			//Показать плашку недостачи денег
			ClassSliderYesNoMain.Show(ClassLocalizeText.GetText("Not enough\nmoney"),true,true,true,0,30);
			// Callbacks are added on every attempt. closeYesNo is what removes them.
			NotificationCenter.getI.addCallback(ClassSliderYesNo.CLICK_OK   ,okYesNoNoMoney);
			NotificationCenter.getI.addCallback(ClassSliderYesNo.CLICK_CLOSE,closeYesNo);

			return;
		}
		//Диалг точно ли хочет купить
		ClassSliderYesNoMain.Show(ClassLocalizeText.GetText("Confirm you\npurchase"),true,true,true,0,30);
		NotificationCenter.getI.addCallback(ClassSliderYesNo.CLICK_OK   ,okYesNo);
		NotificationCenter.getI.addCallback(ClassSliderYesNo.CLICK_CLOSE,closeYesNo);
	}

	/// <summary>
	/// Ok в диалоге о покупке костюма, недостаток средств
	/// </summary>
	/// <param name="sender">Sender.</param>
	void okYesNoNoMoney(object sender){
		//Переходим в окно покупки монет
		ClassShopScroll.ShopScroll.clickCoints(true);
	}

	/// <summary>
	/// Закрытие диалога о покупке костюма
	/// </summary>
	void closeYesNo(object sender=null){
		print("ClassIconSliderWardrobe closeYesNo");
		NotificationCenter.getI.removeCallback(ClassSliderYesNo.CLICK_CLOSE,closeYesNo);
		NotificationCenter.getI.removeCallback(ClassSliderYesNo.CLICK_OK   ,okYesNo);
		NotificationCenter.getI.removeCallback(ClassSliderYesNo.CLICK_OK   ,okYesNoNoMoney);
	}

	/// <summary>
	/// Ok в диалоге о покупке костюма
	/// </summary>
	void okYesNo(object sender){
		print("ClassIconSliderWardrobe Вычитаем бабло");
		// The costume is selected before coins are deducted. The balance was already checked
		// before the dialog was shown.
		selectThis();
		ClassCoins.Instance.dedCoins (realCost);//Вычитаем бабло
	}
		
	/// <summary>
	/// Выбрать эту иконку
	/// записать в префсы что этот набор - this
	/// </summary>
	void selectThis(){
		// All ticks are cleared first, so only one costume shows as selected.
		CancelActiveGalka ();
		PlayerPrefs.SetString (NAME_WARDROBE, nameWardrobe);
		galka.SetActive (true);//включаем кружок-галку в этом слоте
		ClassShopScroll.ShopScroll.clickOnIconSlider ();
		hideBuyButton ();

		//Делаем ачивку Выбран костюм
		if (nameWardrobe != DEFAULT) {
			print ("ClassIconSliderWardrobe MakeAchiByName USE_WARDROBE!!!!!");
			ClassAchievements.MakeAchiByName (ClassAchievements.USE_WARDROBE);
		}

		//записываем в префс что выбрали wardrobe
		PlayerPrefs.SetInt (WARDROBE_WAS_SELECTED, 1);
	}

	/// <summary>
	/// Отсутсвие активных галок в иконка слайдера
	/// </summary>
	void CancelActiveGalka(){
		foreach(ClassIconSliderWardrobe icon in ArrIconSliderWardrobe){
			icon.galka.SetActive (false);
		}
	}
	
	#endregion Нажимание на иконку

	void Update(){
	}
	
	private void OnDestroy(){
		ArrIconSliderWardrobe.Remove (this);
	}

}
