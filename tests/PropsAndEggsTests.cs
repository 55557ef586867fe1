/*
 * Exercises level props and eggs by building each one from code in level 4, next to an egg and a
 * fire disaster icon, and then feeding it messages by hand. Hit sends a fake OnCollisionEnter2D
 * with a tag and a speed, Level.Trigger sends trigger callbacks, and Host advances frames or
 * seconds. Glass, barrels and dynamite get prefabs made here for shards, fire and blasts, so their
 * break-up can be counted with FindObjectsOfType. Each test then asserts what was welded,
 * parented, cracked, burnt, destroyed or counted.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J14: props react; J15: eggs.</summary>
public class PropsAndEggsTests : GameTest
{
    /// <summary>
    /// Places a prop at (x, -2) with a box collider so it can take hits and triggers.
    /// </summary>
    static GameObject Body(string name, string tag, float x)
    {
        GameObject prop = Level.Body(name, tag, x, -2);
        prop.AddComponent<BoxCollider2D>();
        return prop;
    }

    /// <summary>
    /// Builds a shards prefab: a ClassOskolkiMasloAll root with two ClassOskolok children. The
    /// glass test counts exactly these two after a break.
    /// </summary>
    static GameObject Shards()
    {
        GameObject shards = Host.Prefab(null, new GameObject("shards"));
        shards.AddComponent<ClassOskolkiMasloAll>();
        for (int i = 0; i < 2; i++) Body("shard", "Untagged", 0).transform.parent = shards.transform;
        foreach (Transform shard in shards.transform) shard.gameObject.AddComponent<ClassOskolok>();
        return shards;
    }

    /// <summary>
    /// A glass pane with its shards prefab, picCrak sprite, arrTresk with three empty slots and
    /// arrBreak with five.
    /// </summary>
    static ClassGlass Glass(float x)
    {
        ClassGlass glass = Body("glass", "glass", x).AddComponent<ClassGlass>();
        glass.oskolki = Shards();
        glass.picCrak = Sprite.Create(new Texture2D(10, 10), new Rect(0, 0, 10, 10), new Vector2(0.5f, 0.5f));
        glass.arrTresk = new AudioClip[3];
        glass.arrBreak = new AudioClip[5];
        return glass;
    }

    /// <summary>
    /// DontRequireReceiver keeps the send quiet when the target has no collision handler.
    /// relativeVelocity carries the speed along x only.
    /// </summary>
    static void Hit(Component target, string tag, float speed)
    {
        target.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = new GameObject("hit") { tag = tag }, relativeVelocity = new Vector2(speed, 0) }, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// A trigger circle with ClassBlow, used as the blast prefab by both the barrel and the
    /// dynamite.
    /// </summary>
    static GameObject BlowPrefab()
    {
        GameObject blow = Host.Prefab(null, new GameObject("blow"));
        blow.AddComponent<CircleCollider2D>().isTrigger = true;
        blow.AddComponent<ClassBlow>();
        return blow;
    }

    /// <summary>A clamp at x on the props' line: a sprite and a trigger box.</summary>
    static T Clamp<T>(float x) where T : ClassBaseGameObject
    {
        GameObject homut = new GameObject("homut");
        homut.transform.position = new Vector3(x, -2, 0);
        homut.AddComponent<SpriteRenderer>();
        homut.AddComponent<BoxCollider2D>().isTrigger = true;
        return homut.AddComponent<T>();
    }

    [Fact]
    public void GlassShattersIntoFadingShardsStoneHoldsAClampBindsAndTheBarrelLeavesFire()
    {
        GameObject fire = Host.Prefab(null, new GameObject("fire"));
        fire.AddComponent<SpriteRenderer>();
        fire.AddComponent<ClassFire>();
        ClassGlass glass = null; ClassStone stone = null; ClassMaslo barrel = null; ClassHomut clamp = null;
        Level.Open(4, () =>
        {
            Level.Egg(6, -2);
            Level.Icon<ClassFireDisasterIcon>(-6);
            glass = Glass(-3);
            stone = Body("stone", "stone", -1).AddComponent<ClassStone>();
            barrel = Body("barrel", "Untagged", 3).AddComponent<ClassMaslo>();
            barrel.fire = fire;
            barrel.blow = BlowPrefab();
            barrel.oskolki = Shards();
            clamp = Clamp<ClassHomut>(-2);
        });
        Host.Frames(25);
        // The clamp is touched by the glass and then twice by the stone. Afterwards the stone is
        // welded to the glass body and the clamp hangs under the glass.
        foreach (Component touched in new Component[] { glass, stone, stone })
            Level.Trigger(clamp, touched, "OnTriggerStay2D");
        FixedJoint2D joint = stone.GetComponent<FixedJoint2D>();
        Assert.Same(glass.body, joint.connectedBody);
        Assert.Same(glass.transform, clamp.transform.parent);

        // A speed-5 stone hit leaves the stone whole. A speed-2 hit breaks the glass into the two
        // shards, which are gone within 3 s, and the clamp parented to the glass is gone as well.
        Hit(stone, "stone", 5);
        Hit(glass, "stone", 2);
        Host.Frames(10);
        Assert.True(stone != null && !stone.isDestroyStart);
        Assert.True(glass == null);
        Assert.Equal(2, Object.FindObjectsOfType(typeof(ClassOskolok)).Length);
        Host.Seconds(3);
        Assert.Empty(Object.FindObjectsOfType(typeof(ClassOskolok)));
        Assert.True(clamp == null);

        // The barrel blast makes one ClassBlow. Its middle shakes the camera and leaves one fire
        // at (3, -1.5), 0.5 above the barrel at (3, -2). Its end removes both the blast and the
        // barrel.
        barrel.onBlow(new Vector3(4, -2, 0));
        ClassBlow blast = (ClassBlow)Assert.Single(Object.FindObjectsOfType(typeof(ClassBlow)));
        blast.onMiddle();
        Assert.True(DOTween.IsTweening(Camera.main.transform));
        Assert.Equal(new Vector3(3, -1.5f, 0), ((ClassFire)Assert.Single(Object.FindObjectsOfType(typeof(ClassFire)))).transform.position);
        blast.onEnd();
        Host.Frames(2);
        Assert.Empty(Object.FindObjectsOfType(typeof(ClassBlow)));
        Assert.True(barrel == null);
        NoErrors();
    }

    [Fact]
    public void AnEggClampLetsTheEggGoWithItsWeldAndWeldsTwoPropsWithoutAnEggToo()
    {
        Egg egg = null; ClassStone stone = null, far = null; GameObject plank = null; ClassHomutEgg clamp = null, propsClamp = null;
        Level.Open(4, () =>
        {
            Level.Icon<ClassFireDisasterIcon>(-6);
            egg = Level.Egg(0, -2);
            stone = Body("stone", "stone", 1).AddComponent<ClassStone>();
            clamp = Clamp<ClassHomutEgg>(0.5f);
            far = Body("stone", "stone", 4).AddComponent<ClassStone>();
            plank = Body("plank", "Untagged", 5);
            propsClamp = Clamp<ClassHomutEgg>(4.5f);
        });
        Host.Frames(25);
        // Same order as the glass clamp, egg first and then the stone twice, which welds the egg
        // to the stone.
        foreach (Component touched in new Component[] { egg, stone, stone }) Level.Trigger(clamp, touched, "OnTriggerStay2D");
        Assert.Same(stone.body, egg.GetComponent<FixedJoint2D>().connectedBody);
        // With no egg involved, the second clamp welds the plank to the far stone.
        foreach (Component touched in new Component[] { far, plank.transform, plank.transform }) Level.Trigger(propsClamp, touched, "OnTriggerStay2D");
        Assert.Same(far.body, plank.GetComponent<FixedJoint2D>().connectedBody);

        // Destroying the stone must, within 3 s, remove both the egg's clamp and the egg's weld.
        Object.Destroy(stone.gameObject);
        Host.Seconds(3);
        Assert.True(clamp == null);
        Assert.Null(egg.GetComponent<FixedJoint2D>());
        NoErrors();
    }

    [Fact]
    public void AHitCracksOverItsThresholdAndBreaksOverTheHalvedOneAfterAPause()
    {
        ClassGlass glass = null;
        Level.Open(4, () => { Level.Egg(6, -2); Level.Icon<ClassFireDisasterIcon>(-6); glass = Glass(-3); glass.ownFriction = 0.2f; });
        Host.Frames(25);
        // ownFriction set before the level starts is applied to the collider's shared material.
        Assert.Equal(0.2f, glass.GetComponent<BoxCollider2D>().sharedMaterial.friction);
        // Speed 0.9 stays under the crack threshold and 1.1 passes it. Cracking swaps in picCrak
        // and sets impactToDestroy to 7.5.
        Hit(glass, "egg", 0.9f);
        Assert.False(glass.isCrakStart);

        Hit(glass, "egg", 1.1f);
        Assert.True(glass.isCrakStart);
        Assert.Same(glass.picCrak, ((SpriteRenderer)glass.render).sprite);
        Assert.Equal(7.5f, glass.impactToDestroy);
        // A second hit within the next 0.5 s does not break the glass. After a further 0.6 s, the
        // same hit breaks it within 0.3 s.
        Hit(glass, "egg", 1.1f);
        Host.Seconds(0.5f);
        Assert.False(glass.isDestroyStart);

        Host.Seconds(0.6f);
        Hit(glass, "egg", 1.1f);
        Host.Seconds(0.3f);
        Assert.True(glass == null);
    }

    [Fact]
    public void DynamiteCountsDownThenBlastsDetachingAndPushingWhatItTouches()
    {
        ClassDymanit dynamite = null; ClassStone stone = null;
        Level.Open(4, () =>
        {
            Level.Egg(6, -2);
            Level.Icon<ClassFireDisasterIcon>(-6);
            dynamite = Body("dynamite", "Untagged", 0).AddComponent<ClassDymanit>();
            dynamite.textTimer = Child(dynamite.gameObject, "timer").AddComponent<Text>();
            dynamite.blow = BlowPrefab();
            stone = Body("stone", "stone", 1).AddComponent<ClassStone>();
            stone.gameObject.AddComponent<FixedJoint2D>();
        });
        Host.Frames(25);
        // Any hit, even at 0.1, starts the countdown at 3. It drops by one every 20 frames down to
        // 0, and the blast appears 20 frames after that.
        Hit(dynamite, "wood", 0.1f);
        Assert.Equal("3", dynamite.textTimer.text);
        foreach (string shown in new[] { "2", "1", "0" })
        {
            Host.Frames(20);
            Assert.Equal(shown, dynamite.textTimer.text);
        }
        Assert.Empty(Object.FindObjectsOfType(typeof(ClassBlow)));
        Host.Frames(20);
        ClassBlow blast = (ClassBlow)Assert.Single(Object.FindObjectsOfType(typeof(ClassBlow)));

        // The stone stays in the blast for 12 frames. At step 7 it has not moved yet, and by the
        // end its joint is gone and it moves in +x.
        for (int step = 1; step <= 12; step++)
        {
            Host.Frame();
            Level.Trigger(blast, stone, "OnTriggerStay2D");
            if (step == 7) Assert.Equal(0, stone.body.velocity.x);
        }
        Assert.Null(stone.GetComponent<FixedJoint2D>());
        Assert.True(stone.body.velocity.x > 0);
        NoErrors();
    }

    [Fact]
    public void FireSetsWoodBurningWhichSpreadsToTouchingWoodAndWaterPutsItOut()
    {
        ClassFire fire = null; ClassWoodFire first = null, second = null; ClassWaterDisaster water = null;
        Level.Open(4, () =>
        {
            Level.Egg(6, -2);
            Level.Icon<ClassFireDisasterIcon>(-6);
            GameObject flame = new GameObject("fire");
            flame.AddComponent<SpriteRenderer>();
            fire = flame.AddComponent<ClassFire>();
            first = Level.Wood(0, -2);
            second = Level.Wood(1, -2);
            GameObject flood = new GameObject("water");
            flood.AddComponent<SpriteRenderer>();
            flood.AddComponent<BoxCollider2D>();
            water = flood.AddComponent<ClassWaterDisaster>();
        });
        Host.Frames(25);
        // 100 trigger stays light the first wood, while the second, which the fire never touches,
        // stays unlit.
        for (int step = 0; step < 100; step++) Level.Trigger(fire, first, "OnTriggerStay2D");
        Assert.True(first.isFireing);
        Assert.False(second.isFireing);

        // 92 frames of contact spread the fire to the second wood.
        for (int step = 0; step < 92; step++)
        {
            Level.Trigger(first, second, "OnTriggerStay2D");
            Host.Frame();
        }
        Assert.True(second.isFireing);

        // Water puts out the burning wood. A collider named triggerWater entering the fire removes
        // the fire within 2 s.
        Level.Trigger(water, second);
        Assert.False(second.isFireing);
        fire.gameObject.SendMessage("OnTriggerEnter2D", new GameObject("triggerWater").AddComponent<BoxCollider2D>(), SendMessageOptions.DontRequireReceiver);
        Host.Seconds(2);
        Assert.True(fire == null);
        NoErrors();
    }

    [Fact]
    public void AnEggCracksBreaksAndIsCountedAnimatesAndWearsItsCostume()
    {
        // Storing the KING costume starts the egg's hat animator. After 25 frames it plays
        // "shapka" at 5/40 of its 40/60 s clip.
        PlayerPrefs.SetString(ClassIconSliderWardrobe.NAME_WARDROBE, ClassIconSliderWardrobe.KING);
        Egg egg = null; Animator hat = null;
        Level.Open(4, () =>
        {
            egg = Level.Egg(0, -2);
            Level.Icon<ClassFireDisasterIcon>(-6);
            GameObject shapka = Child(egg.gameObject, "shapka");
            hat = shapka.AddComponent<Animator>();
            hat.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { new AnimationClip { name = "shapka", length = 40f / 60 } } };
            shapka.AddComponent<ClassEggShapka>();
        });
        int died = 0;
        // Counts EGG_DIE notifications so the test can tell a crack from a break.
        NotificationCenter.getI.addCallback(Egg.EGG_DIE, sender => died++);
        Host.Frames(25);
        Assert.Equal("shapka", hat.PlayedState);
        Assert.Equal(5f / 40, hat.PlayedTime, 4);

        // After 7 s the egg plays some animation, and 101 frames after DISASTER_START it plays
        // EggAnimStrah.
        Host.Seconds(7);
        Assert.NotNull(egg.anim.PlayedState);
        NotificationCenter.getI.postNotification(ClassBaseIconDisaster.DISASTER_START, egg.gameObject);
        Host.Frames(101);
        Assert.Equal(ClassEggAnimation.EggAnimStrah, egg.anim.PlayedState);

        // A 0.85 wood hit only cracks the egg: the crack sprite shows and impactToDestroy becomes
        // 5. A following 0.8 hit breaks it within 0.5 s, sending one EGG_DIE and raising the
        // broken count to 1.
        Hit(egg, "wood", 0.85f);
        Assert.True(egg.eggTresch.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(5, egg.impactToDestroy);
        Assert.Equal(0, died);
        Hit(egg, "wood", 0.8f);
        Host.Seconds(0.5f);
        Assert.Equal(1, died);
        Assert.Equal(1, Egg.GetCountBroken());
        NoErrors();
    }
}
