/*
 * Forwards Unity mouse events on this collider to NotificationCenter, posting one of the six
 * static names with this ground object attached, so a receiver learns which ground was touched.
 */
using UnityEngine;

public class ClassGround : ClassGroundRazlom
{
    public float intensity = 0.5f;

    /// <summary>
    /// Notification names; each string equals its field name.
    /// </summary>
    public static string MOUSE_DOWN = "MOUSE_DOWN";
    public static string MOUSE_UP = "MOUSE_UP";
    public static string MOUSE_MOVE = "MOUSE_MOVE";
    public static string MOUSE_EXIT = "MOUSE_EXIT";
    public static string MOUSE_ENTER = "MOUSE_ENTER";
    public static string MOUSE_OVER = "MOUSE_OVER";

    override public void Start()
    {
        base.Start();
    }

    public void OnMouseDown()
    {
        NotificationCenter.getI.postNotification(MOUSE_DOWN, gameObject);
    }

    public void OnMouseUp()
    {
        NotificationCenter.getI.postNotification(MOUSE_UP, gameObject);
    }

    public void OnMouseEnter()
    {
        NotificationCenter.getI.postNotification(MOUSE_ENTER, gameObject);
    }

    public void OnMouseExit()
    {
        NotificationCenter.getI.postNotification(MOUSE_EXIT, gameObject);
    }

    public void OnMouseOver()
    {
        NotificationCenter.getI.postNotification(MOUSE_OVER, gameObject);
    }
}
