using UnityEngine;


/// <summary>
/// Singleton that plays one-shot sound effects unless the saved sound setting is 2.
/// </summary>
public class SoundEffectHelper : MonoBehaviour {

	public static SoundEffectHelper Instance;
	public AudioClip soundBackground;
	public AudioClip soundBomPlane;
	public AudioClip soundChangeGun;
	public AudioClip soundattackchao;
	public AudioClip soundattackcoi;
	public AudioClip soundattackgunwall;
	public AudioClip soundAttackgun;
	public AudioClip soundenemydie1;
	public AudioClip soundenemydie2;
	public AudioClip soundenemydie3;
	public AudioClip soundenemydie4;
	public AudioClip soundExpbom;
	public AudioClip soundGameOver;
	public AudioClip SoundItem;
	public AudioClip SoundMobie;
	public AudioClip soundExpbigbom;
	public AudioClip soundOlderman;
	public AudioClip soundPlayerDie;
	public AudioClip soundPlayerDie1;
	public AudioClip soundAttackGun1;
	public AudioClip soundAttackaka;
	public AudioClip soundSong;
	public AudioClip soundAttackCoi;
	public AudioClip soundEnemyattack;
	public AudioClip soundTankrun;
	public AudioClip soundTankattack;
	public AudioClip soundTankrun2;
	public AudioClip soundBossno;
	public AudioClip soundGackExp;
	public AudioClip soundwater;
	int stateSound;
	void Awake(){
		// A second instance only logs an error; the newest one still replaces Instance.
		if (Instance != null) {
			Debug.LogError (EncryptManager.getInstance().decode("PxQBFgYGXRdBBAwcAlAcAggRTxlXUjICFwESdBQHCAEbBXkXDR0HHVc="));
		}
		Instance = this;
		stateSound = PlayerPrefs.GetInt (GameCt.strSound);
	}
	void Start(){
		// Forced to 1 here, but Update reloads the saved setting on the next frame, so this lasts
		// at most one frame.
		stateSound = 1;
	}
	void Update(){
		// Reading the preference every frame picks up mute changes at once; a missing key reads as
		// 0, which plays sound.
		stateSound = PlayerPrefs.GetInt (GameCt.strSound);
	}
	public void MakesoundBackground()
	{
		if (stateSound != 2) {
			MakeSound (soundBackground);
		}
	}
	public void MakesoundBomPlane()
	{
		if (stateSound != 2) {
			MakeSound (soundBomPlane);
		}
	}
	public void MakesoundChangeGun()
	{
		if (stateSound != 2) {
			MakeSound (soundChangeGun);
		}
	}
	public void Makesoundattackchao()
	{
		if (stateSound != 2) {
			MakeSound (soundattackchao);
		}
	}
	public void Makesoundattackcoi()
	{
		if (stateSound != 2) {
			MakeSound (soundattackcoi);
		}
	}
	public void Makesoundattackgunwall()
	{
		if (stateSound != 2) {
			MakeSound (soundattackgunwall);
		}
	}
	public void MakesoundAttackgun()
	{
		if (stateSound != 2) {
			MakeSound (soundAttackgun);
		}
	}
	public void Makesoundenemydie1()
	{
		if (stateSound != 2) {
			MakeSound (soundenemydie1);
		}
	}
	public void Makesoundenemydie2()
	{
		if (stateSound != 2) {
			MakeSound (soundenemydie2);
		}
	}
	public void Makesoundenemydie3()
	{
		if (stateSound != 2) {
			MakeSound (soundenemydie3);
		}
	}
	public void Makesoundenemydie4()
	{
		if (stateSound != 2) {
			MakeSound (soundenemydie4);
		}
	}
	public void MakesoundExpbom()
	{
		if (stateSound != 2) {
			MakeSound (soundExpbom);
		}
	}
	public void MakesoundGameOver()
	{
		if (stateSound != 2) {
			MakeSound (soundGameOver);
		}
	}
	public void MakeSoundItem()
	{
		if (stateSound != 2) {
			MakeSound (SoundItem);
		}
	}
	public void MakeSoundMobie()
	{
		if (stateSound != 2) {
			MakeSound (SoundMobie);
		}
	}
	public void MakesoundExpbigbom()
	{
		if (stateSound != 2) {
			MakeSound (soundExpbigbom);
		}
	}
	public void MakesoundOlderman()
	{
		if (stateSound != 2) {
			MakeSound (soundOlderman);
		}
	}
	public void MakesoundPlayerDie()
	{
		if (stateSound != 2) {
			MakeSound (soundPlayerDie);
		}
	}
	public void MakesoundPlayerDie1()
	{
		if (stateSound != 2) {
			MakeSound (soundPlayerDie1);
		}
	}
	public void MakesoundAttackGun1()
	{
		if (stateSound != 2) {
			MakeSound (soundAttackGun1);
		}
	}
	public void MakesoundAttackaka()
	{
		if (stateSound != 2) {
			MakeSound (soundAttackaka);
		}
	}
	public void MakesoundSong()
	{
		if (stateSound != 2) {
			MakeSound (soundSong);
		}
	}
	public void MakesoundAttackCoi()
	{
		if (stateSound != 2) {
			MakeSound (soundAttackCoi);
		}
	}
	public void MakesoundEnemyattack()
	{
		if (stateSound != 2) {
			MakeSound (soundEnemyattack);
		}
	}
	public void MakesoundTankrun()
	{
		if (stateSound != 2) {
			MakeSound (soundTankrun);
		}
	}
	public void MakesoundTankattack()
	{
		if (stateSound != 2) {
			MakeSound (soundTankattack);
		}
	}
	public void MakesoundTankrun2()
	{
		if (stateSound != 2) {
			MakeSound (soundTankrun2);
		}
	}
	public void MakesoundBossno()
	{
		if (stateSound != 2) {
			MakeSound (soundBossno);
		}
	}
	public void MakesoundGackExp()
	{
		if (stateSound != 2) {
			MakeSound (soundGackExp);
		}
	}
	public void Makesoundwater()
	{
		if (stateSound != 2) {
			MakeSound (soundwater);
		}
	}
	/// <summary>
	/// Plays at this object's position with a temporary source, so overlapping effects do not cut
	/// each other off.
	/// </summary>
	public void MakeSound(AudioClip originalClip)
	{
		AudioSource.PlayClipAtPoint (originalClip, transform.position);
	}
}
