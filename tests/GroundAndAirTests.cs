/*
 * Plays four disasters on level 4 through the same steps: build the prefabs the icon spawns, open
 * the level, run 25 frames, tap the icon, then act and check. Wind pushes a stone and spins an egg
 * until its time ends, and the earthquake swings the tapped ground with growing, then shrinking
 * amplitude before returning it to y -3. The landslide blade cuts the ground into two pieces with
 * a one-unit gap. The epidemic breaks the tapped egg and later an egg held in its area.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J10 wind, J11 earthquake, J12 landslide, J13 epidemic.</summary>
public class GroundAndAirTests : GameTest
{
    /// <summary>
    /// An icon at x -6 holding the two timer Text children the timed disasters use.
    /// </summary>
    static T TimedIcon<T>() where T : ClassBaseIconDisaster
    {
        T icon = Level.Icon<T>(-6);
        icon.textTimerW = Child(icon.gameObject, "timerW").AddComponent<Text>();
        icon.textTimerB = Child(icon.gameObject, "timerB").AddComponent<Text>();
        return icon;
    }

    static ClassStone Stone(float x, float y)
    {
        GameObject rock = Level.Body("stone", "stone", x, y);
        rock.GetComponent<Rigidbody2D>().mass = 2;
        rock.AddComponent<BoxCollider2D>();
        return rock.AddComponent<ClassStone>();
    }

    [Fact]
    public void WindFromAPressPushesBodiesAndSpinsEggsUntilItsTimeRunsOut()
    {
        GameObject gust = Host.Prefab(null, new GameObject("gust"));
        gust.AddComponent<SpriteRenderer>();
        gust.AddComponent<ClassVetrinka>();
        ClassWindDisaster icon = null; ClassStone stone = null; Egg egg = null;
        Level.Open(4, () =>
        {
            icon = TimedIcon<ClassWindDisaster>();
            icon.strelkaWind = Host.Prefab(null, new GameObject("arrow"));
            icon.objVetrinka = gust;
            stone = Stone(-2, -2);
            egg = Level.Egg(2, -2);
        });
        Host.Frames(25);
        Level.Tap(icon.transform.position.x, icon.transform.position.y);
        Assert.NotNull(GameObject.Find("arrow(Clone)"));
        // Ten frames after the tap at (3, 0), the stone at x -2 moves right with no vertical
        // speed. The egg spins clockwise at more than 100 degrees per second.
        Level.Tap(3, 0);
        Host.Frames(10);
        Assert.True(stone.body.velocity.x > 0);
        Assert.Equal(0, stone.body.velocity.y, 3);
        Assert.True(egg.body.angularVelocity < -100);
        Assert.NotEmpty(Object.FindObjectsOfType(typeof(ClassVetrinka)));
        Assert.Equal(1, PlayerPrefs.GetInt(ClassAchievements.USE_WIND));

        // After 6 seconds the wind is over, and the stone's speed no longer changes from frame to
        // frame.
        Host.Seconds(6);
        Assert.False(icon.isStarted);
        float stopped = stone.body.velocity.x;
        Host.Frames(10);
        Assert.Equal(stopped, stone.body.velocity.x);
        NoErrors();
    }

    [Fact]
    public void EarthquakeShakesTheTappedGroundWithGrowingThenShrinkingSwingsAndPutsItBack()
    {
        ClassSeismaDisaster icon = null; ClassGround ground = null;
        Level.Open(4, () =>
        {
            icon = Level.Icon<ClassSeismaDisaster>(-6);
            ground = Level.Ground(new GameObject("ground"), 0, -3);
            Level.Egg(0, -1);
        });
        int over = 0;
        NotificationCenter.getI.addCallback(ClassGroundSeisma.SEISMA_OVER, sender => over++);
        Host.Frames(25);
        Level.Tap(icon.transform.position.x, icon.transform.position.y);
        // The tap on the ground arrives as OnMouseDown sent by hand.
        ground.gameObject.SendMessage("OnMouseDown");
        Assert.True(icon.isStarted);

        var swings = new List<float>();
        // Records the ground's offset from its rest height -3 each frame until SEISMA_OVER, for at
        // most 400 frames.
        for (int step = 0; step < 400 && over == 0; step++)
        {
            Host.Frame();
            swings.Add(ground.transform.position.y + 3);
        }
        Assert.NotEqual(0, over);
        // The largest swing over the 8 frames around the middle must exceed twice the swing at the
        // third frame, and the third-to-last swing must be smaller than it.
        float early = Mathf.Abs(swings[2]), middle = 0;
        for (int i = swings.Count / 2 - 4; i < swings.Count / 2 + 4; i++) middle = System.Math.Max(middle, Mathf.Abs(swings[i]));
        Assert.True(middle > 2 * early);
        Assert.True(Mathf.Abs(swings[swings.Count - 3]) < middle);
        Assert.Equal(-3, ground.transform.position.y, 4);
        Host.Frames(2);
        Assert.False(icon.isStarted);
        NoErrors();
    }

    [Fact]
    public void TheBladeFollowsThePointerAndAReleaseSplitsTheGroundWithAGap()
    {
        GameObject blade = Host.Prefab(null, new GameObject("nozh"));
        blade.AddComponent<SpriteRenderer>();
        blade.AddComponent<ClassNozhRazlom>();
        GameObject piece = Host.Prefab(null, new GameObject("groundPiece"));
        Level.Ground(piece, 0, 0);
        ClassLandDisaster icon = null; ClassGround ground = null;
        Level.Open(4, () =>
        {
            icon = Level.Icon<ClassLandDisaster>(-6);
            icon.nozh = blade;
            ground = Level.Ground(new GameObject("ground"), 0, -3);
            ground.ground = piece;
        });
        int cuts = 0;
        NotificationCenter.getI.addCallback(ClassGroundRazlom.CREATE_RAZLOM, sender => cuts++);
        Host.Frames(25);
        Level.Tap(icon.transform.position.x, icon.transform.position.y);
        // Pointer events on the ground are sent by hand: enter, then over with the mouse at world
        // (1, -3), then up.
        ground.gameObject.SendMessage("OnMouseEnter");
        Input.mousePosition = Level.ScreenPoint(1, -3);
        ground.gameObject.SendMessage("OnMouseOver");
        // While the pointer is over the ground the blade follows it to x 1.
        Assert.Equal(1, ClassLandDisaster.cloneNozh.transform.position.x, 3);
        ground.gameObject.SendMessage("OnMouseUp");
        Assert.Equal(1, PlayerPrefs.GetInt(ClassAchievements.USE_LANDSLIDE));
        Host.Frames(8);

        Assert.Equal(1, cuts);
        Assert.True(ground == null);
        Object[] pieces = Object.FindObjectsOfType(typeof(ClassGround));
        Assert.Equal(2, pieces.Length);
        // The two pieces are put in left-right order by centre x before their edges are checked.
        Bounds left = ((ClassGround)pieces[0]).spriteRender.bounds, right = ((ClassGround)pieces[1]).spriteRender.bounds;
        if (left.center.x > right.center.x) { Bounds b = left; left = right; right = b; }
        // The left piece spans -5 to 0.5 and the right 1.5 to 5, so the cut at x 1 leaves a
        // one-unit gap, half on each side.
        Assert.Equal(-5, left.center.x - left.extents.x, 3);
        Assert.Equal(0.5f, left.center.x + left.extents.x, 3);
        Assert.Equal(1.5f, right.center.x - right.extents.x, 3);
        Assert.Equal(5, right.center.x + right.extents.x, 3);
        Assert.False(icon.isStarted);
        NoErrors();
    }

    [Fact]
    public void ATappedEggShowsItsAreasBreaksAndInfectsAnEggHeldInItsArea()
    {
        GameObject area = Host.Prefab(null, new GameObject("areaEpidem"));
        area.AddComponent<SpriteRenderer>();
        area.AddComponent<CircleCollider2D>().isTrigger = true;
        area.AddComponent<ClassEpidemArea>();
        GameObject distance = Host.Prefab(null, new GameObject("distanceEpidem"));
        distance.AddComponent<SpriteRenderer>();
        ClassIconEpidemDisaster icon = null; Egg sick = null, near = null;
        Level.Open(4, () =>
        {
            icon = Level.Icon<ClassIconEpidemDisaster>(-6);
            sick = Level.Egg(0, -2);
            near = Level.Egg(1.5f, -2);
            foreach (Egg egg in new[] { sick, near }) { egg.areaEpidem = area; egg.distanceEpidem = distance; }
        });
        int selected = 0;
        NotificationCenter.getI.addCallback(EggEpidem.EGG_EPIDEM_SELECTED, sender => selected++);
        Host.Frames(25);
        Level.Tap(icon.transform.position.x, icon.transform.position.y);
        // Pressing the sick egg shows its distance marker; releasing selects it, sending one
        // EGG_EPIDEM_SELECTED and leaving one infection area.
        Level.Press(0, -2);
        Assert.NotNull(GameObject.Find("distanceEpidem(Clone)"));
        Level.Press(0, -2, false);
        Assert.Equal(1, selected);
        ClassEpidemArea infection = (ClassEpidemArea)Assert.Single(Object.FindObjectsOfType(typeof(ClassEpidemArea)));
        Assert.Equal(1, PlayerPrefs.GetInt(ClassAchievements.USE_EPIDEMIC));

        // The engine reports the near egg inside the infection area while it stays there.
        for (int step = 0; step < 130; step++)
        {
            // 130 frames of stay reports infect the near egg 1.5 units away.
            Level.Trigger(infection, near, "OnTriggerStay2D");
            Host.Frame();
        }
        Assert.True(near.isEpidemAction);
        // The sick egg breaks within 4 seconds; the infected one breaks only within 3 seconds
        // more.
        Host.Seconds(4);
        Assert.True(sick.isDied);
        Assert.False(near.isDied);
        Host.Seconds(3);
        Assert.True(near.isDied);
        Assert.Equal(2, Egg.GetCountBroken());
        NoErrors();
    }
}
