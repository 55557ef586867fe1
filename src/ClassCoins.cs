/*
 * Keeps the coin balance in memory and in PlayerPrefs under SAVE_COINS. After every change it
 * posts CHANGE_COUNT_COINS through NotificationCenter. Instance returns the component that last
 * ran Awake, or creates one with new and loads the saved balance.
 */
using UnityEngine;

public class ClassCoins : MonoBehaviour {


   public static string SAVE_COINS = "SAVE_COINS";
   public static string CHANGE_COUNT_COINS = "CHANGE_COUNT_COINS";

   private static ClassCoins m_instance;
   public static ClassCoins Instance{
      get{
         if (m_instance == null)
         {
            m_instance = new ClassCoins();
            m_instance.Awake();
         }
         return m_instance;
      }
   }

   int coins;
   void Awake () {
      m_instance = this;
      coins = PlayerPrefs.GetInt(SAVE_COINS, 0);
   }

   public int getCoins () {
      return coins;
   }

   public void addCoins (int addValue) {
      coins += addValue;
      PlayerPrefs.SetInt(SAVE_COINS, coins);

      NotificationCenter.getI.postNotification(CHANGE_COUNT_COINS, this);
   }

   public void setCoins (int value) {
      coins = value;
      PlayerPrefs.SetInt(SAVE_COINS, coins);

      NotificationCenter.getI.postNotification(CHANGE_COUNT_COINS, this);
   }

   public void dedCoins (int dedValue) {
      coins -= dedValue;
      // Removing more than the balance clamps it to zero. addCoins and setCoins have no such
      // floor.
      if (coins < 0) {
         coins = 0;
      }

      PlayerPrefs.SetInt(SAVE_COINS, coins);

      NotificationCenter.getI.postNotification(CHANGE_COUNT_COINS, this);
   }



   void Update () {}
}
