using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Класс одной отдельной иконки в группе иконок слайдера покупки монет
/// </summary>
public class ClassIconSliderCoints : ClassIconButSliderShop {
	/// <summary>
	/// Хранит ИД покупаемого продукта
	/// </summary>
	public string idProduct;
	public Text  textFieldValueCost;
	/// <summary>
	/// Куб "залоченной" иконки
	/// </summary>
	public GameObject piclockIcon;
	public static bool IsLocked = false;
		
	// static список иконок
	public static ArrayList ArrIcons = new ArrayList();

	public static bool qawe = false;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start(){
		// The icon stays in the static list while hidden, so TestConnectedAll and OpenAllIcons can
		// show it again.
		ArrIcons.Add (this);
		//Залочили наверняка (т.к наверняка перед созданием вызлась проверка на соединение с интернетом)
		lockIcon ();
	}

	/// <summary>
	/// Проверка на интернет-соединение к магазину
	/// </summary>
	void testConnected(){
		if (!Purchaser.IsInitialized) {
			lockIcon();
		}else{
			openIcon();
		}
	}

	/// <summary>
	/// Открыть все иконки
	/// </summary>
	public static void OpenAllIcons(){
		foreach ( ClassIconSliderCoints iconCoints in ArrIcons){
			iconCoints.openIcon();
		}
	}

	/// <summary>
	/// Проверка на интернет-соединение к магазину у всех иконок
	/// </summary>
	public static void TestConnectedAll(){
		foreach ( ClassIconSliderCoints iconCoints in ArrIcons){
			iconCoints.testConnected();
		}
	}

	/// <summary>
	/// Возвращает колличество монет данного ID
	/// </summary>
	/// <returns>количество монет</returns>
	/// <param name="idBuyProduct">Ids buy product.</param>
	public static int GetCountCoinsById(string idBuyProduct){
		foreach ( ClassIconSliderCoints iconCoints in ArrIcons){
			if(idBuyProduct == iconCoints.idProduct){
				// For coin packs realCost holds the number of coins given. An id that is not found
				// returns 0.
				return iconCoints.realCost;
			}
		}
		return 0;
	}

	/// <summary>
	/// Открыть иконку
	/// </summary>
	void openIcon(object sender=null){
		string cost = Purchaser.ObjectPurchaser.getCostProductById(idProduct);

		Debug.Log ("Money ADS - idProduct=" + idProduct + "  cost=" + cost);
		gameObject.SetActive (true);

		if(piclockIcon != null)
			piclockIcon.SetActive (false);//выключили куб

		textFieldValueCost.text = cost;//записали цифру в текст иконки		
		// IsLockMove and IsLocked are shared by all coin icons, so whichever icon was opened or
		// locked last decides them.
		ClassShopScroll.IsLockMove = false;//Разрешаем мувать слайдер магазина
		IsLocked = false;
	}

	/// <summary>
	/// Закрыть иконку
	/// </summary>
	void lockIcon(object sender=null){
		if(piclockIcon != null)
			piclockIcon.SetActive (true);//включили куб
		// A locked coin icon is hidden entirely, not just greyed out.
		gameObject.SetActive (false);
		ClassShopScroll.IsLockMove = true;//Запрещаем мувать слайдер магазина
		IsLocked = true;
	}
	
	#region Нажимание на иконку
	
	/// <summary>
	/// Нажалт иконку
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public override void OnPointerUp (PointerEventData eventData){
		base.OnPointerUp (eventData);
		// The slider gets the click after the base handler has run.
		ClassSliderCoints.SliderCoints.clickIconCoints (this);
	}

	#endregion Нажимание на иконку

	private void OnDestroy(){
		ArrIcons.Remove (this);
	}

}
