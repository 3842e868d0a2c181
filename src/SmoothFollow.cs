/*
 * Drives a 2D orthographic camera that follows the player. Start places the camera 2.5 units right
 * of the player and records the vertical gap between them. It also works out the visible width and
 * publishes the view's left and right edges to GameCt, and Update refreshes those edges every
 * frame. While GameCt.dung is false, Update moves the camera with SmoothDamp. The vertical target
 * is handled as climbing or descending segments, flagged and bounded by GameCt fields. Horizontal
 * follow only moves forward. GameCt.nextlevel is raised once the player passes the win position.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	
	private float smoothTime = 0.25f;
	private Vector3 velocity = Vector3.zero;
	public Transform player;
	public float tamcamx;
	private float tamcamy;
	private float ycamstart;
	public Vector3 offset;
	private Camera cam;
	private float height;
	private float width;
	private float camkt;//khoang cach camera voi nhanvat
	public GameObject rambo;
	// Use this for initialization
	void Start ()
	{
		transform.position = new Vector3 (player.transform.position.x + 2.5f, transform.position.y, transform.position.z);
		tamcamx = transform.position.x;
		tamcamy = transform.position.y;
		ycamstart = transform.position.y;
		// Camera height above the player, added back to the player's y to keep the same framing.
		// For example, camera y 2 and player y -1 give camkt 3.
		camkt = transform.position.y - player.transform.position.y;
		cam = Camera.main;
		// orthographicSize is half the view height. For example, size 5 and aspect 1.6 give height
		// 10 and width 16, so leftcam is x - 8 and rightcam is x + 8.
		height = 2f * cam.orthographicSize;
		width = height * cam.aspect;
		GameCt.leftcam = transform.position.x - width/2;
		GameCt.rightcam = transform.position.x + width/2;

	}

	void Update ()
	{	
		// Recomputed every frame because the camera moves, so GameCt always holds the current view
		// edges.
		GameCt.leftcam = transform.position.x - width/2;
		GameCt.rightcam = transform.position.x + width/2;
		if (!GameCt.dung) {
			
			if (GameCt.tangxy && !GameCt.hoisinh) {
				// Before kttangxy is set, the camera climbs with the player once they pass
				// vitribatdaulen, and only while the player is above tamcamy.
				if (!GameCt.kttangxy) {
					if (player.transform.position.x > GameCt.vitribatdaulen) {
						if (tamcamy < player.transform.position.y) {
							if (tamcamy < player.transform.position.y) {
								tamcamy = player.transform.position.y + camkt;

								transform.position = Vector3.SmoothDamp (transform.position, new Vector3 (player.transform.position.x + 1f, tamcamy, transform.position.z), ref velocity, smoothTime);
							}
						}
					}
				} else {

					// The bounded climb applies only while tamcamx and tamcamy are inside the
					// segment's start x, end x and end y. The target height is capped so player y
					// + camkt stays below end y + 2.
					if (tamcamx > GameCt.vitribatdaulen && tamcamx < GameCt.vitriketthuclen.x && tamcamy < GameCt.vitriketthuclen.y) {
						if (tamcamy < player.transform.position.y) {
							if (player.transform.position.y < GameCt.vitriketthuclen.y) {
								if (player.transform.position.y + camkt < GameCt.vitriketthuclen.y+2) {
									tamcamy = player.transform.position.y + camkt;
								}

								transform.position = Vector3.SmoothDamp (transform.position, new Vector3 (player.transform.position.x + 1f, tamcamy, transform.position.z), ref velocity, smoothTime);
								// Reset to the player's height after the step, so the next frame
								// compares against the player rather than against the camera
								// target.
								tamcamy = player.transform.position.y;
							}
						}
					} else if (player.transform.position.x > GameCt.vitriketthuclen.x) {
						// Past the segment's end, the camera settles at end y + 2. Both climb
						// flags are cleared, so later frames skip this block.
						transform.position = Vector3.SmoothDamp (transform.position, new Vector3 (player.transform.position.x + 1f, GameCt.vitriketthuclen.y+2, transform.position.z), ref velocity, smoothTime);
						tamcamy = GameCt.vitriketthuclen.y+2;
						GameCt.tangxy = false;
						GameCt.kttangxy = false;
					}
				}
			}
			if (GameCt.giamxy && !GameCt.hoisinh) {
				if (!GameCt.ktgiamxy) {
					if (player.transform.position.x > GameCt.vitribatdauxuong) {
						if (tamcamy > player.transform.position.y) {
							if (tamcamy > player.transform.position.y) {
								tamcamy = player.transform.position.y + camkt;
								transform.position = Vector3.SmoothDamp (transform.position, new Vector3 (player.transform.position.x + 1f, tamcamy, transform.position.z), ref velocity, smoothTime);
								tamcamy = player.transform.position.y;
							}
						}
					}
				} else {
					// Mirror of the climb case for a descending segment, bounded by
					// vitribatdauxuong, the end x and the end y.
					if (player.transform.position.x > GameCt.vitribatdauxuong && player.transform.position.x < GameCt.vitriketthucxuong.x && tamcamy > GameCt.vitriketthucxuong.y) {
						if (tamcamy > player.transform.position.y) {
							if (tamcamy > player.transform.position.y) {
								tamcamy = player.transform.position.y + camkt;
								transform.position = Vector3.SmoothDamp (transform.position, new Vector3 (player.transform.position.x + 1f, tamcamy, transform.position.z), ref velocity, smoothTime);
								tamcamy = player.transform.position.y;
							}
						}
					} else if (player.transform.position.x >= GameCt.vitriketthucxuong.x) {
						// At or past the descent end, the camera targets the end height and both
						// descent flags are cleared so the segment runs once.
						tamcamy = GameCt.vitriketthucxuong.y;
						transform.position = Vector3.SmoothDamp (transform.position, new Vector3 (player.transform.position.x + 1f, tamcamy, transform.position.z), ref velocity, smoothTime);
						GameCt.giamxy=false;
						GameCt.ktgiamxy=false;
					}
				}
			}

			// tamcamx holds the furthest x reached, so walking back leaves the camera still. The
			// horizontal target is always player x + 1.
			if (tamcamx < player.position.x) {
				transform.position = Vector3.SmoothDamp (transform.position, new Vector3 (player.transform.position.x + 1f, tamcamy, transform.position.z), ref velocity, smoothTime);
				tamcamx = player.position.x;
			}
			// Pulls the camera down when the player drops to within 0.5 of the lower view edge
			// measured from tamcamy. For example, tamcamy 0 and size 5 give a threshold of -4.5.
			// The target never goes below ycamstart.
			if (player.transform.position.y < tamcamy - cam.orthographicSize + 0.5f) {
				if (player.transform.position.y + camkt > ycamstart) {
					transform.position = Vector3.SmoothDamp (transform.position, new Vector3 (transform.position.x, player.transform.position.y + camkt, transform.position.z), ref velocity, smoothTime);
				} else {
					transform.position = Vector3.SmoothDamp (transform.position, new Vector3 (transform.position.x, ycamstart, transform.position.z), ref velocity, smoothTime);
				}
			}
		} else if (GameCt.dung && GameCt.tangcam) {
			// While dung is set, each tangcam request nudges the camera 0.3 right once, then
			// clears the request.
			transform.position = new Vector3 (transform.position.x + 0.3f, transform.position.y, transform.position.z);
			GameCt.tangcam = false;
		}


		// Checked every frame whether or not dung is set.
		if (player.transform.position.x >= GameCt.vitriwin && GameCt.winmap) {
			GameCt.nextlevel = true;
		}
	}
}
