/*
 * Plays two disasters on level 4 through to the win, which shows as PlayerPrefs PassedLevel + 4
 * set to 1. The flood starts below y -8, puts out burning wood it touches and drowns the egg, then
 * peaks with one WATER_MAX and falls back below y -3 with one WATER_OVER. For the bees, a tap on
 * an egg sends all three at it and 41 hits break it. The bees then turn to the next egg and fly
 * home once no egg is left.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J08: the flood; J09: the bee swarm.</summary>
public class FloodAndBeeTests : GameTest
{
    [Fact]
    public void WaterRisesDrownsTheEggPutsOutFireFallsAndTheLevelIsWon()
    {
        GameObject water = Host.Prefab(null, new GameObject("water") { tag = "water" });
        water.AddComponent<SpriteRenderer>();
        water.AddComponent<BoxCollider2D>().size = new Vector2(20, 6);
        water.AddComponent<ClassWaterDisaster>();
        GameObject line = Host.Prefab(null, new GameObject("waterLine"));

        ClassIconWaterDisaster icon = null; Egg egg = null; ClassWoodFire wood = null;
        Level.Open(4, () =>
        {
            icon = Level.Icon<ClassIconWaterDisaster>(-6);
            icon.water = water;
            icon.waterLine = line;
            egg = Level.Egg(0, -2);
            wood = Level.Wood(3, -2);
        });
        int max = 0, over = 0;
        NotificationCenter.getI.addCallback(ClassWaterDisaster.WATER_MAX, sender => max++);
        NotificationCenter.getI.addCallback(ClassWaterDisaster.WATER_OVER, sender => over++);
        Host.Frames(25);
        // The wood is set burning first so the water can be seen to put it out.
        wood.startDestroyFromFire();
        Level.Tap(icon.transform.position.x, icon.transform.position.y);
        // The first tap only shows the placement line; the tap at (0, 0) starts the flood.
        Assert.NotNull(GameObject.Find("waterLine(Clone)"));
        Level.Tap(0, 0);
        Host.Frames(2);
        ClassWaterDisaster flood = ClassWaterDisaster.WaterDisaster;
        Assert.True(flood.transform.position.y < -8);
        Assert.Equal(1, PlayerPrefs.GetInt(ClassAchievements.USE_FLOOD));

        // The engine reports the block entering the water, and later leaving it.
        Level.Trigger(flood, wood);
        // Entering the water puts the fire out at once.
        Assert.False(wood.isFireing);
        Host.Seconds(5);
        Assert.True(flood.curUpYWater > -0.5f);
        Assert.Equal(0, max);
        Host.Seconds(5);
        Assert.True(egg.isDied);
        // Frames run until the peak notice, capped at 3000; WATER_OVER has not come by then.
        for (int i = 0; i < 3000 && max == 0; i++) Host.Frame();
        Assert.Equal(0, over);
        // The block leaves the water before the fall is waited for.
        Level.Trigger(flood, wood, "OnTriggerExit2D");
        Assert.False(wood.isInWaterNow);
        for (int i = 0; i < 3000 && over == 0; i++) Host.Frame();
        Assert.Equal(1, max);
        Assert.Equal(1, over);
        Assert.True(flood.curUpYWater < -3);

        Host.Seconds(1);
        Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 4));
        NoErrors();
    }

    [Fact]
    public void BeesFlyAtTheTappedEggBreakItTurnToTheNextThenGoHomeAndTheLevelIsWon()
    {
        GameObject uley = Host.Prefab(null, new GameObject("uley"));
        uley.AddComponent<ClassUley>();
        for (int i = 0; i < 3; i++)
        {
            GameObject bee = Child(uley, "bee");
            bee.tag = "bee";
            bee.AddComponent<SpriteRenderer>();
            bee.AddComponent<Rigidbody2D>();
            bee.AddComponent<CircleCollider2D>();
            bee.AddComponent<ClassBee>();
        }
        ClassIconBeeDisaster icon = null; Egg egg1 = null, egg2 = null;
        Level.Open(4, () =>
        {
            icon = Level.Icon<ClassIconBeeDisaster>(-6);
            icon.uley = uley;
            icon.textTimerW = Child(icon.gameObject, "timerW").AddComponent<Text>();
            icon.textTimerB = Child(icon.gameObject, "timerB").AddComponent<Text>();
            egg1 = Level.Egg(-2, -2);
            egg2 = Level.Egg(3, -2);
        });
        Host.Frames(25);
        Level.Tap(icon.transform.position.x, icon.transform.position.y);
        Host.Seconds(1);
        ClassUley hive = (ClassUley)Assert.Single(Object.FindObjectsOfType(typeof(ClassUley)));
        // One hive exists a second after the icon tap, below y 3.5.
        Assert.True(hive.transform.position.y < 3.5f);

        Level.Tap(egg1.transform.position.x, egg1.transform.position.y);
        Host.Frames(2);
        Assert.True(icon.isStarted);
        Assert.Equal(1, PlayerPrefs.GetInt(ClassAchievements.USE_SWARM));
        ClassBee[] bees = System.Array.ConvertAll(Object.FindObjectsOfType(typeof(ClassBee)), o => (ClassBee)o);
        Assert.All(bees, bee => Assert.Same(egg1.gameObject, bee.curAim));
        // Egg1 sits at (-2, -2), and every bee's velocity points left and down.
        Assert.All(bees, bee => Assert.True(bee.body.velocity.x < 0 && bee.body.velocity.y < 0));

        foreach (Egg egg in new[] { egg1, egg2 })
        {
            // Each egg takes 41 bee collisions two frames apart. By the 20th its eggTresch sprite
            // is showing, and two frames after the 41st the egg is dead.
            for (int hit = 1; hit <= 41; hit++)
            {
                egg.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = bees[0].gameObject }, SendMessageOptions.DontRequireReceiver);
                Host.Frames(2);
                if (hit == 20) Assert.True(egg.eggTresch.GetComponent<SpriteRenderer>().enabled);
            }
            Host.Frames(2);
            Assert.True(egg.isDied);
            // Once egg1 breaks every bee aims at egg2; once both are broken none has an aim.
            if (egg == egg1) Assert.All(bees, bee => Assert.Same(egg2.gameObject, bee.curAim));
        }
        Assert.All(bees, bee => Assert.Null(bee.curAim));

        // The engine's physics carries the bees home, above the screen.
        foreach (ClassBee bee in bees) bee.transform.position = new Vector3(0, 10, 0);
        // Bees placed above the screen count as home: within three frames the hive is destroyed
        // and the icon freed.
        Host.Frames(3);
        Assert.True(hive == null);
        Assert.False(icon.isStarted);
        Host.Seconds(1);
        Assert.Equal(1, PlayerPrefs.GetInt(ClassIconLevel.PassedLevel + 4));
        Assert.Equal(2, Egg.GetCountBroken());
        NoErrors();
    }
}
