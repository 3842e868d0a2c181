/*
 * Holds the game's shared state as static fields, so every script reads and writes a single copy
 * that lasts across scene loads without needing an instance. HomeControl.ResetGame writes many of
 * these fields back to the starting values given here. The string fields serve as PlayerPrefs
 * keys.
 */
using UnityEngine;

public class GameCt : MonoBehaviour {
	/// <summary>
	/// Stored in PlayerPrefs under strSound. An unset key reads as 0, which matches neither value,
	/// so HomeControl leaves the icon in its on state.
	/// </summary>
	public const int SOUND_ON = 1;
	public const int SOUND_OFF = 2;
	

	public static Vector2 direction = new Vector2(1,0);
	public static bool sttplayer = true;
	public static bool attack = false;
	public static bool bom = false;
	public static bool sttattack = false;
	public static bool attackak = false;
	public static bool shortgun = true;
	public static bool attackcoi = false;
	public static bool fire = false;
	//ak 47
	public static int numbulletaka = 0;
	public static int numbulletcoi = 0;
	public static int numbom = 15;
	public static bool coi = false;
	public static int huong = 1;
	public static bool loaded = false;
	public static bool stbom = false;
	/// <summary>
	/// FishScript lowers this by 2 or 3 per hit, and ResetGame sets it back to 5.
	/// </summary>
	public static int heathplayer = 5;
	public static int player = 3;
	public static int score=0;
	public static int high  = 0;
	public static int highscore = 0;
	public static int totalscore;
	/// <summary>
	/// FishScript and ItemScript both skip their collision probes while this is true.
	/// </summary>
	public static bool pause=false;
	public static int giay = 180;
	public static bool kclinh=false;
	public static bool tangxy = false;
	public static bool kttangxy = false;
	public static bool giamxy = false;
	public static bool ktgiamxy= false;
	public static bool dung = false;
	public static bool winmap = false;
	public static bool nextlevel=false;
	public static bool boat1=false;
	public static bool boat2= false;
	public static bool vuc=false;
	public static float vitriwin = 0;
	public static int loaichet = 1;
	public static Vector2 vitriketthuclen = new Vector2(0,0);
	public static int level=1;
	public static bool jump= false;
	public static Vector2 vitriketthucxuong =new Vector2(0,0);
	public static float leftcam = 0;
	public static float rightcam =0;
	public static float vitribatdaulen;
	public static float vitribatdauxuong;
	public static bool hoisinh = false;
	/// <summary>
	/// Computed once, when the class is first used, through EncryptManager's decode. HomeControl
	/// uses strMap and strSound as PlayerPrefs keys.
	/// </summary>
	public static string strMap   = EncryptManager.getInstance().decode ("ARUMFgobUAI=");
	public static string strSound = EncryptManager.getInstance().decode("ARUMFgoFXgcPCQ==");
	public static string strhighscore = EncryptManager.getInstance().decode ("ARUMFgoeWBUJHgEABFQ=");
	public static bool sttmap2=false;
	public static bool sttmap3=false;
	public static bool sttmap4=false;
	public static bool sttmap5=false;
	public static bool sttmap6=false;
	public static bool victory = false;
	public static bool tangcam= false;
}
