/*
 * Raises a body of water from below the screen and lowers it again. FixedUpdate eases it up until
 * its rise almost stops and posts WATER_MAX, then eases it down past the start and posts
 * WATER_OVER before halting. Objects entering or leaving its trigger get inWaterEnter or
 * inWaterExit, and while the water exists the static fields publish it and its top edge.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ClassWaterDisaster : ClassBaseGameObject
{
    public static ClassWaterDisaster WaterDisaster;

    public static string WATER_OVER = "WATER_OVER";
    public static string WATER_MAX = "WATER_MAX";
    public static bool IsWaterInAction = false;

    Vector2 wantedPos;
    Vector2 startPos;
    Vector2 velocityWater;
    bool isWaterStopped;
    float heightWater;
    float heightWater2;
    int cours = 1;
    public float curUpYWater = -99;

    public Text textDebug;

    public override void Start()
    {
        base.Start();
        velocityWater = new Vector2(0, 1);
        heightWater = GetComponent<BoxCollider2D>().size.y;
        heightWater2 = render.bounds.size.y;

        startPos = new Vector2(0, Screen.height);
        Vector2 p = Camera.main.ScreenToWorldPoint(startPos);
        // For example, a screen top at world y 5 and a collider height of 4 give a start y of −5 −
        // 4/1.3 ≈ −8.08.
        startPos = new Vector2(0, -p.y - heightWater / 1.3f);

        // Rests with its centre half a height below 0, so the top edge sits at y 0.
        wantedPos = new Vector2(0, -heightWater / 2);
        transform.position = startPos;
        cours = 1;

        WaterDisaster = this;
        IsWaterInAction = true;
    }

    public void setCoursDown()
    {
        cours = -1;
        wantedPos = startPos;
        // Aims twice as far down as the start, so the descent crosses startPos instead of only
        // nearing it, which lets the stop check fire.
        wantedPos.y = wantedPos.y * 2;
    }

    void FixedUpdate()
    {
        if (isWaterStopped) return;

        if (cours == 1)
        {
            transform.position = Vector2.SmoothDamp(transform.position, wantedPos, ref velocityWater, 2f);
            transform.position = new Vector3(transform.position.x, transform.position.y, 8f);

            // Velocity starts at (0,1), so this stays false until SmoothDamp has slowed the rise.
            if (velocityWater.y <= 0.01f)
            {
                setCoursDown();
                NotificationCenter.getI.postNotification(WATER_MAX, gameObject);
            }
        }
        else
        {
            transform.position = Vector2.SmoothDamp(transform.position, wantedPos, ref velocityWater, 7f);
            transform.position = new Vector3(transform.position.x, transform.position.y, 8f);

            if (transform.position.y < startPos.y)
            {
                isWaterStopped = true;
                NotificationCenter.getI.postNotification(WATER_OVER, gameObject);
            }
        }

        // Top surface y, public for other code; −99 means no water.
        curUpYWater = transform.position.y + heightWater / 2;
        ClassLevelController.LevelController.resetTimeWaitLose();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        ClassBaseGameObject go = other.gameObject.GetComponent<ClassBaseGameObject>();
        if (go != null)
            go.inWaterEnter();
    }

    void OnTriggerExit2D(Collider2D other)
    {
        ClassBaseGameObject go = other.gameObject.GetComponent<ClassBaseGameObject>();
        if (go != null)
            go.inWaterExit();
    }

    void OnDestroy()
    {
        IsWaterInAction = false;
        WaterDisaster = null;
        curUpYWater = -99;
    }
}
