/*
 * Starts an in-process game server on a port chosen by the OS and calls the game's server-call
 * handlers against it, checking the status codes and the cached or server-side state each call
 * leaves behind. LocalServer finds a free loopback port and publishes it through GAME_SERVER
 * before starting the server. Its Until pumps engine frames with short sleeps so HTTP replies can
 * reach their callbacks. ServerTests creates one server per test, clears the static caches in
 * Constants before and after each test, and uses Call to turn each callback-style handler into a
 * blocking call that returns its code.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ServerConstants;
using UnityEngine;
using Xunit;

// The game server stand-in started in-process on a free port, with a fresh state file; GAME_SERVER points the game at it.
public sealed class LocalServer : IDisposable
{
	/// <summary>
	/// A GUID in the file name gives each instance its own persisted state, so servers never read
	/// one another's file; Dispose deletes it.
	/// </summary>
	public readonly string StateFile = Path.Combine(Path.GetTempPath(), "gs-" + Guid.NewGuid().ToString("N") + ".json");

	readonly int port;

	public LocalServer()
	{
		// Binding to port 0 lets the OS pick a free port; the probe is stopped at once so the game
		// server can bind that same port itself.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		// This is set before Restart so the game addresses this server; because the variable is
		// process-wide, the most recently constructed server is the one the game talks to.
		Environment.SetEnvironmentVariable("GAME_SERVER", "127.0.0.1:" + port);
		Restart();
	}

	/// <summary>
	/// Restart reuses the same port and state file, so a test can stop the server and bring it back
	/// while the game still points at it with its data intact.
	/// </summary>
	public void Restart() { GameServer.Start(port, StateFile); }

	public void Dispose()
	{
		GameServer.Stop();
		File.Delete(StateFile);
	}

	// Runs frames until the condition holds (replies come over real HTTP).
	public static void Until(Func<bool> done, int seconds = 10)
	{
		// The deadline is wall-clock seconds rather than a frame count because replies arrive over
		// real HTTP at their own pace; Sleep(1) gives the server thread time to answer.
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (!done() && DateTime.Now < end)
		{
			Engine.Frame();
			Thread.Sleep(1);
		}
		// done is checked once more, so a condition that became true after the last frame still
		// passes; otherwise the test fails with "timed out".
		Assert.True(done(), "timed out");
	}
}

public class ServerTests : IDisposable
{
	/// <summary>
	/// An empty component that exists only to supply the MonoBehaviour each handler takes as its
	/// first argument.
	/// </summary>
	class Caller : MonoBehaviour { }

	readonly LocalServer server = new LocalServer();
	readonly MonoBehaviour caller;
	string message;

	public ServerTests()
	{
		// The field initializer has already started the server at this point; the engine is reset
		// after that and before the caller object is created, and the cached gang is cleared so a
		// previous test's login cannot satisfy this one.
		Engine.Reset();
		Constants.CachedServerData_GangBO = null;
		caller = new GameObject("caller").AddComponent<Caller>();
	}

	public void Dispose()
	{
		// Every static that a test can set is put back to null or false, so the next test starts
		// from the same empty state.
		server.Dispose();
		Constants.CachedServerData_GangBO = null;
		Constants.CachedServerData_Weapons = null;
		Constants.discountedWeaponInfo = null;
		Constants.ShouldShowLevelUp = false;
	}

	ResponceStatusCodes Call(Action<Action<ResponceStatusCodes, string>> call)
	{
		// null means the callback has not fired yet; if it never fires, Until fails with "timed
		// out" before got.Value is read; the message is kept for tests that assert on it.
		ResponceStatusCodes? got = null;
		call((code, msg) => { got = code; message = msg; });
		LocalServer.Until(() => got != null);
		return got.Value;
	}

	ResponceStatusCodes Register(string email, string gang)
	{
		return Call(cb => ServerCallHandler.RegisterUser(caller, email, gang, cb));
	}

	[Fact]
	public void UnknownDeviceRegistersThenLogsInAndLoadsWeapons()
	{
		// Before registration, this device is unknown to the server for both weapons and login.
		Assert.Equal(ResponceStatusCodes.UserDoesNotExist, Call(cb => ServerCallHandler.GetWeapons(caller, cb)));
		Assert.Equal(ResponceStatusCodes.UserDoesNotExist, Call(cb => ServerCallHandler.LoginIMEI(caller, cb)));
		Assert.Equal(ResponceStatusCodes.Success, Register("player-1", "Wolves"));
		// Clearing the cache that registration filled proves that LoginIMEI alone reloads the
		// gang.
		Constants.CachedServerData_GangBO = null;
		Assert.Equal(ResponceStatusCodes.Success, Call(cb => ServerCallHandler.LoginIMEI(caller, cb)));
		Assert.Equal("Wolves", Constants.CachedServerData_GangBO.name);
		Assert.Equal(ResponceStatusCodes.Success, Call(cb => ServerCallHandler.GetWeapons(caller, cb)));
		// Twelve weapons arrive; index 0 is locked and index 1 unlocked for a new gang.
		Assert.Equal(12, Constants.CachedServerData_Weapons.Count);
		Assert.False(Constants.CachedServerData_Weapons[0].isUnlocked);
		Assert.True(Constants.CachedServerData_Weapons[1].isUnlocked);
	}

	[Fact]
	public void RegistrationRefusesTakenEmailAndTakenName()
	{
		Register("player-1", "Wolves");
		Assert.Equal(ResponceStatusCodes.DuplicateEmail, Register("player-1", "Bears"));
		// A new email with "wolves" still clashes with "Wolves", so name matching ignores case; a
		// reused email is reported as DuplicateEmail instead.
		Assert.Equal(ResponceStatusCodes.DuplicateValues_EMAIL_IMEI_NAME, Register("player-2", "wolves"));
	}

	[Fact]
	public void MissionStartNeedsEnergyAndCompletionPaysTheGang()
	{
		Register("player-1", "Wolves");
		// Only the first argument differs between the two calls: 5f is refused with
		// NotEnoughEnergy, while 90f succeeds.
		Assert.Equal(ResponceStatusCodes.NotEnoughEnergy, Call(cb => ServerCallHandler.SyncMissionStart(caller, 5f, 100f, 3, 1, 2, cb)));
		Assert.Equal(ResponceStatusCodes.Success, Call(cb => ServerCallHandler.SyncMissionStart(caller, 90f, 100f, 3, 1, 2, cb)));
		// Cash is read before completion, so the 400 reward is checked as a difference whatever
		// the starting cash was.
		int cash = ServerPreference.GetCash();
		Assert.Equal(ResponceStatusCodes.Success, Call(cb => ServerCallHandler.SyncMissionComplete(caller, 80f, 100f, 3, 7, 30, 2, 400, 1, 2, cb)));
		Assert.Equal(cash + 400, ServerPreference.GetCash());
		Assert.Equal(30, ServerPreference.GetXP());
		Assert.True(Constants.ShouldShowLevelUp);
		// The flag is reset by hand so the zero-reward completion that follows can show it stays
		// false.
		Constants.ShouldShowLevelUp = false;
		Call(cb => ServerCallHandler.SyncMissionComplete(caller, 80f, 100f, 3, 7, 0, 0, 0, 1, 2, cb));
		Assert.False(Constants.ShouldShowLevelUp);
	}

	[Fact]
	public void StoreAndRefillAreRefusedWhenCurrencyIsShort()
	{
		Register("player-1", "Wolves");
		// gangs[0] is the gang just registered; with 5 gold, both the refill and weapon 4 bought
		// with gold are refused.
		GameServer.State.gangs[0].gold = 5;
		// The store handlers' callbacks take a third value, which is dropped here so they fit
		// Call.
		Assert.Equal(ResponceStatusCodes.StoreNotEnoughGold, Call(cb => ServerCallHandler.BuyRefill(caller, 2, (c, m, id) => cb(c, m))));
		Assert.Equal(ResponceStatusCodes.StoreNotEnoughGold, Call(cb => ServerCallHandler.BuyWeapon(caller, 4, 1, (c, m, id) => cb(c, m))));
		Assert.Equal(ResponceStatusCodes.StoreNotEnoughCash, Call(cb => ServerCallHandler.BuyWeapon(caller, 11, 0, (c, m, id) => cb(c, m))));
		GameServer.State.gangs[0].gold = 30;
		Assert.Equal(ResponceStatusCodes.Success, Call(cb => ServerCallHandler.BuyWeapon(caller, 4, 1, (c, m, id) => cb(c, m))));
		// Raising gold to 30 lets weapon 4 through and leaves 10, so that purchase cost 20 gold.
		Assert.Equal(10, GameServer.State.gangs[0].gold);
	}

	[Fact]
	public void InAppOrderIsVerifiedOnce()
	{
		// The same receipt is sent twice: the first verification succeeds and reports its
		// productId, and the repeat of the order id answers Failure.
		string purchase = "{\"orderId\":\"order-1\",\"productId\":\"gold.pack\",\"packageName\":\"com.minolin.frontline.alienshooter\",\"purchaseState\":0}";
		string sku = null;
		Assert.Equal(ResponceStatusCodes.Success, Call(cb => ServerCallHandler.VerifyInappPurchase(caller, purchase, "signed", (c, m, s) => { sku = s; cb(c, m); })));
		Assert.Equal("gold.pack", sku);
		Assert.Equal(ResponceStatusCodes.Failure, Call(cb => ServerCallHandler.VerifyInappPurchase(caller, purchase, "signed", (c, m, s) => cb(c, m))));
	}

	[Fact]
	public void OldBuildIsToldToUpdateAndAStoppedServerIsAFailure()
	{
		// Raising the server's latest build to 3 makes login answer ForceUpdateBuild, with the
		// market URL delivered as the message.
		GameServer.State.latestBuildNumber = 3;
		Assert.Equal(ResponceStatusCodes.ForceUpdateBuild, Call(cb => ServerCallHandler.LoginIMEI(caller, cb)));
		Assert.Equal(GameServer.State.marketURL, message);
		// With the server stopped, the callback still fires, with Failure, so Call returns instead
		// of timing out.
		GameServer.Stop();
		Assert.Equal(ResponceStatusCodes.Failure, Call(cb => ServerCallHandler.LoginIMEI(caller, cb)));
	}
}
