/*
 * Builds fireball, trace and explosion prefabs and opens level 5 with a ball icon, an egg and a
 * stone. A tap on the icon spawns one ball with a trace, and a held press steers it. A hit on the
 * stone then gives one BALL_DESTROYED notice, pushes the stone and starts a camera tween.
 */
using DG.Tweening;
using UnityEngine;
using Xunit;

/// <summary>J07: the fireball.</summary>
public class FireBallTests : GameTest
{
    [Fact]
    public void BallFollowsTheHeldPointerLeavingATraceThenExplodesOnAHitAndPushes()
    {
        GameObject boom = Host.Prefab(null, new GameObject("boom"));
        boom.AddComponent<ParticleSystem>();
        boom.AddComponent<ClassBoom>();
        GameObject trace = Host.Prefab(null, new GameObject("trace"));
        trace.AddComponent<ClassTraceFireBall>();
        GameObject ballPrefab = Host.Prefab(null, new GameObject("fireball"));
        ballPrefab.AddComponent<SpriteRenderer>();
        ballPrefab.AddComponent<Rigidbody2D>();
        ballPrefab.AddComponent<CircleCollider2D>();
        ClassFireBall ballClass = ballPrefab.AddComponent<ClassFireBall>();
        ballClass.blow = boom;
        ballClass.prefabTrass = trace;

        ClassIconBallDisaster icon = null; ClassStone stone = null;
        Level.Open(5, () =>
        {
            icon = Level.Icon<ClassIconBallDisaster>(-6);
            icon.fireball = ballPrefab;
            Level.Egg(-3, -2);
            GameObject rock = Level.Body("stone", "stone", 3, -1);
            rock.AddComponent<BoxCollider2D>();
            stone = rock.AddComponent<ClassStone>();
        });
        int ballsDestroyed = 0;
        NotificationCenter.getI.addCallback(ClassFireBall.BALL_DESTROYED, sender => ballsDestroyed++);
        Host.Frames(10);
        Level.Tap(icon.transform.position.x, icon.transform.position.y);
        Host.Seconds(1.5f);
        ClassFireBall ball = (ClassFireBall)Assert.Single(Object.FindObjectsOfType(typeof(ClassFireBall)));
        Assert.NotEmpty(Object.FindObjectsOfType(typeof(ClassTraceFireBall)));

        // The ball heads for the held point (3, -1), so its velocity points right and down.
        Level.Press(3, -1);
        Host.Frames(6);
        Assert.True(ball.body.velocity.x > 0 && ball.body.velocity.y < 0);
        Assert.True(icon.isStarted);

        // The engine's physics carries the ball into the stone.
        ball.transform.position = new Vector3(2.5f, -1, 0);
        // Sent by hand as the engine would report it; the destroy notice, the stone's push and the
        // camera tween all follow within this one call.
        ball.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = stone.gameObject }, SendMessageOptions.DontRequireReceiver);
        Assert.Equal(1, ballsDestroyed);
        Assert.True(stone.body.velocity.x > 0);
        Assert.True(DOTween.IsTweening(Camera.main.transform));
        // Three frames later the ball is gone and the icon is free again.
        Host.Frames(3);
        Assert.Empty(Object.FindObjectsOfType(typeof(ClassFireBall)));
        Assert.False(icon.isStarted);
        NoErrors();
    }
}
