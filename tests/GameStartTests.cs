/*
 * Checks the start-up handshake on the Android bridge, and that an Achievement subclass keeps the
 * prize levels and requirements it hands its base constructor.
 */
using UnityEngine;
using Xunit;

// The game's objects are the engine's, shared by all: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameStartTests
{
	[Fact]
	public void StartInitialisesTheSdkAndLogsInOnceItAnswers ()
	{
		Example.StartGame ();
		// Arguments are recorded joined by commas, so an empty or null last argument leaves a
		// trailing comma and space.
		Assert.Equal ("com.selrivik.FCUnityBridge.init (VkSdk, onFinish, 0, )", Example.LastBridgeCall ());
		Example.SdkAnswers ("{\"errCode\":100}");
		Assert.Equal ("com.selrivik.FCUnityBridge.login ()", Example.LastBridgeCall ());
	}

	/// <summary>
	/// Gives every overridden member a fixed value, so the test depends only on what the base
	/// constructor stores.
	/// </summary>
	class TestAchievement : Achievement
	{
		public TestAchievement (int[] prizeLevels, int[] requirements) : base (new Stats (), prizeLevels, requirements)
		{
		}

		public override Enums.Achievement AchievementType { get { return default (Enums.Achievement); } }
		public override float Amount { get { return 0; } }
		public override bool IsCompleted (Stats stats) { return false; }
		public override string DecsriptionKey { get { return "description"; } }
		public override string TitleKey { get { return "title"; } }
	}

	[Fact]
	public void AchievementKeepsItsPrizeLevelsAndRequirements ()
	{
		TestAchievement achievement = new TestAchievement (new int[] { 10, 20 }, new int[] { 1, 5 });
		Assert.Equal (new int[] { 10, 20 }, achievement.PrizeLevels);
		Assert.Equal (new int[] { 1, 5 }, achievement.Requirements);
	}
}
