using UnityEngine;
using Xunit;

// The scripts share static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TimeLimitTests
{
	[Fact]
	public void TimerCountsDownUntilTheRaceStopsAndShowsMinutesAndSeconds()
	{
		GUIManager gui = new GameObject("GUIManager").AddComponent<GUIManager>();
		Time.deltaTime = 0.5f;
		gui.gameObject.SendMessage("Update");
		Assert.Equal(159.5f, gui.timer);
		gui.stopRace = true;
		gui.gameObject.SendMessage("Update");
		Assert.Equal(159.5f, gui.timer);
		Assert.Equal("2:39", gui.GetTimeString(159));
		Assert.Equal("0:05", gui.GetTimeString(5));
	}
}
