using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The game's panels move through the working tween stand-in as the host runs them.
public class PluginJobTests : IDisposable
{
	readonly LocalServer server = new LocalServer();
	readonly string prefs = Path.GetTempFileName();

	public void Dispose()
	{
		server.Dispose();
		File.Delete(prefs);
	}

	[Fact]
	public void MenuBarsSlideInOverThePanelTimeThenRest()
	{
		HostRunner.Boot(prefs);
		LocalServer.Until(() => GameObject.Find("RegisterScreen") != null && GameObject.Find("RegisterScreen").transform.localPosition == Vector3.zero);
		HostRunner.Command("frames 40");
		HostRunner.Command("type Wolves");
		HostRunner.Command("click ConfirmButton");
		LocalServer.Until(() => Application.loadedLevelName == "Menu");
		AnimateTweenUsingPositionArray bar = GameObject.Find("MainMenuBottomBar").GetComponent<AnimateTweenUsingPositionArray>();
		List<float> heights = new List<float>();
		for (int i = 0; i < 100; i++)
		{
			HostRunner.Command("frames 1");
			heights.Add(bar.transform.localPosition.y);
		}
		// MoveToPostion(0) eases the bar from its out position to its in position over bar.time (0.7 s = 35 frames).
		int moving = heights.FindIndex(y => y < 1999f), arrived = heights.FindIndex(y => y == 0f);
		Assert.InRange(arrived - moving, (int)(bar.time / Time.unscaledDeltaTime) - 2, (int)(bar.time / Time.unscaledDeltaTime) + 1);
		Assert.True(heights.GetRange(arrived, heights.Count - arrived).TrueForAll(y => y == 0f));
	}
}
