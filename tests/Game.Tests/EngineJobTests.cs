using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in running the game's own code through the host's scenes and frame loop.
public class EngineJobTests
{
	// Health refills as game time passes (6000 s from empty to full), scaled by Time.timeScale.
	[Fact]
	public void HealthRefillsWithGameTime()
	{
		HostRunner.Boot(Path.GetTempFileName());
		Application.LoadLevel("EnvironmentLoader1");
		HostRunner.Command("frames 3001");
		Assert.InRange(HealthManager.HealthPercentage, 0.0099f, 0.0101f);
		Time.timeScale = 0.5f;
		HostRunner.Command("frames 3000");
		Assert.InRange(HealthManager.HealthPercentage, 0.0149f, 0.0151f);
	}
}
