/*
 * Moves the object sideways every frame at a random speed between 0.15 and 0.25, scaled by
 * ClassIconController.coursVeter. It skips frames while it or the level is paused, and checks
 * whether it has left the screen.
 */
using UnityEngine;

public class ClassVetrinka : ClassBaseGameObject
{
    private float speed;

    override public void Start()
    {
        base.Start();
        speed = Random.Range(0.15f, 0.25f);
  
    }
	
    // Update is called once per frame
	override public void Update ()
    {
        if (isPause) {
            return;
        }

        if (ClassLevelController.LevelController.isPause) {
            return;
        }
      	

        // With speed 0.2 and coursVeter 1, x drops by 0.2 each frame.
        transform.position = new Vector3(transform.position.x - speed * ClassIconController.coursVeter, transform.position.y, transform.position.z);
            
        testOutScreen();

        base.Update();
	}

    override public void destroy()
    {

        base.destroy();
    }
}
