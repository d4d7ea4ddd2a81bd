/*
 * Boots the game through the host against a fresh LocalServer and prefs file, then drives the
 * start screens with typed commands and clicks. A panel counts as shown when it exists and rests
 * at its local origin. BootToRegistration waits for that, then for 40 more frames before typing.
 * Register types a gang name, confirms it, and returns either "Menu" or the registration error
 * text. The tests cover a known gang skipping registration, name errors, an account owned by
 * another device, network retry and forced update.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Launch to the menu, and sign-in (register a gang, errors, retry, forced update) through the host.
public class StartTests : IDisposable
{
	readonly LocalServer server = new LocalServer();
	readonly string prefs = Path.GetTempFileName();

	public void Dispose()
	{
		server.Dispose();
		File.Delete(prefs);
	}

	static bool Shown(string panel)
	{
		// The check uses position, not activity, so a panel that is still sliding in does not
		// count as shown.
		return GameObject.Find(panel) != null && GameObject.Find(panel).transform.localPosition == Vector3.zero;
	}

	// Boots and waits for the registration screen with its gang name field open.
	void BootToRegistration()
	{
		HostRunner.Boot(prefs);
		LocalServer.Until(() => Shown("RegisterScreen"));
		HostRunner.Command("frames 40");
	}

	string Register(string gang)
	{
		HostRunner.Command("type " + gang);
		HostRunner.Command("click ConfirmButton");
		LocalServer.Until(() => Application.loadedLevelName == "Menu" || GameObject.Find("RegisterError") != null);
		// Whichever happened first decides the result: the Menu scene, or else the text of the
		// RegisterError mesh.
		return Application.loadedLevelName == "Menu" ? "Menu" : GameObject.Find("RegisterError").GetComponent<TextMesh>().text;
	}

	[Fact]
	public void LaunchReachesTheMenuStraightWhenTheGangIsKnown()
	{
		BootToRegistration();
		Assert.Equal("Menu", Register("Wolves"));
		LocalServer.Until(() => HealthManager.HealthPercentage == 1f);
		// The server's health is changed between boots; reading 0.4 afterward shows that the
		// second launch took its health from the server.
		GameServer.State.gangs[0].health = 40;
		HostRunner.Boot(prefs);
		LocalServer.Until(() => Application.loadedLevelName == "Menu");
		Assert.Equal(12, LoadGunData.Instance.GunDataList.Count);
		Assert.False(Shown("RegisterScreen"));
		LocalServer.Until(() => HealthManager.HealthValue > 0);
		Assert.Equal(0.4f, HealthManager.HealthPercentage, 2);
	}

	[Fact]
	public void RegistrationShowsTheCodesMessagesAndGoesOn()
	{
		string other = Path.GetTempFileName();
		// A different player id and prefs file make this boot a second device that registers
		// "Bears"; the finally block clears both so the later boots run as the default player.
		Environment.SetEnvironmentVariable("GAME_PLAYER", "other-player");
		try
		{
			HostRunner.Boot(other);
			LocalServer.Until(() => Shown("RegisterScreen"));
			HostRunner.Command("frames 40");
			Assert.Equal("Menu", Register("Bears"));
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_PLAYER", null);
			File.Delete(other);
		}
		BootToRegistration();
		Assert.Equal("Gang Name is invalid.", Register("!?"));
		HostRunner.Command("frames 40");
		// "bears" is rejected against the earlier "Bears", so the name check ignores case; each
		// failed attempt is followed by 40 frames before the next name is typed.
		Assert.Equal("Gang Name already exists.", Register("bears"));
		HostRunner.Command("frames 40");
		Assert.Equal("Menu", Register("Wolves"));
	}

	[Fact]
	public void AnAccountRegisteredFromAnotherDeviceShowsTheMessageAndSignInAgain()
	{
		// A gang registered under this account from another device makes the registration attempt
		// land on LoginScreen with the email error, and SignIn returns to RegisterScreen.
		GameServer.State.gangs.Add(new Gang { GangId = GameServer.State.nextGangId++, name = "Bears", eid = "local", imei = "another-device" });
		BootToRegistration();
		Assert.Contains("text field \"Player\"", HostRunner.Command("screen"));
		HostRunner.Command("type Wolves");
		HostRunner.Command("click ConfirmButton");
		LocalServer.Until(() => Shown("LoginScreen"));
		Assert.Contains("LoginError: Email address already registered", HostRunner.Command("screen"));
		HostRunner.Command("click SignInButton");
		LocalServer.Until(() => Shown("RegisterScreen"));
	}

	[Fact]
	public void StoppedServerShowsRetryAndRetryGoesOn()
	{
		GameServer.Stop();
		HostRunner.Boot(prefs);
		LocalServer.Until(() => Shown("NetworkErrorScreen"));
		// The server is restarted on the same port before Retry, so the retried call reaches it.
		server.Restart();
		HostRunner.Command("click RetryButton");
		LocalServer.Until(() => Shown("RegisterScreen"));
	}

	[Fact]
	public void OldBuildShowsForcedUpdateThatOpensTheStore()
	{
		GameServer.State.latestBuildNumber = 3;
		HostRunner.Boot(prefs);
		LocalServer.Until(() => Shown("ForceUpdateScreen"));
		// The click's host output carries the OpenURL for the server's market URL.
		Assert.Contains("OpenURL " + GameServer.State.marketURL, HostRunner.Command("click UpdateButton"));
	}
}
