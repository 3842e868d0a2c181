/*
 * Drives the menu screen. Start registers GameThrive with a notification handler that does
 * nothing, initializes RenbeDorMain, and syncs the sound icon from PlayerPrefs. Buttons call the
 * public methods to load scene 2, toggle sound, reset the GameCt statics, or quit.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class HomeControl : MonoBehaviour {
	
	public Image imageSound;
	public Sprite imageSoundOn;
	public Sprite imageSoundOff;
	/// <summary>
	/// Sound toggle phase: 1 after switching sound off, then back to 0 after switching it on again.
	/// </summary>
	private int countSound;
	// Use this for initialization
	void Start () {
		GameThrive.Init (EncryptManager.getInstance().decode ("RlcMVw1CUBBMDAdYExxGUV1QQk4JFAdAUAtHVRNVDlILRQdD"), 
		                 EncryptManager.getInstance ().decode ("RVlYVlhEBUpVW1Nd"), 
		                 HandleNotification);
		RenbeDorMain.Instance.Init ();
		SetSetting ();
	}
	
	static private void HandleNotification (string message, Dictionary<string, object> additionalData, bool isActive) {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Reapplies the saved sound setting every frame. While the saved value is SOUND_OFF, this
		// keeps countSound at 1 and the off sprite shown.
		SetSetting ();
	}
	
	public void Play(){
		Application.LoadLevel (2);
	}
	public void HighScore(){
		print (EncryptManager.getInstance().decode ("GggKCk8FUh0TCA=="));
	}
	public void Setting(){
		print (EncryptManager.getInstance ().decode ("IQQZFgYYVg=="));
	}
	public void MoreGame(){
		print (EncryptManager.getInstance().decode ("Hw4fB08RUB8E"));
	}
	public void SetSound(){
		// From 0, a press saves SOUND_OFF. From 1, the next press reaches 2, saves SOUND_ON and
		// wraps to 0.
		countSound++;
		if (countSound == 1) {
			print (EncryptManager.getInstance ().decode ("AQ4YDAtWVRsSDAADEw=="));
			PlayerPrefs.SetInt(GameCt.strSound,GameCt.SOUND_OFF);
			imageSound.sprite = imageSoundOff;
		} else if(countSound == 2) {
			print(EncryptManager.getInstance().decode ("AQ4YDAtWVBwADw4K"));
			countSound=0;
			PlayerPrefs.SetInt(GameCt.strSound,GameCt.SOUND_ON);
			imageSound.sprite = imageSoundOn;
		}
	}

	private void SetMap(){
		PlayerPrefs.SetInt (GameCt.strMap, 1);
	}
	/// <summary>
	/// Only the off case is handled; any other saved value leaves countSound and the sprite
	/// unchanged.
	/// </summary>
	private void SetSetting(){
		int value = PlayerPrefs.GetInt (GameCt.strSound);
		if (value == GameCt.SOUND_OFF) {
			countSound = 1;
			imageSound.sprite = imageSoundOff;
		}
	}
	public void ResetGame(){
		GameCt.sttplayer=true;
		GameCt.shortgun = true;
		GameCt.attackcoi=false;
		GameCt.numbulletaka=0;
		GameCt.numbulletcoi=0;
		GameCt.numbom = 15;
		GameCt.huong = 1;
		GameCt.heathplayer=5;
		GameCt.player=3;
		GameCt.score=0;
		GameCt.kclinh=false;
		GameCt.tangxy = false;
		GameCt.kttangxy = false;
		GameCt.giamxy = false;
		GameCt.ktgiamxy= false;
		GameCt.dung = false;
		GameCt.winmap = false;
		GameCt.vitriwin = 0;
		GameCt.loaichet = 1;
		GameCt.vitriketthuclen = new Vector2(0,0);
		GameCt.level=1;
		GameCt.jump= false;
		GameCt.vitriketthucxuong =new Vector2(0,0);
		GameCt.leftcam = 0;
		GameCt.sttmap2=false;
		GameCt.sttmap3=false;
		GameCt.sttmap4=false;
		GameCt.sttmap5=false;
		GameCt.sttmap6=false;
		// Also saves map progress as 1 under strMap.
		SetMap ();
	}
	public void Exit(){
		Application.Quit ();
	}
}
