/*
 * Holds the game's sound clips behind one static Instance. Each public Make method plays its clip
 * through MakeSound unless the cached setting equals GameCt.SOUND_OFF. The setting is read from
 * PlayerPrefs under GameCt.strSound in Awake and again every Update. Start sets it to SOUND_ON,
 * and the next Update reloads the saved value.
 */
using UnityEngine;


public class SoundEffectHelper : MonoBehaviour {

	/// <summary>
	/// Set in Awake to the most recent instance. A second instance logs an error but still replaces
	/// the reference.
	/// </summary>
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
	/// <summary>
	/// Only SOUND_OFF silences the clips; any other stored value lets them play.
	/// </summary>
	int stateSound;
	void Awake(){
		if (Instance != null) {
			Debug.LogError (EncryptManager.getInstance().decode("PxQBFgYGXRdBBAwcAlAcAggRTxlXUjICFwESdBQHCAEbBXkXDR0HHVc="));
		}
		Instance = this;
		// PlayerPrefs.GetInt returns 0 if the key has never been saved.
		stateSound = PlayerPrefs.GetInt (GameCt.strSound);
	}
	void Start(){
		stateSound = GameCt.SOUND_ON;
	}
	void Update(){
		// Polled each frame, so a setting saved elsewhere takes effect on the next frame without
		// any notification.
		stateSound = PlayerPrefs.GetInt (GameCt.strSound);
	}
	/// <summary>
	/// Every wrapper below follows this pattern: check the cached setting, then hand one fixed clip
	/// to MakeSound.
	/// </summary>
	public void MakesoundBackground()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundBackground);
		}
	}
	public void MakesoundBomPlane()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundBomPlane);
		}
	}
	public void MakesoundChangeGun()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundChangeGun);
		}
	}
	public void Makesoundattackchao()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundattackchao);
		}
	}
	public void Makesoundattackcoi()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundattackcoi);
		}
	}
	public void Makesoundattackgunwall()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundattackgunwall);
		}
	}
	public void MakesoundAttackgun()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundAttackgun);
		}
	}
	public void Makesoundenemydie1()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundenemydie1);
		}
	}
	public void Makesoundenemydie2()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundenemydie2);
		}
	}
	public void Makesoundenemydie3()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundenemydie3);
		}
	}
	public void Makesoundenemydie4()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundenemydie4);
		}
	}
	public void MakesoundExpbom()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundExpbom);
		}
	}
	/// <summary>
	/// Same gate as the other wrappers, so the game-over clip is also silent when sound is off.
	/// </summary>
	public void MakesoundGameOver()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundGameOver);
		}
	}
	public void MakeSoundItem()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (SoundItem);
		}
	}
	public void MakeSoundMobie()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (SoundMobie);
		}
	}
	public void MakesoundExpbigbom()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundExpbigbom);
		}
	}
	public void MakesoundOlderman()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundOlderman);
		}
	}
	public void MakesoundPlayerDie()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundPlayerDie);
		}
	}
	public void MakesoundPlayerDie1()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundPlayerDie1);
		}
	}
	public void MakesoundAttackGun1()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundAttackGun1);
		}
	}
	public void MakesoundAttackaka()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundAttackaka);
		}
	}
	public void MakesoundSong()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundSong);
		}
	}
	public void MakesoundAttackCoi()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundAttackCoi);
		}
	}
	public void MakesoundEnemyattack()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundEnemyattack);
		}
	}
	public void MakesoundTankrun()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundTankrun);
		}
	}
	public void MakesoundTankattack()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundTankattack);
		}
	}
	public void MakesoundTankrun2()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundTankrun2);
		}
	}
	public void MakesoundBossno()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundBossno);
		}
	}
	public void MakesoundGackExp()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundGackExp);
		}
	}
	/// <summary>
	/// Last of the gated wrappers, for the water clip.
	/// </summary>
	public void Makesoundwater()
	{
		if (stateSound != GameCt.SOUND_OFF) {
			MakeSound (soundwater);
		}
	}
	/// <summary>
	/// PlayClipAtPoint creates a temporary AudioSource at this object's position, which is removed
	/// when the clip ends. Calling this directly skips the sound-setting check.
	/// </summary>
	public void MakeSound(AudioClip originalClip)
	{
		AudioSource.PlayClipAtPoint (originalClip, transform.position);
	}
}
