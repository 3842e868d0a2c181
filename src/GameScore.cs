/*
 * Renders score, high, ammo, bomb, lives and timer values onto UI Text fields, while the numbers
 * themselves live in GameCt statics. Each update method first changes the static and then rewrites
 * its labels. Other scripts reach this component through the lazily found Instance, as ItemScript
 * does when an item is collected. TotalScore also persists the running total through PlayerPrefs.
 */
using UnityEngine.UI;
using UnityEngine;

public class GameScore : MonoBehaviour {
	
	// The Canvas's Text component
	Text scoreTextUI;

	public Text txtScore;
	public Text scoreText;

	public Text txtNumberButtet;
	public Text txtNumberBom;
	public Text txtNumberPlayer;
	public Text txtTimer;
	public Text txtHigh;
	public Text highText;
	public Text totalscore;
	public Text highscoreText;

	// Singleton
	private static GameScore ins;
	/// <summary>
	/// Found with FindObjectOfType on first use and then cached. Unity's null check treats a
	/// destroyed instance as null, so a later scene's GameScore is found again. Returns null if no
	/// GameScore exists in the scene.
	/// </summary>
	public static GameScore Instance
	{
		get {	
			if(ins == null)	{
				ins = FindObjectOfType<GameScore>();				
			}
			return ins; 
		}		
	}

	private int score;

	public int Score{
		get {return score;}
		set {score = value;}
	}
	private int high;
	private int _highScore;
	// Use this for initialization
	void Start () 
	{
		// Get the component
		scoreTextUI = GetComponent<Text>();	
		// PlayerPrefs.GetInt yields 0 when the key has never been saved.
		_highScore = PlayerPrefs.GetInt(EncryptManager.getInstance ().decode ("GggKChwVXgAE"));
	}

	public void UpdateScoreTextUI(int score)
	{
		print(EncryptManager.getInstance ().decode ("Ew=="));
		// Adds a delta rather than setting a value: with GameCt.score at 100, a call with 50 shows
		// 150.
		GameCt.score += score;
		// Update the text
		txtScore.text = EncryptManager.getInstance ().decode ("Ug==") + GameCt.score;
		scoreText.text = EncryptManager.getInstance ().decode ("Ug==") + GameCt.score;
	}

	public void UpdateNumberBulletTextUI(){
		txtNumberButtet.text = EncryptManager.getInstance ().decode ("Ug==") + GameCt.numbulletaka;
		txtNumberBom.text = EncryptManager.getInstance ().decode ("Ug==")+ GameCt.numbom;
		txtNumberPlayer.text = EncryptManager.getInstance ().decode ("Kg==") + GameCt.player;
		txtTimer.text = EncryptManager.getInstance ().decode ("Ug==") + GameCt.giay;
	}
	public void UpdateHighTextUI(int high){
		// Update the text
		GameCt.high += high;
		txtHigh.text = EncryptManager.getInstance ().decode ("Ug==") + GameCt.high;
	}
	//check hight score setting to screen (end game screen)
	public void CheckHightScore(){
		// Raises the record only for a strictly higher score, so an equal score leaves it
		// unchanged.
		if (GameCt.highscore < GameCt.score) {
			GameCt.highscore = GameCt.score;
		}
		highscoreText.text = EncryptManager.getInstance ().decode (string.Empty) + GameCt.highscore;
		highText.text = EncryptManager.getInstance ().decode (string.Empty)  + GameCt.highscore;
		scoreText.text = EncryptManager.getInstance ().decode (string.Empty)  +  GameCt.score;
	}
	public void ResetScore(){
		GameCt.score = 0;
		// Update the text
		txtScore.text = EncryptManager.getInstance ().decode ("UkE=") + GameCt.score;
	}
	public void ResetHigh(){
		GameCt.high = 0;
		// Update the text
		txtHigh.text = EncryptManager.getInstance ().decode ("UkE=") + GameCt.high;
	}
	//total score
	public void TotalScore(){
		// Adds the current score to the running total on every call, so two calls without a score
		// reset count it twice.
		GameCt.totalscore += GameCt.score;
		totalscore.text = EncryptManager.getInstance ().decode (string.Empty) + GameCt.totalscore;
		PlayerPrefs.SetInt (EncryptManager.getInstance ().decode ("ARUfFgACUB4SDg0dEw=="), GameCt.totalscore);
	}

}
