/*
 * A hit from a collider tagged Player plays the death animation and pauses spline movement; the
 * first such hit also starts a coroutine that, two seconds later, shows the fail message and calls
 * GameFail.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Civililan : MonoBehaviour
{
	public gamePlay gameplayScript;
	public string DeathAninmation;
	bool dead;
	void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.gameObject.tag.Equals("Player"))
		{
			gameObject.GetComponent<Animation>().CrossFade(DeathAninmation);
			gameObject.GetComponent<SWS.splineMove>().Pause(0f);
			// Later hits replay the animation but start no further coroutine.
			if (!dead)
			{
				dead = true;
				StartCoroutine(death());
			}
		}

	}
	IEnumerator death()
	{
		yield return new WaitForSeconds(2);
		gameplayScript.LevelFailText.text = "You killed the innocent, try not to killed civilians";
		gameplayScript.GameFail();
	}

}
