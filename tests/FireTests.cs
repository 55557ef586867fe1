/*
 * Builds the meteor and blast prefabs and opens level 5 with a fire icon, an egg at x 2 and a
 * wooden block at x 3. A press spawns one meteor above y 5 at the pressed x, and its trigger
 * contact leaves a blast where it stands. The blast then sets the wood burning and breaks the egg.
 */
using UnityEngine;
using Xunit;

/// <summary>J06: fire from the sky.</summary>
public class FireTests : GameTest
{
    [Fact]
    public void MeteorFallsAtThePressedXAndItsBlastBurnsWoodAndKillsAnEgg()
    {
        GameObject blastPrefab = Host.Prefab(null, new GameObject("fireBlow"));
        blastPrefab.AddComponent<CircleCollider2D>().isTrigger = true;
        blastPrefab.AddComponent<ClassBlowFire>();
        GameObject meteorPrefab = Host.Prefab(null, new GameObject("flyingFire"));
        meteorPrefab.AddComponent<Rigidbody2D>();
        meteorPrefab.AddComponent<CircleCollider2D>();
        ClassFlyingFire meteorClass = meteorPrefab.AddComponent<ClassFlyingFire>();
        meteorClass.sr = meteorPrefab.AddComponent<SpriteRenderer>();
        meteorClass.fireBlow = blastPrefab;
        // The meteor's two particle systems sit on named children of the prefab.
        meteorClass.particleYelow = Child(meteorPrefab, "yellow").AddComponent<ParticleSystem>();
        meteorClass.particleBlack = Child(meteorPrefab, "black").AddComponent<ParticleSystem>();

        ClassFireDisasterIcon icon = null; Egg egg = null; ClassWoodFire wood = null;
        Level.Open(5, () =>
        {
            icon = Level.Icon<ClassFireDisasterIcon>(-6);
            icon.flyingFire = meteorPrefab;
            egg = Level.Egg(2, -2);
            wood = Level.Wood(3, -2);
        });
        Host.Frames(10);
        Level.Tap(icon.transform.position.x, icon.transform.position.y);
        Level.Press(2, 0);
        Host.Frames(2);
        ClassFlyingFire meteor = (ClassFlyingFire)Assert.Single(Object.FindObjectsOfType(typeof(ClassFlyingFire)));
        Assert.Equal(2, meteor.transform.position.x, 3);
        Assert.True(meteor.transform.position.y > 5);

        // The engine's physics brings the meteor down between the egg and the block.
        meteor.transform.position = new Vector3(2.5f, -1.5f, 0);
        // The contact with the wood makes the meteor leave a blast at its own position, (2.5,
        // -1.5).
        Level.Trigger(meteor, wood);
        Host.Frame();
        ClassBlowFire blast = (ClassBlowFire)Assert.Single(Object.FindObjectsOfType(typeof(ClassBlowFire)));
        Assert.Equal(new Vector3(2.5f, -1.5f, 0), blast.transform.position);
        Level.Trigger(blast, wood);
        Level.Trigger(blast, egg);
        // The egg gets both an enter and a stay report, as it would sitting in the blast; 2
        // seconds later the blast has gone.
        Level.Trigger(blast, egg, "OnTriggerStay2D");
        Host.Seconds(2);
        Assert.True(wood.isFireing);
        Assert.True(egg.isDied);
        Assert.Equal(1, Egg.GetCountBroken());
        Assert.Empty(Object.FindObjectsOfType(typeof(ClassBlowFire)));
        NoErrors();
    }
}
