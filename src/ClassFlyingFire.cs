/*
 * A falling fire projectile. It plays its flight sound and flips its sprite horizontally on every
 * physics step. On its first trigger contact, it spawns fireBlow, removes its body and collider
 * and switches to the blow sound. Two coroutines then fade the sprite's alpha and wind down both
 * particle emitters. The particle coroutine clears isLive 39 steps after emission ends.
 */
using System.Collections;
using UnityEngine;

public class ClassFlyingFire : ClassDynamicObjects
{
	public GameObject fireBlow;

	private bool isColliderHappen;

	private int counterFonFlash;

	private bool isStartRedFlash;

	public ParticleSystem particleYelow;

	public ParticleSystem particleBlack;

	private ParticleSystem.EmissionModule emissionModuleYelow;

	private ParticleSystem.EmissionModule emissionModuleBlack;

	private float curRateYelow;

	private float curRateBlack;

	public SpriteRenderer sr;

	private float speed = 0.005f;

	private AudioSource audioSours;

	public AudioClip soundMeteor;

	public AudioClip soundFireBlow;

	private bool isStartBlow;

	/// <summary>
	/// Falls by 0.005 per frame in Update and per unpaused step in startFonRed until the first
	/// collision.
	/// </summary>
	private float gb = 1f;

	public override void Start()
	{
		base.Start();
		audioSours = base.gameObject.AddComponent<AudioSource>();
		Sound.Play(audioSours, soundMeteor, 1f, false, false, true);
		emissionModuleYelow = particleYelow.emission;
		emissionModuleBlack = particleBlack.emission;
		StartCoroutine(startFonRed());
	}

	private IEnumerator startFonRed()
	{
		while (!isColliderHappen)
		{
			if (!ClassLevelController.LevelController.isPause)
			{
				gb -= 0.005f;
			}
			yield return new WaitForFixedUpdate();
		}
		if (!isStartRedFlash)
		{
			isStartRedFlash = true;
		}
	}

	public override void Update()
	{
		base.Update();
		if (!isColliderHappen)
		{
			gb -= 0.005f;
		}
	}

	public override void testOutScreen()
	{
	}

	public override void FixedUpdate()
	{
		base.FixedUpdate();
		if (!isStartBlow)
		{
			// Negating the x scale every step mirrors the sprite back and forth.
			render.transform.localScale = new Vector2(-render.transform.localScale.x, render.transform.localScale.y);
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		// Only the first trigger contact detonates; the collider is destroyed right after.
		if (!isColliderHappen)
		{
			isColliderHappen = true;
			makeBlow();
		}
	}

	private void makeBlow()
	{
		isStartBlow = true;
		Object.Instantiate(fireBlow, base.transform.position, Quaternion.identity);
		Object.Destroy(body);
		Object.Destroy(GetComponent<CircleCollider2D>());
		audioSours.Stop();
		Sound.Play(audioSours, soundFireBlow, 1f, false, false, true);
		StartCoroutine(actionHideParticle());
		StartCoroutine(actionHideRender());
	}

	/// <summary>
	/// Alpha drops by 0.05 per step from 1, taking about 20 steps.
	/// </summary>
	private IEnumerator actionHideRender()
	{
		float i = 1f;
		while (i > 0f)
		{
			Color color = sr.material.color;
			color.a = i;
			sr.material.color = color;
			yield return new WaitForFixedUpdate();
			i -= 0.05f;
		}
	}

	private IEnumerator actionHideParticle()
	{
		curRateYelow = particleYelow.emission.rate.constant;
		curRateBlack = particleBlack.emission.rate.constant;
		// Both rates drop by 2 per step until either reaches zero. Then curRateBlack is reused as
		// a counter that yields 39 more steps.
		while (curRateYelow > 0f && curRateBlack > 0f)
		{
			curRateYelow -= 2f;
			curRateBlack -= 2f;
			emissionModuleYelow.rate = new ParticleSystem.MinMaxCurve(curRateYelow);
			emissionModuleBlack.rate = new ParticleSystem.MinMaxCurve(curRateBlack);
			yield return new WaitForFixedUpdate();
		}
		curRateBlack = 0f;
		while (++curRateBlack < 40f)
		{
			yield return new WaitForFixedUpdate();
		}
		isLive = false;
	}

	public override void destroy()
	{
		base.destroy();
	}
}
