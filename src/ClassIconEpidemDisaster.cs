/*
 * Puts the epidemic icon into a mode where pressing and releasing an egg calls that egg's epidemic
 * methods. The mode ends once an egg reports EGG_EPIDEM_SELECTED. The public static
 * IsActivateEpidem flag is true from setActivate until the disaster starts or the icon is
 * deactivated.
 */
using UnityEngine;


public class ClassIconEpidemDisaster : ClassBaseIconDisaster
{
    public static bool IsActivateEpidem = false;
    override public void Start()
    {
        base.Start();
        nameDisaster = "EPIDEMIC";
    }

    override public void setActivate()
    {
        base.setActivate();
        IsActivateEpidem = true;
        NotificationCenter.getI.addCallback(EggEpidem.EGG_EPIDEM_SELECTED, eggEpidemSelected);
        NotificationCenter.getI.addCallback(Egg.EGG_MOUSE_DOWN, eggMouseDown);
        NotificationCenter.getI.addCallback(Egg.EGG_MOUSE_UP, eggMouseUp);
    }

    /// <summary>
    /// The sender is cast to GameObject, so any poster of these egg events must pass a GameObject
    /// that has an Egg component.
    /// </summary>
    void eggMouseDown (object sender)
    {
        ((GameObject) sender).GetComponent<Egg>().prepareEpidemDisaster();
    }

    void eggMouseUp (object sender)
    {
        ((GameObject) sender).GetComponent<Egg>().createAreaEpidemFromMouse();
    }

    void eggEpidemSelected (object sender)
    {
        // The disaster starts first, then the listeners are removed, then it is marked over, so no
        // further egg presses reach this icon after the achievement and sound.
        setStartDisaster();
        removeListeners();
        setDisasterOver();
    }

    override public void setStartDisaster(bool isStartTimer = false, int timeWork = 10)
    {
        base.setStartDisaster(isStartTimer, timeWork);
        IsActivateEpidem = false;
        ClassAchievements.MakeAchiByName(ClassAchievements.USE_EPIDEMIC);
        ClassLevelController.LevelController.playSound(soundAction, 0.4f);
    }

    void removeListeners()
    {
        NotificationCenter.getI.removeCallback(EggEpidem.EGG_EPIDEM_SELECTED, eggEpidemSelected);
        NotificationCenter.getI.removeCallback(Egg.EGG_MOUSE_DOWN, eggMouseDown);
        NotificationCenter.getI.removeCallback(Egg.EGG_MOUSE_UP, eggMouseUp);
    }

    /// <summary>
    /// Left empty, so the base handling is skipped and starting another disaster does nothing to
    /// this icon.
    /// </summary>
    override public void setDeactivateByStartedOtherDisaster(ClassBaseIconDisaster classObjectStartedDisaster)
    {

    }

    override public void setDeactivate()
    {
        base.setDeactivate();
        IsActivateEpidem = false;
        removeListeners();
    }

    override public void destroy()
    {
        removeListeners();
        base.destroy();
    }
}
