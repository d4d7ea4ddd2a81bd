// The start's scenes: the boot scene "ServerLogin" (splash and sign-in), "EnvironmentLoader1" and "LoadingScene".
using UnityEngine;

public static partial class Scenes
{
	// The sign-in panels slide in with position 1 and out with 0 (the loading panel: out with 2; it never uses 0).
	static AnimateTweenUsingPositionArray Panel(string name, GameObject parent, bool loading = false)
	{
		GameObject go = Kit.Obj(name, parent);
		go.transform.localPosition = new Vector3(0f, 2000f, 0f);
		Vector3 out0 = loading ? Vector3.zero : go.transform.localPosition;
		return Kit.Add<AnimateTweenUsingPositionArray>(go, p => p.positionTarget = new Vector3[] { out0, Vector3.zero, new Vector3(0f, 2000f, 0f) });
	}

	static TextMesh Label(string name, Component parent, bool active = true)
	{
		return Kit.Add<TextMesh>(Kit.Obj(name, parent.gameObject, null, active));
	}

	static void Button(string name, Component parent, GameObject target, string method)
	{
		Kit.Add<tk2dUIItem>(Kit.Obj(name, parent.gameObject), b => { b.sendMessageTarget = target; b.SendMessageOnClickMethodName = method; });
	}

	[Scene("ServerLogin")]
	static void ServerLogin()
	{
		Kit.Add<GameState>(Kit.Obj("GameState"));
		GameObject login = Kit.Obj("LoginScene");
		Kit.Add<LoginSceneController>(login, c =>
		{
			c.loadingScreen = Panel("LoadingScreen", login, true);
			c.loading = Label("Loading", c.loadingScreen);
			c.loginScreen = Panel("LoginScreen", login);
			c.loginEmail = Label("LoginEmail", c.loginScreen);
			c.loginPassword = Label("LoginPassword", c.loginScreen);
			c.loginErrorMessage = Label("LoginError", c.loginScreen, false);
			Button("SignInButton", c.loginScreen, login, "UserLoginPressed");
			c.registerScreen = Panel("RegisterScreen", login);
			c.registerEmail = Label("RegisterEmail", c.registerScreen);
			c.registerPassword = Label("RegisterPassword", c.registerScreen);
			c.registerGangName = Label("GangName", c.registerScreen);
			c.registerationError = Label("RegisterError", c.registerScreen, false);
			Button("ConfirmButton", c.registerScreen, login, "RegisterFinalize");
			c.gangNameInputTxtbox = new Rect(0.2f, 0.4f, 0.6f, 0.1f);
			c.ForceUpdateScreen = Panel("ForceUpdateScreen", login);
			Button("UpdateButton", c.ForceUpdateScreen, login, "GameUpdatePressed");
			c.NetworkErrorScreen = Panel("NetworkErrorScreen", login);
			Button("RetryButton", c.NetworkErrorScreen, login, "GameConnectionRetryPressed");
		});
	}

	// The persistent managers come up here, once, before the menu.
	[Scene("EnvironmentLoader1")]
	static void EnvironmentLoader1()
	{
		Kit.Add<GamePlayEnvirontmentLoader>(Kit.Obj("GamePlayEnvirontmentLoader"));
		Kit.Add<EnvironmentManager>(Kit.Obj("EnvironmentManager"));
		Kit.Data(Kit.Add<LoadGunData>(Kit.Obj("LoadGunData")), "LoadGunData");
		Kit.Add<EnergyManager>(Kit.Obj("EnergyManager"));
		Kit.Add<HealthManager>(Kit.Obj("HealthManager"));
		Kit.Add<SquadMembersStats>(Kit.Obj("SquadMembersStats"));
		Kit.Add<SoundManager>(Kit.Obj("SoundManager"));
		Kit.Add<InAppHandler>(Kit.Obj("InAppHandler"));
		Kit.Add<LeaderBoardManager>(Kit.Obj("LeaderBoardManager"));
		Kit.Add<NORRELIATapdaqHandler>(Kit.Obj("NORRELIATapdaqHandler"), h => {
			h.mainMenuCPObject = Kit.Button("MainMenuAd", h.gameObject, h.ClickMainMenuAd);
			// the level-end ad shows once a result screen asks for it
			h.levelEndCPObject = Kit.Button("LevelEndAd", h.gameObject, h.ClickLevelEndAd);
			h.levelEndCPObject.SetActive(false);
			Kit.Button("LevelEndAdClose", h.levelEndCPObject, () => h.CloseAd(h.levelEndCPObject));
		});
		Kit.Add<TapStreamManager>(Kit.Obj("TapStreamManager"));
		Kit.Add<UpsightAdmanager>(Kit.Obj("UpsightManager", null, "UpsightManager"));
		Kit.Add<FuelPushServiceHandler>(Kit.Obj("FuelPushServiceHandler", null, "FuelServiceManager"));
		LoadingScene();
	}

	[Scene("LoadingScene")]
	static void LoadingScene()
	{
		GameObject screen = Kit.Obj("LoadingScreen");
		Kit.Add<SwitchScreenScript>(screen, s => s.loading = Label("Loading", screen.transform));
	}
}
