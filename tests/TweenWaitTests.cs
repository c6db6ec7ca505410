/*
 * Checks the DOTween yield instructions: a Waiter starts a 0.5 s move of a target's local x to 10
 * and six coroutines, each of which resumes after one DOTweenCYInstruction and records the x at
 * that moment. The assembly attribute turns off xUnit's parallel runs, since these tests and the
 * others share the static Host, GameManager and PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TweenWaitTests
{
	/// <summary>Waits on a tween with each of the yield instructions and notes where the moved
	/// transform was when each resumed.</summary>
	class Waiter : MonoBehaviour
	{
		public Transform moved;
		public Tween tween;
		public readonly Dictionary<string, float> resumedAt = new Dictionary<string, float>();

		void Start()
		{
			// Created in Start, so all six waits watch the same tween.
			tween = moved.DOLocalMoveX(10f, 0.5f);
			StartCoroutine(Wait("start", new DOTweenCYInstruction.WaitForStart(tween)));
			StartCoroutine(Wait("position", new DOTweenCYInstruction.WaitForPosition(tween, 0.25f)));
			StartCoroutine(Wait("loops", new DOTweenCYInstruction.WaitForElapsedLoops(tween, 1)));
			StartCoroutine(Wait("completion", new DOTweenCYInstruction.WaitForCompletion(tween)));
			StartCoroutine(Wait("kill", new DOTweenCYInstruction.WaitForKill(tween)));
			StartCoroutine(Wait("rewind", new DOTweenCYInstruction.WaitForRewind(tween)));
		}

		IEnumerator Wait(string name, CustomYieldInstruction instruction)
		{
			yield return instruction;
			resumedAt[name] = moved.localPosition.x;
		}
	}

	/// <summary>
	/// Resets the host, registers a scene 0 whose builder makes the target and the waiter, starts
	/// that scene and returns the waiter.
	/// </summary>
	static Waiter Load()
	{
		Host.Reset();
		Host.AddScene(0, "tweens", () =>
		{
			var target = new GameObject("target");
			new GameObject("waiter").AddComponent<Waiter>().moved = target.transform;
		});
		Host.Start("0");
		return GameObject.Find("waiter").GetComponent<Waiter>();
	}

	[Fact]
	public void EachWaitResumesInTheFrameLoopWhenTheTweenReachesItsPoint()
	{
		Waiter waiter = Load();
		Host.Run(0.2f);
		// After 0.2 s only "start" has resumed, at an x of 0.3 to 0.4; by 0.3 s the wait for 0.25
		// s into the tween has resumed with x between 5 and 5.4.
		Assert.InRange(waiter.resumedAt["start"], 0.3f, 0.4f);
		Assert.Equal(new[] { "start" }, waiter.resumedAt.Keys);

		Host.Run(0.1f);
		Assert.InRange(waiter.resumedAt["position"], 5f, 5.4f);
		Assert.False(waiter.resumedAt.ContainsKey("completion"));

		// By 0.6 s the tween is complete, and loops, completion, kill and rewind have all resumed
		// at x 10.
		Host.Run(0.3f);
		Assert.True(waiter.tween.IsComplete());
		foreach (string name in new[] { "loops", "completion", "kill", "rewind" })
			Assert.Equal(10f, waiter.resumedAt[name]);
	}

	[Fact]
	public void ATweenWhoseTransformIsDestroyedHalfWayReleasesItsWaits()
	{
		Waiter waiter = Load();
		Host.Run(0.1f);
		// Destroying the target 0.1 s in must, within 0.05 s, leave the tween inactive and
		// incomplete and release the position, loops, completion, kill and rewind waits.
		Object.Destroy(waiter.moved.gameObject);
		Host.Run(0.05f);

		Assert.False(waiter.tween.active);
		Assert.False(waiter.tween.IsComplete());
		foreach (string name in new[] { "position", "loops", "completion", "kill", "rewind" })
			Assert.True(waiter.resumedAt.ContainsKey(name), name);
	}
}
