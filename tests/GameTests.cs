using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scene through the engine stand-in's loop and input.
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Host.Reset();
		// The analytics instance and showAd are statics that Host.Reset leaves alone, so they are
		// cleared here.
		GoogleAnalytics.instance = null;
		SceneManager.showAd = 0;
		Console.SetOut(output);
		Program.Scene();
	}

	string Printed => output.ToString();
	static GameObject Find(string name) => Program.Find(name);
	static Vector3 At(string name) => Find(name).transform.position;
	static GameObject[] Clones(string name) => Host.live.Where(g => g.name == name + "(Clone)").ToArray();
	/// <summary>
	/// Sends OnMouseDown to the awake behaviours of on, and also sets the mouse button for that
	/// frame, so scripts that read Input react too. With null, only the mouse button is set.
	/// </summary>
	static void Tap(GameObject on) { Host.Click(new Vector2(0, 0), on); Host.Frame(); }
	static void Clicks(int count) { for (; count > 0; count--) Tap(null); }
	/// <summary>
	/// The z of background1 to background5; the tests read depth 0 as the background brought
	/// forward and 1 as the rest.
	/// </summary>
	static float[] Depths => Enumerable.Range(1, 5).Select(i => At("background" + i).z).ToArray();

	[Fact]
	public void KeyPlaysItsNoteAndPunchesItsScale()
	{
		Host.Frame();
		Tap(Find("key"));
		Assert.Contains("Sound do plays at (0, 0, -10)", Printed);
		Host.Run(0.1f);
		Assert.InRange(Find("key").transform.localScale.x, 1.01f, 1.2f);
		Host.Run(0.5f);
		// More than 0.6 s after the tap the punch has ended, and the scale is set back exactly.
		Assert.Equal(new Vector3(1, 1, 1), Find("key").transform.localScale);
	}

	[Fact]
	public void RocketKeyLogsItsScreenAndSpawnsOnHoverAndTap()
	{
		Host.Frame();
		Assert.Contains("Analytics screen: Funny Animals Xylophone", Printed);
		var key = Find("rocketkey");
		foreach (var tap in new[] { false, true })
		{
			if (tap) Tap(key); else { Host.Hover(key); Host.Frame(); }
			Assert.Equal(new Vector3(1.5f, -3, -5), Clones("rocket").Last().transform.position);
			Assert.Equal(tap ? 2 : 1, Regex.Matches(Printed, "Sound whoosh plays").Count);
			Host.Run(0.1f);
			Assert.NotEqual(1, key.transform.localScale.x);
			// The further 0.5 s lets the hover's punch end; a punch still running would make the
			// tap's PunchScale do nothing.
			Host.Run(0.5f);
		}
		Assert.Equal(2, Clones("rocket").Length);
	}

	[Fact]
	public void RocketClimbsAndBurstsAndTheBurstGoes()
	{
		Host.Frame();
		Host.Hover(Find("rocketkey"));
		Host.Frame();
		var rocket = Clones("rocket").Single();
		Host.Run(1);
		// The clone started at y -3, so it has climbed about two units in these 50 frames.
		Assert.InRange(rocket.transform.position.y, -1.1f, -1f);
		while (rocket) Host.Frame();
		Assert.InRange(rocket.transform.position.y, 2.7f, 2.75f);
		var burst = Clones("fireworks").Single();
		Assert.Equal(new Vector3(1.5f, 3, 0), burst.transform.position);
		Assert.Equal(new Vector3(0, 180, 0), burst.transform.rotation.eulerAngles);
		Host.Run(1.9f);
		Assert.True(burst);
		Host.Run(0.2f);
		Assert.False(burst);
	}

	[Fact]
	public void RocketThatNeverClimbsGoesAfterTenSeconds()
	{
		// The speed is set on the prefab's Move before any clone exists, and Instantiate copies it
		// into the clone.
		Find("rocketkey").GetComponent<Spawner1>().fisek[0].GetComponent<Move>().hizy = 0;
		Host.Frame();
		Host.Hover(Find("rocketkey"));
		Host.Frame();
		var rocket = Clones("rocket").Single();
		Host.Run(9.9f);
		Assert.True(rocket);
		Host.Run(0.2f);
		Assert.False(rocket);
	}

	[Fact]
	public void TouchOrClickLeavesABurstAlongTheCameraRay()
	{
		Host.Frame();
		// Screen point to world: x = (360 / 480 - 0.5) * 10 * 480 / 800 = 1.5 and y = (600 / 800 -
		// 0.5) * 10 = 2.5. The click at (120, 200) gives -1.5 and -2.5 the same way.
		Host.Touch(new Vector2(360, 600), TouchPhase.Began);
		Host.Frame();
		Host.Click(new Vector2(120, 200));
		Host.Frame();
		var bursts = Clones("fireworks").Select(b => b.transform.position).ToArray();
		Assert.Equal((1.5f, 2.5f), (bursts[0].x, bursts[0].y));
		Assert.Equal((-1.5f, -2.5f), (bursts[1].x, bursts[1].y));
	}

	[Fact]
	public void TouchesThatBeginMoveOrHoldFireEightToTwelveUnitsOutAndEndingOnesDoNot()
	{
		Host.Frame();
		// Phases cycle Began, Moved, Stationary, Ended, Canceled. Select is lazy, so these frames
		// run only as Assert.Equal enumerates it.
		var fired = Enumerable.Range(0, 15).Select(i =>
		{
			Host.Touch(new Vector2(240, 400), (TouchPhase)(i % 5));
			Host.Frame();
			return Clones("fireworks").Length;
		});
		Assert.Equal(new[] { 1, 2, 3, 3, 3, 4, 5, 6, 6, 6, 7, 8, 9, 9, 9 }, fired);
		// The ray starts at the camera's z of -10, so a point 8 to 12 units along +z has z between
		// -2 and 2.
		Assert.All(Clones("fireworks"), b => Assert.InRange(b.transform.position.z, -2, 2));
	}

	[Fact]
	public void BalloonGlidesWithinTheScreen()
	{
		Host.Run(2.5f);
		var path = Enumerable.Range(0, 2000).Select(i => { Host.Frame(); return At("balloon"); }).ToArray();
		Assert.NotEqual(path[0], path[25]);
		Assert.All(path, p =>
		{
			Assert.InRange(p.x, -3.56f, 3.56f);
			Assert.InRange(p.y, -5.21f, 5.21f);
			Assert.Equal(-1, p.z, 0.001f);
		});
	}

	[Fact]
	public void PoppingABalloonLeavesABurstRemovesItAndLoadsALevel()
	{
		Host.Run(1.5f);
		var balloon = Find("balloon");
		var at = balloon.transform.position;
		Tap(balloon);
		Assert.False(balloon);
		// The click also leaves a burst along the camera ray through the touch script, so the
		// balloon's own burst is picked out by its depth of -1.
		var burst = Clones("fireworks").Single(b => b.transform.position.z == -1).transform.position;
		Assert.Equal(at.x, burst.x, 0.1f);
		Assert.Equal(at.y, burst.y, 0.1f);
		Assert.Matches("Loads level [3-9] additively", Printed);
	}

	[Fact]
	public void PoppedLevelsRunFromThreeToNine()
	{
		// Makes 100 clones at the origin, which one frame wakes. With 100 pops, every level from 3
		// to 9 is all but sure to appear.
		var balloons = Enumerable.Range(0, 100).Select(i => (GameObject)UnityEngine.Object.Instantiate(Find("balloon"), default, default)).ToArray();
		Host.Frame();
		foreach (var balloon in balloons) Tap(balloon);
		var levels = Regex.Matches(Printed, @"Loads level (\d+)").Select(m => int.Parse(m.Groups[1].Value));
		Assert.Equal(Enumerable.Range(3, 7), levels.Distinct().OrderBy(l => l));
	}

	[Fact]
	public void EveryFifthClickBringsTheNextBackground()
	{
		Host.Frame();
		Assert.Equal(new float[] { 0, 1, 1, 1, 1 }, Depths);
		Clicks(9);
		// A click counts once, in a frame with no physics step or with two.
		Host.Click(default);
		// This tenth click brings background2 forward.
		Host.Frame(0);
		Assert.Equal(new float[] { 1, 0, 1, 1, 1 }, Depths);
		Host.Click(default);
		Host.Frame(2);
		// That makes fourteen clicks in all, with the two-step one counted once, so background2
		// stays forward.
		Clicks(3);
		Assert.Equal(new float[] { 1, 0, 1, 1, 1 }, Depths);
	}

	[Fact]
	public void BackgroundCountWrapsAtThirtyOne()
	{
		Host.Frame();
		Clicks(25);
		// After 25 clicks background5 is forward and holds through 34; the 35th brings background1
		// back.
		Assert.Equal(new float[] { 1, 1, 1, 1, 0 }, Depths);
		Clicks(9);
		Assert.Equal(new float[] { 1, 1, 1, 1, 0 }, Depths);
		Clicks(1);
		Assert.Equal(new float[] { 0, 1, 1, 1, 1 }, Depths);
	}

	[Fact]
	public void NameButtonTakesARandomOpaqueColour()
	{
		Host.Frame();
		var material = Find("name").GetComponent<Renderer>().material;
		Tap(Find("name"));
		var first = material.color;
		Tap(Find("name"));
		var second = material.color;
		Assert.True(first.r != second.r && first.g != second.g && first.b != second.b);
		Assert.Equal(1, first.a);
	}

	[Fact]
	public void MoreLogsItsScreenAndOpensTheStorePage()
	{
		Host.Frame();
		Tap(Find("more"));
		Assert.Contains("Analytics screen: Funny Fireworks Xylophone", Printed);
		Assert.Contains("Opens https://play.google.com/store/apps/developer?id=ExampleGameStudio", Printed);
	}

	[Fact]
	public void WithoutAnalyticsTheScreensStartAndLogNothing()
	{
		// Taken out of the live list before its first frame, the analytics object never wakes, so
		// GoogleAnalytics.instance stays null.
		Host.Prefab(Find("analytics"));
		Host.Frame();
		Assert.DoesNotContain("Analytics", Printed);
	}

	[Theory]
	[InlineData("arrow", 0.2f)]
	[InlineData("arrow2", 0.4f)]
	public void ArrowsPulseAboutTheirSize(string name, float size)
	{
		var scales = Enumerable.Range(0, 40).Select(i => { Host.Frame(); return Find(name).transform.localScale.x; }).ToArray();
		Assert.InRange(scales.Min(), 0.01f, 0.7f * size);
		Assert.InRange(scales.Max(), 1.5f * size, 2 * size);
	}

	[Fact]
	public void BannerLoadsAtTheBottomAndPrintsItsEvents()
	{
		Host.Run(0.04f);
		Assert.Contains("Banner shows at Bottom", Printed);
		Assert.Contains("HandleAdLoaded event received.", Printed);
	}

	[Fact]
	public void BannerPrintsNothingAfterOnDisable()
	{
		// Destroy with no delay sets dieAt to time 0. The banner therefore leaves at the end of
		// the first frame and gets OnDisable before the second frame runs.
		UnityEngine.Object.Destroy(Find("banner"));
		Host.Run(0.04f);
		Assert.Contains("Banner shows at Bottom", Printed);
		Assert.DoesNotContain("HandleAdLoaded", Printed);
	}

	[Fact]
	public void InterstitialShowsOnceLoadedAndIsDestroyedWhenClosed()
	{
		Host.Run(0.04f);
		SceneManager.ShowAd();
		Host.Frame();
		Assert.Contains("Interstitial shows", Printed);
		Assert.Contains("Interstitial destroyed", Printed);
		Assert.False(SceneManager.interstitial.IsLoaded());
	}

	[Fact]
	public void InterstitialShowsNothingBeforeItLoadsAndOnlyOnceAfter()
	{
		// One frame is too few for the interstitial to load, so this ShowAd shows nothing. After
		// the next frame, only one of the two calls shows it.
		Host.Frame();
		SceneManager.ShowAd();
		Host.Frame();
		SceneManager.ShowAd();
		SceneManager.ShowAd();
		Assert.Single(Regex.Matches(Printed, "Interstitial shows"));
	}
}
