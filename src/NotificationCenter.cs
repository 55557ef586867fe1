using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's event hub: listeners register a callback under a notice name, and a post calls each
/// callback registered under that name with the sender.
/// </summary>
public class NotificationCenter {

   public delegate void callback(Object sender);

   private static NotificationCenter m_instance;
   public static NotificationCenter getI{
      get{
         if (m_instance == null)
         {
            m_instance = new NotificationCenter();
         }
         return m_instance;
      }
   }

   private Dictionary<string, List<callback>> callbacks = new Dictionary<string, List<callback>>();

   public void addCallback(string name, callback c) {
      if (!callbacks.ContainsKey(name)) {
         callbacks[name] = new List<callback>();
      }
      callbacks[name].Add(c);
   }

   // A delegate made anew from the same method equals the registered one, so it removes it.
   public void removeCallback(string name, callback c) {
      if (callbacks.ContainsKey(name)) {
         callbacks[name].Remove(c);
      }
   }

   public void postNotification(string name, Object sender) {
      if (!callbacks.ContainsKey(name)) {
         return;
      }
      // A callback may add or remove callbacks while the notice is posted: the list is copied, and
      // one removed meanwhile is not called.
      List<callback> list = callbacks[name];
      foreach (callback c in list.ToArray()) {
         if (list.Contains(c)) {
            c(sender);
         }
      }
   }

   public void clearCallbacks() {
      callbacks.Clear();
   }
}
