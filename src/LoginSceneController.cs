using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ServerConstants;
using GooglePlayGames;
using System;

public class LoginSceneController : MonoBehaviour {

	public enum LoginScreenInputType
	{
		NONE,
		LOGIN_EMAIL,
		LOGIN_PASSWORD,
		REGISTRATION_EMAIL,
		REGISTRATION_PASSWORD,
		REGISTRATION_GANG
	}
	string message = "Connecting";

	public TextMesh loading;
	public TextMesh loginEmail;
	public TextMesh loginPassword;
	public TextMesh loginErrorMessage;
	public TextMesh registerEmail;
	public TextMesh registerPassword;
	public TextMesh registerGangName;
	public TextMesh registerationError;

	string loginPasswordValue = string.Empty;
	string registerPasswordValue = string.Empty;

	TouchScreenKeyboard keyboard;

	TextMesh textToAnimate;

	public AnimateTweenUsingPositionArray loadingScreen;
	public AnimateTweenUsingPositionArray loginScreen;
	public AnimateTweenUsingPositionArray registerScreen;
	private LoginScreenInputType currentInputType;

	private int _fontSize = 1;
	public float fontSize = 1.0f;

	public Rect gangNameInputTxtbox;
	private Rect _gangNameInputTxtbox = new Rect();

    public AnimateTweenUsingPositionArray ForceUpdateScreen;
    string marketURL = "market://details?id=com.minolin.frontline.alienshooter";
    public AnimateTweenUsingPositionArray NetworkErrorScreen;

	bool isLoggedIn = false;
	string textFieldGangName = "Gang Name";

	bool openKeyBoard = false;

    void Start ()
	{		
        ServerLoginCall();
		textToAnimate = loading;
		StartCoroutine("LoadingAnim");

		loadingScreen.MoveToPostion(1);

		this._fontSize = (int)(Screen.width * fontSize);
	}

	private void ServerLoginCall()
	{
		Constants.EventFlowString2 += ":CallSent";
		Constants.LogGAEvent(Constants.EventFlowString2);

		ServerCallHandler.LoginIMEI(this, (ResponceStatusCodes code, string message)=>{

			switch (code)
			{
				case ResponceStatusCodes.Success:
					ServerCallHandler.PrintMessageInLog("Login Success: " + message);
					ServerLoginSuccess(message);

					Constants.EventFlowString2 += ":CallReceiveSuccess";
					Constants.LogGAEvent(Constants.EventFlowString2);
					break;
				case ResponceStatusCodes.ForceUpdateBuild:
					ServerCallHandler.PrintMessageInLog("Force Update: " + message);
					ForceUpdate(message);

					Constants.EventFlowString2 += ":CallReceiveForceUpdate";
					Constants.LogGAEvent(Constants.EventFlowString2);
					break;
				case ResponceStatusCodes.UserDoesNotExist:
					ServerCallHandler.PrintMessageInLog("Login Failed: " + message);
					ServerLoginFailed(message);

					Constants.EventFlowString2 += ":CallReceiveFail";
					Constants.LogGAEvent(Constants.EventFlowString2);
					break;
				default:
					ServerCallHandler.PrintMessageInLog("Network error: " + message);
					NetworkError(message);

					Constants.EventFlowString2 += ":CallReceiveFail";
					Constants.LogGAEvent(Constants.EventFlowString2);
					break;
			}

		});
	}

	private void ServerGetWeaponsCall()
	{
		this.message = "Loading Data"; 
        ServerCallHandler.PrintMessageInLog("****************************************************");
		ServerCallHandler.GetWeapons(this, (ResponceStatusCodes code, string msg)=>{

			switch (code)
			{
				case ResponceStatusCodes.Success:
					ServerCallHandler.PrintMessageInLog("Weapons Success: " + msg);
					WeaponsLoadedSuccess();
					break;
	            case ResponceStatusCodes.ForceUpdateBuild:
                    ForceUpdate(msg);
	                break;
				default:
					ServerCallHandler.PrintMessageInLog("Network error: " + msg);
					NetworkError(msg);
					break;
			}
		});
    }

    private void ServerRegisterCall(string email, string gangName)
	{
		if (ServerConstants.ServerConstants.ValidateGangName(gangName))
		{
			ServerCallHandler.RegisterUser(this, email, gangName, (ResponceStatusCodes code, string message)=>{

				switch (code)
				{
					case ResponceStatusCodes.Success:
						ServerCallHandler.PrintMessageInLog("Register Success: " + message);
						RegisterionSuccess();
						break;
					case ResponceStatusCodes.DuplicateEmail:
						ServerCallHandler.PrintMessageInLog("Register Failed: " + message);
						RegisterionFailed("Email Already Exists", true, false);
						break;
					case ResponceStatusCodes.DuplicateValues_EMAIL_IMEI_NAME:
						ServerCallHandler.PrintMessageInLog("Register Failed: " + message);
						RegisterionFailed("Gang Name already exists.", false, true);
						break;
					default:
						ServerCallHandler.PrintMessageInLog("Network error: " + message);
						RegisterionFailed("Connection error\nplease retry.", false, false);
						break;
				}
			});
		}
		else
		{
			ServerCallHandler.PrintMessageInLog("Register Failed: Invalid Gang Name");
			RegisterionFailed("Gang Name is invalid.", false, true);
		}
    }

	//========================================== NETWORK ERROR ============================================
	void NetworkError(string message)
	{
		NetworkErrorScreen.MoveToPostion(1);
		loadingScreen.MoveToPostion(2);
	}
	//===============================================================================================



	//========================================== LOGIN ============================================

	void ServerLoginSuccess(string msg)
	{
		isLoggedIn = true;

		ServerGetWeaponsCall();
	}

    void ForceUpdate(string message)
    {
        marketURL = message;

		loadingScreen.MoveToPostion(2);
        ForceUpdateScreen.MoveToPostion(1);
    }

	void ServerLoginFailed(string message)
	{
		UserLoginPressed();
	}
	//===============================================================================================



	//========================================== WEAPONS ============================================
	void WeaponsLoadedSuccess()
	{
		ServerCallHandler.PrintMessageInLog("Loading menu");
        SwitchScreenScript.Target = "Menu";
		Constants.EventFlowString2 += ":LoadingEnd";
		Constants.LogGAEvent(Constants.EventFlowString2);
		Constants.EventFlowString2 = string.Empty;

        Application.LoadLevel("EnvironmentLoader1");
	}
	//===============================================================================================

	IEnumerator LoadingAnim()
	{
		while(true)
		{
			if (textToAnimate != null)
			{
				textToAnimate.text = this.message + ".";
				yield return new WaitForSeconds(1.0f);	
			}
			else
			{
				yield return null;
			}
			if (textToAnimate != null)
			{
				textToAnimate.text = this.message + "..";
				yield return new WaitForSeconds(1.0f);	
			}
			else
			{
				yield return null;
			}
			if (textToAnimate != null)
			{
				textToAnimate.text = this.message + "...";
				yield return new WaitForSeconds(1.0f);	
			}
			else
			{
				yield return null;
			}
		}
	}
	//===============================================================================================
	void UserLoginPressed()
	{
		this.message = "Signing In"; 
		loginErrorMessage.gameObject.SetActive(false);

		//-------------------------
		// GOOGLE PLAY SIGN IN
		loadingScreen.MoveToPostion(1);
		loginScreen.MoveToPostion(0);
		
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				UserLoginSuccess();
			} else {
				UserLoginFaliure();
			}
		});
		//-------------------------
	}

	void UserLoginSuccess()
	{
		textFieldGangName = GooglePlayGames.PlayGamesClientFactory.GetPlatformPlayGamesClient(GooglePlayGames.BasicApi.PlayGamesClientConfiguration.DefaultConfiguration).GetUserDisplayName();
		loadingScreen.MoveToPostion(2);

		registerScreen.MoveToPostion(1, false, 0, ()=>{
			openKeyBoard = true;
		});

		loginErrorMessage.gameObject.SetActive(false);
	}
	
	void UserLoginFaliure()
	{
		loadingScreen.MoveToPostion(2);
		loginScreen.MoveToPostion(1);
	}

    void RegisterFinalize()
    {
		registerScreen.MoveToPostion(0);
		openKeyBoard = false;
		loadingScreen.MoveToPostion(1);
		this.message = "Registering"; 
		textToAnimate = loading;
		loading.text = this.message;
		registerationError.gameObject.SetActive(false);

		ServerRegisterCall(GooglePlayGames.PlayGamesClientFactory.GetPlatformPlayGamesClient(GooglePlayGames.BasicApi.PlayGamesClientConfiguration.DefaultConfiguration).GetUserId(), textFieldGangName.Trim());
	}

	void RegisterionSuccess()
	{
		ServerGetWeaponsCall();
	}


	void RegisterionFailed(string reason, bool invalidEmail, bool invalidGangName)
	{
		if(invalidEmail)
		{
			loginErrorMessage.gameObject.SetActive(true);
			loginErrorMessage.text = "Email address already registered, please use another one.";
			loginScreen.MoveToPostion(1);
			GooglePlayGames.PlayGamesClientFactory.GetPlatformPlayGamesClient(GooglePlayGames.BasicApi.PlayGamesClientConfiguration.DefaultConfiguration).SignOut();
		}
		else if(invalidGangName)
		{
			textToAnimate = null;
			registerationError.text = reason;
			registerScreen.MoveToPostion(1, false, 0, ()=>{
				openKeyBoard = true;
			});

			registerationError.gameObject.SetActive(true);
		}
		else
		{
            registerScreen.MoveToPostion(1, false, 0, ()=>{
				openKeyBoard = true;
			});
            registerationError.text = reason;
            registerationError.gameObject.SetActive(true);

        }

		loadingScreen.MoveToPostion(2);
	}

	//===============================================================================================

	void EnterEmailKeyboard()
	{
		this.currentInputType = LoginScreenInputType.LOGIN_EMAIL;
		#if UNITY_ANDROID && !UNITY_EDITOR
		keyboard = TouchScreenKeyboard.Open("abc@mail.example", TouchScreenKeyboardType.EmailAddress);
		#else
		keyboard =TouchScreenKeyboard.Open("abc@mail.example", TouchScreenKeyboardType.Default);
		#endif
		keyboard.active=true;
	}

	void EnterPassKeyboard()
	{
		this.currentInputType = LoginScreenInputType.LOGIN_PASSWORD;
		#if UNITY_ANDROID && !UNITY_EDITOR
		keyboard = TouchScreenKeyboard.Open("testPass");
		#else
		keyboard = TouchScreenKeyboard.Open("testPass", TouchScreenKeyboardType.Default);
		#endif
		keyboard.active=true;
	}

	void EnterEmailKeyboardRegister()
	{
		this.currentInputType = LoginScreenInputType.REGISTRATION_EMAIL;
		#if UNITY_ANDROID && !UNITY_EDITOR
		keyboard = TouchScreenKeyboard.Open("abc@mail.example", TouchScreenKeyboardType.EmailAddress);
		#else
		keyboard = TouchScreenKeyboard.Open("abc@mail.example", TouchScreenKeyboardType.Default);
		#endif
		keyboard.active=true;
	}
	
	void EnterPassKeyboardRegister()
	{
		this.currentInputType = LoginScreenInputType.REGISTRATION_PASSWORD;
		#if UNITY_ANDROID && !UNITY_EDITOR
		keyboard= TouchScreenKeyboard.Open("testPass");
		#else
		keyboard= TouchScreenKeyboard.Open("testPass", TouchScreenKeyboardType.Default);
		#endif
		keyboard.active = true;
	}
	
	void EntreGangNameRegister()
	{
		this.currentInputType = LoginScreenInputType.REGISTRATION_GANG;
		#if UNITY_ANDROID && !UNITY_EDITOR
		keyboard = TouchScreenKeyboard.Open("Test Gang");
		#else
		keyboard = TouchScreenKeyboard.Open("Test Gang", TouchScreenKeyboardType.Default);
		#endif
		keyboard.active = true;
	}

	void OnGUI()
	{
		if (openKeyBoard)
		{
			_gangNameInputTxtbox.x = this.gangNameInputTxtbox.x  * Screen.width;
			_gangNameInputTxtbox.width = this.gangNameInputTxtbox.width  * Screen.width;
			_gangNameInputTxtbox.y = this.gangNameInputTxtbox.y  * Screen.height;
			_gangNameInputTxtbox.height = this.gangNameInputTxtbox.height  * Screen.height;

			GUI.skin.textField.fontSize= this._fontSize;
			GUI.skin.textField.alignment = TextAnchor.MiddleCenter;
			this.textFieldGangName = GUI.TextField(_gangNameInputTxtbox, this.textFieldGangName);
		}
	}

	void TextEntered(string txt)
	{
		print(txt);
		switch (this.currentInputType)
		{
		case LoginScreenInputType.LOGIN_EMAIL:
		{
			loginEmail.text = txt;
			break;
		}
		case LoginScreenInputType.LOGIN_PASSWORD:
		{
			loginPasswordValue = txt;
			break;
		}
		case LoginScreenInputType.REGISTRATION_EMAIL:
		{
			registerEmail.text = txt;
			break;
		}
		case LoginScreenInputType.REGISTRATION_PASSWORD:
		{
			registerPasswordValue = txt;
			break;
		}
		case LoginScreenInputType.REGISTRATION_GANG:
		{
			registerGangName.text = txt;
			break;
		}
		default:
		{
			break;
		}
		}
		this.currentInputType = LoginScreenInputType.NONE;
	}

	void GameUpdatePressed()
	{
		ServerCallHandler.PrintMessageInLog("URL is " + marketURL);
		Application.OpenURL (marketURL);
	}

	void GameConnectionRetryPressed()
	{
		if (isLoggedIn)
		{
			ServerGetWeaponsCall();	
		}
		else
		{
			ServerLoginCall();
		}

		NetworkErrorScreen.MoveToPostion(0);
        loadingScreen.MoveToPostion(1);
	}
}
