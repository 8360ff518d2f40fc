/*
 * Sets up Google Play Games as Unity's social platform when the object wakes and tries to sign the
 * player in, only logging the result. Other code reaches the component through a lazily found
 * static accessor.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi ;
using GooglePlayGames;
using System;

public class GooglePlayServiceManager : MonoBehaviour {

	public string leaderboard;
	private static GooglePlayServiceManager instance;
	static Action<bool> pf;

	public static GooglePlayServiceManager Instance
	{
		get
		{	
			// Searches the scene only while nothing is cached, so the result stays null if no such
			// component exists.
			if (instance == null)
			{
				// Lazy initialization
				instance = FindObjectOfType(typeof(GooglePlayServiceManager)) as GooglePlayServiceManager;
			}
			return instance;
		}
	}

	

	void Awake(){

		gameObject.name = GetType ().Name;
		// Keeps this object, and its sign-in setup, alive across scene loads.
		DontDestroyOnLoad(gameObject);
		InitializeSocial ();
	
	
	}

	void InitializeSocial (){
		PlayGamesClientConfiguration playGamesClientConfiguration = new PlayGamesClientConfiguration.Builder().Build();
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.InitializeInstance(playGamesClientConfiguration);
		// Activation must come before Authenticate so that Social calls go to Play Games.
		PlayGamesPlatform.Activate();	
		Social.localUser.Authenticate((bool success) => {
			if (success) 
			{
				Debug.Log("Login Sucess");
					
			} 
			else 
			{		
				Debug.Log("Login failed");				
			}
		});
		
		}
	}
