using UnityEngine;

/// <summary>
/// Explosion of the fireball. Made ready when the ball starts; startBoom sets it off where the ball
/// is and pushes every ClassStaticObjects within its radius, except the ball itself.
/// </summary>
public class ClassBoom : MonoBehaviour {

   float radius = 1;

   ParticleSystem parts;

   /// <summary>
   /// The blast's parts are the particles of its ParticleSystem, if it has one: count of them,
   /// thrown within radius.
   /// </summary>
   public void createParts(int count, float radius) {
      this.radius = radius;
      parts = GetComponent<ParticleSystem>();
      if (parts != null) {
         ParticleSystem.EmissionModule emission = parts.emission;
         emission.rate = new ParticleSystem.MinMaxCurve(count);
      }
   }

   public void startBoom(GameObject sender, float kForce, Vector3 posBoom) {
      transform.position = posBoom;
      if (parts != null) {
         parts.Play();
      }

      foreach (ClassStaticObjects s in Object.FindObjectsOfType(typeof(ClassStaticObjects))) {
         // Same rule as ClassBlow: the object that made the blast is not pushed.
         if (s.gameObject != sender && Vector3.Distance(s.transform.position, posBoom) <= radius) {
            s.onBlow(posBoom, kForce);
         }
      }

      // Kept for one second so the particles can play out.
      Invoke("removeBoom", 1f);
   }

   void removeBoom() {
      Destroy(gameObject);
   }
}
