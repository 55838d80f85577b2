/*
 * Runs the player's weapons and on-screen controls: it reads the fire button, spawns shots and
 * effects, resolves what each shot hits, and keeps score, cash and the pause and game-over
 * screens. OnGUI polls touches on mobile, or the mouse in the Windows editor, against rectFire and
 * calls CameraJerk for each accepted shot. CameraJerk spawns bullets or a rocket and starts
 * checkHit. checkHit raycasts from the screen centre and, by collider tag and SelWeapon, plays
 * effects, lowers per-target power counters and adds to score and the "TotalCash" PlayerPrefs key.
 * Start has to set up rectFire and the textures before OnGUI relies on them, and LateUpdate saves
 * any new best score.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


[System.Serializable]
public class PlayerRotation22222 : MonoBehaviour
{
	public GameObject prefebFireEffect;
	public GameObject prefebMetal;
	public GameObject prefebWood;
	public GameObject prefebTerrain;
	public GameObject rlRocket;
	public GameObject prefebRLPartical;
	public GameObject gunFireFlamePos;
	public GameObject gunFireFlamePos2;
	public GameObject gunFireFlame;
	/// <summary>
	/// Holds the most recently spawned rocket; checkHit destroys whichever rocket is held here once
	/// its wait ends.
	/// </summary>
	GameObject prefebRL;
	public GameObject prefabExplosion;
	public GameObject prefabExplosionnew;
	public GameObject enemyFirePos;
	public GameObject gunBullet;
	GameObject prefebgunBullet;
	GameObject prefebgunBullet2;
	GameObject explosion;
	public GameObject metalEffect;
	public GameObject bloodEffect;
	Vector2 touchDeltaPosition;
	object y;
	object x;
	
	public float speed = 0.8f;
	int playerGunBurst = 30, DplayerGunBurst = 8;
	int rlGunBurst = 1;
	/// <summary>
	/// Gun shots and showing the gun in changeWeapon both need Time.time to be past timeReload.
	/// </summary>
	int timeReload = 0, DtimeReload = 0;
	/// <summary>
	/// When counterRL is zero or below, a rocket press plays only the empty click, and CameraJerk
	/// hides the launcher rocket when it equals zero.
	/// </summary>
	int countReload = 90,counterRL=2;
	/// <summary>
	/// Game time before which the rocket launcher neither fires nor clicks again.
	/// </summary>
	float DFireTime=0;
	/// <summary>
	/// Holds one hit counter per tag, Heli11 through Heli55 in that order, at indexes 0 to 14, so
	/// it needs at least 15 entries.
	/// </summary>
	public int[ ] gunheliPower;
	/// <summary>
	/// Start sets transportChopperPower and commanchePower to 100; gun hits take 2 and 3 off them,
	/// and rocket hits take 35 and 25.
	/// </summary>
	public int transportChopperPower;
	public int commanchePower;
	int score = 0;
	int bestScore;

	/// <summary>
	/// Holds the latest raycast result from checkHit; heli11Hit to heli55Hit and CommancheHit read
	/// it.
	/// </summary>
	[System.NonSerialized]
	public static RaycastHit hit;
	[System.NonSerialized]
	public static int heliPower = 25;
	[System.NonSerialized]
	public static float rotationSpeed=130;
	
	/// <summary>
	/// Escape toggles isPause in Update, and while it is true Update stops early and OnGUI shows
	/// the paused label instead of the controls.
	/// </summary>
	[System.NonSerialized]
	public static bool isPause;
	
	bool isRL;
	[System.NonSerialized]
	public static bool isRocketFire;
	/// <summary>
	/// Set to false while the fire area is pressed and reset after drawing; both states draw the
	/// same button.
	/// </summary>
	bool istexFire=true;
	bool isAdsPause=true;
	
	public PlayerProperties222 SPlayerProperties;
	public AudioClip ReloadSound,FireSound,TTFireSound,EmptyBurstSound,RLFireSound,woodSound,metalSound,Bomb,metalHit;
	float SW = Screen.width, SH = Screen.height;

	public GUISkin guiSkin;

	Texture texPause,  texFire, texRL, texSecGun, texDifGun, targetPointer,targetPointerSmall;
	Texture clockBG, clockFG,texResume,texRestart,texMenu,texBG;
	public float clockFGMaxWidth;
	
	public float currentHealth;
	object startTime;
	/// <summary>
	/// Health bar size and position, all worked out in Start from the screen height.
	/// </summary>
	int btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight;
	//define the camera which follow the player
	public GameObject cameraPos;
	public Vector3 cameraVec;
	/// <summary>
	/// SelWeapon is set to 0 on death, and neither fire branch in OnGUI matches that value.
	/// </summary>
	public int WEAPON_GUN = 1,WEAPON_RL = 2,SelWeapon = 2;
	Rect  rectFire;
	public CharacterController character;
	public bool isDeathAds = true;
	public GameObject Barrel1, Barrel2;
	public int wingsSpeed = 5;
	
	[System.NonSerialized]
	public static int cash;
	/// <summary>
	/// Scratch value: the stored TotalCash plus the reward for the kill just made.
	/// </summary>
	int AddThisCash;
	public int cashNormalHeli, cashTransportChopper, cashCommanche;
	
	public GameObject ChopperExplosion, commancheExplosion,PauseBtn,PauseDialogue,GameOverDialogue;
	public bool gameOverAds=true;
	public GameObject TransportChopper;
	[System.NonSerialized]
	public static bool isTchopperOn;
	/// <summary>
	/// Rockets left. OnGUI shows them as "n/4", and rocket fire and the mobile fire button both
	/// need at least one.
	/// </summary>
	int bullets = 4;
	public Text ammoTextCount;

	/// <summary>
	/// Static fields outlive a scene reload in Unity, so Start resets isPause, cash, isTchopperOn
	/// and EnemyFakeAI.playerDead for each new round.
	/// </summary>
	public virtual void Start(){
		fireSnd = Resources.Load("Sniper_fire") as AudioClip;
		gameOverAds = true;
		isPause = false;

		cash = 0;
		EnemyFakeAI.playerDead=false;
		SelWeapon = WEAPON_RL;
		// rectFire uses screen coordinates with the origin at bottom left, the same as touch and
		// mouse positions. On a 1920x1080 screen it starts at x = 1920 - 256 = 1664, y = 108 and
		// is 233 pixels square, so it sits near the lower right corner.
		rectFire = new Rect(Screen.width - Screen.height * 0.237f, Screen.height - Screen.height * 0.9f, Screen.height * 0.216f, Screen.height * 0.216f);


		cameraVec = cameraPos.transform.position;
		
		transportChopperPower = 100;
		commanchePower = 100;
		// OnGUI draws with these textures, so they must be loaded here before the first GUI pass.
		loadResources();
		currentHealth=100;
		// On a screen 1080 pixels high, the bar is 358 by 46 pixels and placed 21 pixels from the
		// top left.
		btnHealthWidth=(int)(Screen.height*0.332f);
		btnHealthHeight = (int)(Screen.height * 0.043f);
		btnHealthX = (int)(Screen.height * 0.02f);
		btnHealthY = (int)(Screen.height*0.02f);
		isTchopperOn = false;
	}
	/// <summary>
	/// Each name is a path under a Resources folder, and each result is cast to Texture.
	/// </summary>
	public virtual void loadResources() {
		texPause = (Texture)Resources.Load("texPause", typeof(Texture));
		texFire = (Texture)Resources.Load("Fire", typeof(Texture));
		texRL = (Texture)Resources.Load("texRL", typeof(Texture));
		texSecGun = (Texture)Resources.Load("texSecGun", typeof(Texture));
		texDifGun = (Texture)Resources.Load("texDifGun", typeof(Texture));
		targetPointer = (Texture)Resources.Load("newPointer", typeof(Texture));
		targetPointerSmall = (Texture)Resources.Load("targetPointer", typeof(Texture));
		texResume = (Texture)Resources.Load("texResume", typeof(Texture));
		texRestart = (Texture)Resources.Load("texRestart", typeof(Texture));
		texMenu = (Texture)Resources.Load("texMenu", typeof(Texture));
		texBG=(Texture)Resources.Load("texBG", typeof(Texture));
	}
	
	public virtual void Update() {
		// Pausing is only possible while the player is alive. isPause flips at once, and the
		// coroutine changes the dialogs about 0.01 s later.
		if (Input.GetKeyDown(KeyCode.Escape) && SPlayerProperties.playerHealth>0){
			isPause = !isPause;
			if(!isPause)
				StartCoroutine(ResumeClicked());
			else
				StartCoroutine(PauseClicked());
		}
		
		
		
		// While paused, nothing below runs, including the height reset and the death handling.
		if(isPause)
			return;
		
		// CameraJerk lifts the character by 0.01 for each gun shot. With the gun selected, this
		// puts the character back at this object's height once the Fire animation has stopped.
		if((!SPlayerProperties.AKGun.animation.isPlaying)&&SelWeapon==WEAPON_GUN)
		{
			float setHeight = transform.position.y;
			character.transform.position = new Vector3(character.transform.position.x,setHeight,character.transform.position.z);
		}
		
		// Runs every frame while dead. Setting SelWeapon to 0 stops both fire branches in OnGUI.
		if(SPlayerProperties.playerHealth<=0)
		{
			// isDeathAds is cleared only once per death.
			if(isDeathAds)
				isDeathAds=false;
			
			print ("Paused ...");
			print (SPlayerProperties.playerHealth);
			SelWeapon=0;
		}
			
		
	}
	
		public virtual void LateUpdate() {
		// PlayerPrefs.GetInt gives 0 for a missing key, so the first positive score is saved;
		// after that, a write happens only when the score beats the stored best.
		if (score > PlayerPrefs.GetInt("bestScore")) {
			bestScore = score;
			PlayerPrefs.SetInt("bestScore", bestScore);
			PlayerPrefs.Save();
		}
	}

	public virtual IEnumerator PauseClicked() {
		yield return new WaitForSeconds(0.01f);
		isPause = true;
		PauseBtn.SetActive(false);
		PauseDialogue.SetActive(true);
		// The transport chopper is hidden during the pause only when isTchopperOn is set, and
		// ResumeClicked shows it again under the same test.
		if(TransportChopper && isTchopperOn)
			TransportChopper.SetActive(false);
	
	
	}
	
	public virtual IEnumerator ResumeClicked()
	{
		yield return new WaitForSeconds(0.01f);
		PauseBtn.SetActive(true);
		PauseDialogue.SetActive(false);
		if(TransportChopper && isTchopperOn)
			TransportChopper.SetActive(true);
		// isPause has already been set to false by Update; setting it again here keeps it false
		// after the dialog swap. isAdsPause is re-armed so the next pause clears it once in OnGUI.
		isPause = false;
		isAdsPause = true;

	}
	
	/// <summary>
	/// Unity calls OnGUI for each GUI event, possibly several times per frame, so the input polling
	/// below can run more than once per frame. The one-second DFireTime gate limits rocket shots,
	/// while gun shots are held back by the Fire animation check.
	/// </summary>
	public virtual void OnGUI() {
		GUI.skin = guiSkin;

		ammoTextCount.text=string.Empty;
		// For example, after one rocket shot this shows "3/4".
		ammoTextCount.text = bullets.ToString ()+"/4";
		
		if (SPlayerProperties.playerHealth > 0 && !isPause) {
			// The gun crosshair is drawn at half its texture size. For a 128x128 texture it is 64
			// pixels square and offset by 34.6 and 37.6 pixels from the screen centre.
			if (SelWeapon == WEAPON_GUN)
				GUI.DrawTexture(new Rect(Screen.width / 2 - (targetPointerSmall.width/3.7f), Screen.height / 2 - (targetPointerSmall.height/3.4f),
				                         (float)targetPointerSmall.width/2, (float)targetPointerSmall.height/2), targetPointerSmall);
			else if (SelWeapon == WEAPON_RL)
				GUI.DrawTexture(new Rect(Screen.width * 0.44f, Screen.height * 0.4f, Screen.height * 0.23f, Screen.height * 0.23f * 1.27f), targetPointer);
		}

		
		// Runs on every GUI call while dead, so the game-over dialog is activated again each time.
		// gameOverAds is cleared only on the first call.
		if(SPlayerProperties.playerHealth <=0){

			if (gameOverAds) {
				gameOverAds = false;
			}
			GameOverDialogue.SetActive(true);
			PauseBtn.SetActive(false);
			GUI.Label(new Rect(Screen.width * 0.32f, Screen.height * 0.25f, Screen.height * 0.5f, Screen.height * 0.2f), "Game Over", guiSkin.customStyles[3]);
			if(TransportChopper)
			TransportChopper.SetActive(false);
		}

		if (!(isPause)) {
			// Looks up the "Apache(Clone)" object by name and turns its AudioSource back on
			// whenever it is found disabled while not paused.
			if((GameObject.Find ("Apache(Clone)"))&&((AudioSource)GameObject.Find ("Apache(Clone)").GetComponent (typeof(AudioSource))).enabled==false)
			((AudioSource)GameObject.Find ("Apache(Clone)").GetComponent (typeof(AudioSource))).enabled=true;
			
			
			float rectFill;
			// At exactly 1000, currentHealth is read on a 0 to 100 scale; otherwise it takes
			// playerHealth on a 0 to 1000 scale. On a 1080-pixel-high screen, the start values
			// give (int)(358 / 1.23) = 291, and playerHealth 500 gives 145.
			if(SPlayerProperties.playerHealth==1000)
			{
				rectFill=(int)(currentHealth/100*btnHealthWidth/1.23f);
			}
			else
			{
				currentHealth=SPlayerProperties.playerHealth;
				rectFill=(int)(currentHealth/1000*btnHealthWidth/1.23f);
			}


			{
					if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.BlackBerryPlayer) {
							// Each touch is tested in order, and a touch outside the area sets
							// istexFire back to true, so the last touch checked decides the
							// pressed state.
							for (int i=0; i<Input.touchCount; i++) {
									if (rectFire.Contains (Input.GetTouch (i).position) && Input.touchCount > 0) {
											istexFire = false;
											// StartCoroutine runs CameraJerk at once up to its
											// first yield. The gun path has no yield, so
											// Play("Fire") has started before the next touch is
											// checked, and the isPlaying test then blocks it.
											if (SelWeapon == WEAPON_GUN && Time.time > timeReload && 
											    !SPlayerProperties.AKGun.animation.isPlaying) {
											
													GameObject gunFireFlameInitializer = (GameObject)Instantiate (gunFireFlame, gunFireFlamePos.transform.position, gunFireFlamePos.transform.rotation);
													GameObject gunFireFlameInitializer2 = (GameObject)Instantiate (gunFireFlame, gunFireFlamePos2.transform.position, gunFireFlamePos.transform.rotation);
													// Each flash lasts 0.1 s.
													Destroy (gunFireFlameInitializer, 0.1f);
													Destroy (gunFireFlameInitializer2, 0.1f);
													StartCoroutine (CameraJerk ());
											}
									
									
											// Rockets need at least one bullet left and the rocket
											// launcher selected.
											if (bullets > 0 && SelWeapon == WEAPON_RL) {
												// The click sounds once a shot, behind the shot's own gate, and only with sound on.
												if (Time.time > DFireTime && PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
												audio.PlayOneShot (fireSnd);
													if (counterRL <= 0) {
															if(Time.time > DFireTime){
																// DFireTime is set a second ahead, so shots and empty
																// clicks come at least a second apart.
																DFireTime=Time.time+1;
																if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
																AudioSource.PlayClipAtPoint(EmptyBurstSound, transform.position);
															}
													} else {
															if (Time.time > DFireTime) {
																	DFireTime = Time.time + 1;
																	StartCoroutine (CameraJerk ());
																	// Example: with 4 bullets, a shot at t = 10.2 sets
																	// DFireTime to 11.2 and bullets to 3. A press at
																	// 10.9 is ignored, and one at 11.3 fires again.
																	bullets--;
															}
													}
											}
									
									} else {
											istexFire = true;
									}
							}
									
							// The mobile fire button is drawn only while rockets remain, at the
							// same place whether pressed or not. GUI coordinates start at the top
							// left, so 0.7 of the height puts it near the bottom.
							if (!istexFire) {
									istexFire = true;
									if (bullets > 0)
											GUI.DrawTexture (new Rect (Screen.width - Screen.height * 0.237f - 5, Screen.height * 0.7f - 5, Screen.height * 0.236f, Screen.height * 0.236f),
					                 texFire);
							} else if (bullets > 0)
									GUI.DrawTexture (new Rect (Screen.width - Screen.height * 0.237f - 5, Screen.height * 0.7f - 5, Screen.height * 0.236f, Screen.height * 0.236f),
			                 texFire);
					} else if (Application.platform == RuntimePlatform.WindowsEditor) {
						// Input.mousePosition also uses a bottom-left origin, so it can be tested
						// against rectFire directly. This test accepts bullets at 0, but the
						// rocket branch below still needs more than 0.
						if (bullets >= 0 && rectFire.Contains (Input.mousePosition) && Input.GetMouseButton (0)) {
								istexFire = false;
								if (SelWeapon == WEAPON_GUN && Time.time > timeReload && !SPlayerProperties.AKGun.animation.isPlaying) {
										GameObject gunFireFlameInitializer = (GameObject)Instantiate (gunFireFlame, gunFireFlamePos.transform.position, gunFireFlamePos.transform.rotation);
										GameObject gunFireFlameInitializer2 = (GameObject)Instantiate (gunFireFlame, gunFireFlamePos2.transform.position, gunFireFlamePos.transform.rotation);
										Destroy (gunFireFlameInitializer, 0.1f);
										Destroy (gunFireFlameInitializer2, 0.1f);
										StartCoroutine (CameraJerk ());
								}
						
						
						
								// Unlike the touch path, this path plays no fireSnd click.
								if (bullets > 0 && SelWeapon == WEAPON_RL)
										if (counterRL <= 0) {
												if (Time.time > DFireTime) {
														DFireTime = Time.time + 1;
														if (PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
																AudioSource.PlayClipAtPoint (EmptyBurstSound, transform.position);
												}
										} else {
												if (Time.time > DFireTime) {
														DFireTime = Time.time + 1;
														StartCoroutine (CameraJerk ());
														bullets--;
												}
										}
						} else {
								istexFire = true;
						}
						
						if (!istexFire) {
								istexFire = true;
								// In the editor, the button is drawn every GUI call at the same
								// spot, whatever the bullet count.
								GUI.DrawTexture (new Rect (Screen.width * 0.86f, Screen.height * 0.75f, Screen.height * 0.23f, Screen.height * 0.23f), texFire);
						} else
								GUI.DrawTexture (new Rect (Screen.width * 0.86f, Screen.height * 0.75f, Screen.height * 0.23f, Screen.height * 0.23f), texFire);
					}
			}
		}
		
		
		if(SPlayerProperties.playerHealth > 0 && !isPause) {
			
		}
		
		
		if(isPause)
		{
		
			// isAdsPause is cleared once per pause; ResumeClicked sets it back to true.
			if(isAdsPause)
			{
				isAdsPause=false;
			}
			
				
				
			// On a 1920x1080 screen, the label starts at x = 710, y = 270 and is 432 by 216
			// pixels.
			GUI.Label(new Rect(Screen.width* 0.37f, Screen.height* 0.25f, Screen.height * 0.4f, Screen.height* 0.2f), "Paused", guiSkin.customStyles[1]);

		
		}
	}
	/// <summary>
	/// Everything up to the first yield runs inside the calling StartCoroutine. Only the rocket
	/// path yields, and only while reloading.
	/// </summary>
	public virtual IEnumerator CameraJerk() {
		if (SelWeapon == WEAPON_GUN) {
			prefebgunBullet = (GameObject)Instantiate (gunBullet, gunFireFlamePos.transform.position, Quaternion.identity);
			prefebgunBullet2 = (GameObject)Instantiate (gunBullet, gunFireFlamePos2.transform.position, Quaternion.identity);
			// TransformDirection turns local forward into world space, so both bullets are pushed
			// along this object's facing. They are destroyed after 1 s.
			prefebgunBullet.rigidbody.AddForce (transform.TransformDirection ((new Vector3 (0, 0, 20000))));
			prefebgunBullet2.rigidbody.AddForce (transform.TransformDirection ((new Vector3 (0, 0, 20000))));
			
			Destroy (prefebgunBullet, 1);
			Destroy (prefebgunBullet2, 1);
			
			
			// While Fire plays, animation.isPlaying stays true, which blocks the next gun shot in
			// OnGUI and the height reset in Update.
			SPlayerProperties.AKGun.animation.Play ("Fire");

			if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON){
				audio.clip = FireSound;
				audio.Play ();
			}
                                                                                 
			// The barrels turn a fixed step per shot: with wingsSpeed 5 at 60 fps, 5 × 0.0167 ×
			// 100 ≈ 8 degrees, in opposite directions.
			Barrel2.transform.Rotate (0, wingsSpeed * Time.deltaTime * 100, 0);
			Barrel1.transform.Rotate (0, -wingsSpeed * Time.deltaTime * 100, 0);
			
			// Each shot starts its own checkHit, so several can be waiting at once.
			StartCoroutine(checkHit ());
			
			
			{
				float setHeight =transform.position.y+0.01f; 
				character.transform.position = new Vector3(character.transform.position.x,setHeight,character.transform.position.z);
				
			}
		}

		
		if(SelWeapon == WEAPON_RL) {

					// The particle stays on until ReloadWeapon turns it off.
					prefebRLPartical.gameObject.SetActive(true);

					// The copy is spawned where the launcher's rocket model sits, pushed forward
					// with force 5000 and destroyed after 4 s if nothing else removes it.
					prefebRL = (GameObject)Instantiate(rlRocket, rlRocket.transform.position, rlRocket.transform.rotation);
					prefebRL.rigidbody.AddForce(transform.TransformDirection((new Vector3(0, 0, 5000))));
					Destroy(prefebRL, 4);
					// rlGunBurst starts at 1, so the first shot takes it to 0 and the reload below
					// follows each shot. The launcher's rocket is hidden, rlGunBurst goes back to
					// 1, and the rocket reappears 1 s later.
					if(rlGunBurst > 0)
					{
						StartCoroutine(checkHit ());
						if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
						AudioSource.PlayClipAtPoint(RLFireSound, transform.position);
						float setHeight =transform.position.y+0.05f; 
						character.transform.position = new Vector3(character.transform.position.x,setHeight,character.transform.position.z);
						rlGunBurst--;
					}
					if(rlGunBurst <= 0)
					{
						rlRocket.gameObject.SetActive(false);
						ReloadWeapon();
						yield return new WaitForSeconds(1);
						rlRocket.gameObject.SetActive(true);
					}
					// Checked after the reload wait, so with counterRL at 0 the rocket is hidden
					// again straight after reappearing.
					if(counterRL == 0)
						rlRocket.gameObject.SetActive(false); 
		}
	}
	
	/// <summary>
	/// Does nothing unless the rocket launcher is selected.
	/// </summary>
	public virtual void ReloadWeapon() {
		if(SelWeapon == WEAPON_RL)
		{
			prefebRLPartical.gameObject.SetActive(false);
			rlGunBurst = 1;
		}
	}
	
	//apply damages or enemies according to weapons
	public virtual IEnumerator checkHit() {
		// The ray goes through the centre of the main camera's view, where the crosshairs are
		// drawn.
		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5F,0.5F,0));

		// Each shot keeps its own hit, as this coroutine waits and a later shot casts again. The
		// static copy serves the hit methods called below before any wait.
		RaycastHit hit;
		if(!Physics.Raycast(ray, out hit))
			yield break;
		PlayerRotation22222.hit = hit;

		// This tag is checked for both weapons, and it explodes 0.5 s after the hit.
		if (hit.collider.tag == "RL_Heli") {
			print ("Hit Heli ... ");
			yield return new WaitForSeconds (0.5f);
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			Destroy (prefebRL, 1);
		}
		// With the gun, the first chain adds sparks and a hit sound for helicopter, chopper,
		// Commanche and Enemy1 tags. The second chain at the Container test handles the other tags
		// and the damage. A "Metal" hit matches both chains and gets both effects.
		if (SelWeapon == WEAPON_GUN) {
			if (hit.collider.tag == "Heli11" || hit.collider.tag == "Heli21" || hit.collider.tag == "Heli22" || hit.collider.tag == "Heli31" || hit.collider.tag == "Heli32" || hit.collider.tag == "Heli33" || hit.collider.tag == "Heli41" || hit.collider.tag == "Heli42" || hit.collider.tag == "Heli43" || hit.collider.tag == "Heli44" || hit.collider.tag == "Heli51" || hit.collider.tag == "Heli52" || hit.collider.tag == "Heli53" || hit.collider.tag == "Heli54" || hit.collider.tag == "Heli55" || hit.collider.tag == "Metal") {
					GameObject effect = (GameObject)Instantiate (metalEffect, hit.point, transform.rotation);
					Destroy (effect, 1);
				if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
					audio.PlayOneShot (metalHit, 0.3f);

			} else if (hit.collider.tag == "TChopper") {
					GameObject effectChopper = (GameObject)Instantiate (metalEffect, hit.point, transform.rotation);
					Destroy (effectChopper, 1);
				if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
				audio.PlayOneShot (metalHit, 0.3f);
			} else if (hit.collider.tag == "Commanche") {
				GameObject effectCommanche= (GameObject)Instantiate (metalEffect, hit.point, transform.rotation);
				Destroy (effectCommanche, 1);
				if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
					audio.PlayOneShot (metalHit, 0.3f);
			} else if (hit.collider.tag == "Enemy1") {
				GameObject effectblood = (GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
				Destroy (effectblood, 1);
			
				// myHealth is read through the type name, so every Enemy1 hit lowers the same
				// value.
				EnemyFakeAI.myHealth--;
				
				if(EnemyFakeAI.myHealth <=0)
				{
					// Turning off the collider lets later raycasts pass through the dying enemy.
					// It is destroyed 4 s later, and its EnemyFakeAI component is turned off after
					// 0.5 s.
					hit.collider.gameObject.animation.Play("Daying_on_belt", PlayMode.StopAll);
					score += 15;
					hit.collider.gameObject.GetComponent<NavMeshAgent> ().enabled = false;
					
					hit.collider.gameObject.collider.enabled = false;
					Destroy (hit.collider.gameObject,4);
					yield return new WaitForSeconds (0.5f);
					hit.collider.gameObject.GetComponent<EnemyFakeAI> ().enabled = false;
				}
			}
			
			
			
			
			if (hit.collider.tag == "Container") {
				GameObject containerEffect = (GameObject)Instantiate (prefebMetal, hit.point, transform.rotation);
				if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
				AudioSource.PlayClipAtPoint (metalSound, transform.position);
				Destroy (containerEffect, 0.25f);
			}
			else if (hit.collider.tag == "Health")
			{
				// Picking up health hides the pickup and sets playerHealth to 1000, which the
				// health bar in OnGUI treats as full.
				hit.collider.gameObject.SetActive(false);
				SPlayerProperties.playerHealth = 1000;
			}
				
			else if ((hit.collider.tag == "Metal")||(hit.collider.tag == "Vehicle")) {
				GameObject  metalHitEffect = (GameObject )Instantiate (prefebMetal, hit.point, transform.rotation);
				
				Destroy (metalHitEffect, 1);
				
				if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
					audio.PlayOneShot (metalHit, 2);
			}
			
			else if ((hit.collider.tag == "Tower")||(hit.collider.tag == "HouseObject")||(hit.collider.tag == "Wood")) {
				GameObject  woodEffect = (GameObject )Instantiate (prefebWood, hit.point, transform.rotation);
				Destroy (woodEffect, 0.75f);
			}
			
			else if ((hit.collider.tag == "Terrain")||(hit.collider.tag == "Untagged")||(hit.collider.tag == "DirtAndDust")) {
				GameObject  terrainEffect = (GameObject )Instantiate (prefebTerrain, hit.point, transform.rotation);
				Destroy (terrainEffect, 0.75f);
			}else if (hit.collider.tag == "Heli11") 
				heli11Hit ();
			else if (hit.collider.tag == "Heli21") 
				heli21Hit ();
			else if (hit.collider.tag == "Heli22") 
				heli22Hit ();
			else if (hit.collider.tag == "Heli31") 
				heli31Hit ();
			else if (hit.collider.tag == "Heli32") 
				heli32Hit ();
			else if (hit.collider.tag == "Heli33")
				heli33Hit ();
			else if (hit.collider.tag == "Heli41") 
				heli41Hit ();
			else if (hit.collider.tag == "Heli42") 
				heli42Hit ();
			else if (hit.collider.tag == "Heli43") 
				heli43Hit ();
			else if (hit.collider.tag == "Heli44") 
				heli44Hit ();
			else if (hit.collider.tag == "Heli51") 
				heli51Hit ();
			else if (hit.collider.tag == "Heli52") 
				heli52Hit ();
			else if (hit.collider.tag == "Heli53") 
				heli53Hit ();
			else if (hit.collider.tag == "Heli54") 
				heli54Hit ();
			else if (hit.collider.tag == "Heli55") 
				heli55Hit ();
			else if (hit.collider.tag == "TChopper") 
				StartCoroutine(TChopperHit ());
			else if (hit.collider.tag == "Commanche") 
				CommancheHit ();
		}
		if (SelWeapon == WEAPON_RL) {
			if (hit.collider.tag == "Heli11" || hit.collider.tag == "Heli21" || hit.collider.tag == "Heli22" || hit.collider.tag == "Heli31" || hit.collider.tag == "Heli32" || hit.collider.tag == "Heli33" || hit.collider.tag == "Heli41" || hit.collider.tag == "Heli42" || hit.collider.tag == "Heli43" || hit.collider.tag == "Heli44" || hit.collider.tag == "Heli51" || hit.collider.tag == "Heli52" || hit.collider.tag == "Heli53" || hit.collider.tag == "Heli54" || hit.collider.tag == "Heli55") {
				yield return new WaitForSeconds(0.5f);
				// Random.Range with int bounds returns 0 or 1, so each explosion prefab is picked
				// about half the time.
				if (Random.Range(0, 2) == 1) {
					explosion = (GameObject)Instantiate(prefabExplosionnew, hit.point, transform.rotation);
					print(Random.Range(0, 2));
				} else {
					explosion = (GameObject)Instantiate(prefabExplosion, hit.point, transform.rotation);
				}
				Destroy(explosion, 2);
				// One rocket kills any helicopter here, whatever its gunheliPower counter says.
				// Turning the collider off stops a second rocket from scoring it again.
				hit.collider.gameObject.collider.enabled = false;
				Handheld.Vibrate();
				score += 20;
				// Example: a stored TotalCash of 300 and a cashNormalHeli of 50 saves 350.
				AddThisCash = PlayerPrefs.GetInt ("TotalCash") + cashNormalHeli;
				PlayerPrefs.SetInt ("TotalCash", AddThisCash);
				PlayerPrefs.Save ();
				print ("Total Cash is :   " + PlayerPrefs.GetInt ("TotalCash"));
				Destroy (prefebRL, 1);
				hit.collider.gameObject.SetActive (false);
				heliPower = 10;
				if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
				PlayAudioClip (Bomb, transform.position, 1.0f);
			}
			else if (hit.collider.tag == "TChopper") {
				// The collider is off during the 0.5 s wait and then on again. From 100, rockets
				// leave 65, then 30, then -5, so the third rocket destroys the chopper.
				hit.collider.gameObject.collider.enabled = false;
				transportChopperPower -=35;
				yield return new WaitForSeconds (0.5f);
				hit.collider.gameObject.collider.enabled = true;
				Destroy (prefebRL, 1);
				explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
				hit.collider.gameObject.transform.Find ("Fire1").gameObject.SetActive (true);
				// Parenting the explosion keeps it on the moving chopper.
				explosion.transform.parent = hit.collider.gameObject.transform;
				
				if (transportChopperPower <=0) {
					hit.collider.gameObject.collider.enabled = false;
					AddThisCash = PlayerPrefs.GetInt ("TotalCash") + cashTransportChopper;
					PlayerPrefs.SetInt ("TotalCash", AddThisCash);
					PlayerPrefs.Save ();
					Handheld.Vibrate();
					score += 100;
					explosion = (GameObject)Instantiate (ChopperExplosion, hit.point, transform.rotation);
					if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
					PlayAudioClip (Bomb, transform.position, 1.0f);
					yield return new WaitForSeconds (1);
					hit.collider.gameObject.SetActive (false);
					
				}
			} else if (hit.collider.tag == "Commanche") {
				// From 100, rockets leave 75, 50, 25, then 0, so the fourth rocket destroys the
				// Commanche. Unlike the chopper, it is hidden at once with no wait.
				hit.collider.gameObject.collider.enabled = false;
				commanchePower -= 25;
				yield return new WaitForSeconds (0.5f);
				hit.collider.gameObject.collider.enabled = true;
				Destroy (prefebRL, 1);
				explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
				hit.collider.gameObject.transform.Find ("Fire1").gameObject.SetActive (true);
				explosion.transform.parent = hit.collider.gameObject.transform;
				
				if (commanchePower <=0) {
					hit.collider.gameObject.collider.enabled = false;
					hit.collider.gameObject.SetActive (false);
					AddThisCash = PlayerPrefs.GetInt ("TotalCash") + cashCommanche;
					PlayerPrefs.SetInt ("TotalCash", AddThisCash);
					PlayerPrefs.Save ();
					Handheld.Vibrate();
					score += 70;
					explosion = (GameObject)Instantiate (commancheExplosion, hit.point, transform.rotation);
					if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
					PlayAudioClip (Bomb, transform.position, 1.0f);
				}
			} else if (hit.collider.tag == "Enemy1") {
				
				// A rocket removes an Enemy1 after 0.5 s without using EnemyFakeAI.myHealth.
				yield return new WaitForSeconds (0.5f);
				explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
				Destroy (explosion, 2);
				Destroy (hit.collider.gameObject, 0.5f);
				
				score += 15;
				Destroy (prefebRL, 1);
			} else if (hit.collider.tag == "Container") {
				yield return new WaitForSeconds (1);
				// This explosion is moved 10 units along world z from the hit point.
				explosion =  (GameObject)Instantiate (prefabExplosion, (hit.point + new Vector3(0, 0, 10)), transform.rotation);
				Destroy (explosion, 2);
				Destroy (prefebRL, 1);
			} else if (hit.collider.tag == "Vehicle") {
				yield return new WaitForSeconds (1);
				explosion = (GameObject)Instantiate (prefabExplosion, (hit.point), transform.rotation);
				// A rocket hit destroys the vehicle object outright.
				Destroy (hit.collider.gameObject);
				Destroy (explosion, 2);
				Destroy (prefebRL, 1);
			} else if ((hit.collider.tag == "Tower")||(hit.collider.tag == "Terrain")||(hit.collider.tag == "Untagged")) {	
				yield return new WaitForSeconds (0.5f);
				explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
				Destroy (explosion, 2);
				Destroy (prefebRL, 1);
			} else if (hit.collider.tag == "tagHeliInitializer") {
				
				yield return new WaitForSeconds (0.5f);
				explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
				Destroy (explosion, 2);
				Destroy (prefebRL, 1);
				
			}
		}
	}
	/// <summary>
	/// Both weapons are hidden first, then only the selected one is shown. The gun is shown only
	/// once Time.time is past timeReload.
	/// </summary>
	public virtual void changeWeapon(){
		SPlayerProperties.RL.SetActive(false);
		SPlayerProperties.GunMachine.SetActive(false);
		
		
		isRL=false;

			if(SelWeapon == WEAPON_RL){
				isRL=true;
				SPlayerProperties.RL.SetActive(true);
			}
		

 		if((SelWeapon == WEAPON_GUN)&&(Time.time > timeReload))
		{
			SPlayerProperties.GunMachine.SetActive(true);
		}
	
	}
	
	/// <summary>
	/// Starts the device's large activity indicator, then yields once.
	/// </summary>
	public virtual IEnumerator Load() {
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		
		yield return new WaitForSeconds(0);
		
	
	
	}
	/// <summary>
	/// The helicopter goes only on the hit that brings its counter to exactly 0. A counter of 3 is
	/// destroyed on the third gun hit, and one that starts at 0 or below never reaches that point.
	/// </summary>
	public virtual void heli11Hit() {
		gunheliPower[0] = gunheliPower[0] - 1;
		if (gunheliPower[0] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			
			Handheld.Vibrate();
			score += 20;

			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
				AudioSource.PlayClipAtPoint (Bomb, transform.position);
		}
	}
	/// <summary>
	/// Same as heli11Hit, for gunheliPower[1] and tag Heli21.
	/// </summary>
	public virtual void heli21Hit() {
		gunheliPower[1] = gunheliPower[1] - 1;
		if (gunheliPower[1] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			
			Handheld.Vibrate();
			score += 20;

			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
				AudioSource.PlayClipAtPoint (Bomb, transform.position);
		}
	}
	/// <summary>
	/// Same as heli11Hit, for gunheliPower[2] and tag Heli22.
	/// </summary>
	public virtual void heli22Hit() {
		gunheliPower[2] = gunheliPower[2] - 1;
		if (gunheliPower[2] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			
			Handheld.Vibrate();
			score += 20;

			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
				AudioSource.PlayClipAtPoint (Bomb, transform.position);
		}
	}
	/// <summary>
	/// Same as heli11Hit, for gunheliPower[3] and tag Heli31.
	/// </summary>
	public virtual void heli31Hit() {
		gunheliPower[3] = gunheliPower[3] - 1;
		if (gunheliPower[3] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			
			Handheld.Vibrate();
			score += 20;

			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
				AudioSource.PlayClipAtPoint (Bomb, transform.position);
		}
	}
	/// <summary>
	/// Same as heli11Hit, for gunheliPower[4] and tag Heli32.
	/// </summary>
	public virtual void heli32Hit() {
		gunheliPower[4] = gunheliPower[4] - 1;
		if (gunheliPower[4] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			
			Handheld.Vibrate();
			score += 20;

			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
				AudioSource.PlayClipAtPoint (Bomb, transform.position);
		}
	}
	/// <summary>
	/// Same as heli11Hit, for gunheliPower[5] and tag Heli33.
	/// </summary>
	public virtual void heli33Hit() {
		gunheliPower[5] = gunheliPower[5] - 1;
		if (gunheliPower[5] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			
			Handheld.Vibrate();
			score += 20;

			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
				AudioSource.PlayClipAtPoint (Bomb, transform.position);
		}
	}
	/// <summary>
	/// Same as heli11Hit, for gunheliPower[6] and tag Heli41.
	/// </summary>
	public virtual void heli41Hit() {
		gunheliPower[6] = gunheliPower[6] - 1;
		if (gunheliPower[6] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			
			Handheld.Vibrate();
			score += 20;

			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
				AudioSource.PlayClipAtPoint (Bomb, transform.position);
		}
	}
	/// <summary>
	/// Same as heli11Hit, for gunheliPower[7] and tag Heli42.
	/// </summary>
	public virtual void heli42Hit() {
		gunheliPower[7] = gunheliPower[7] - 1;
		if (gunheliPower[7] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			
			Handheld.Vibrate();
			score += 20;

			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
				AudioSource.PlayClipAtPoint (Bomb, transform.position);
		}
	}
	/// <summary>
	/// Same as heli11Hit, for gunheliPower[8] and tag Heli43.
	/// </summary>
	public virtual void heli43Hit() {
		gunheliPower[8] = gunheliPower[8] - 1;
		if (gunheliPower[8]== 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			
			Handheld.Vibrate();
			score += 20;

			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
				AudioSource.PlayClipAtPoint (Bomb, transform.position);
		}
	}
	/// <summary>
	/// Same as heli11Hit, for gunheliPower[9] and tag Heli44.
	/// </summary>
	public virtual void heli44Hit() {
		gunheliPower[9] = gunheliPower[9] - 1;
		if (gunheliPower[9] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			
			Handheld.Vibrate();
			score += 20;

			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
				AudioSource.PlayClipAtPoint (Bomb, transform.position);
		}
	}
	/// <summary>
	/// Same as heli11Hit, for gunheliPower[10] and tag Heli51.
	/// </summary>
	public virtual void heli51Hit() {
		gunheliPower[10] = gunheliPower[10] - 1;
		if (gunheliPower[10] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			
			
			Handheld.Vibrate();
			score += 20;

			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
				AudioSource.PlayClipAtPoint (Bomb, transform.position);
		}
	}
	/// <summary>
	/// Same as heli11Hit, for gunheliPower[11] and tag Heli52.
	/// </summary>
	public virtual void heli52Hit() {
		gunheliPower[11] = gunheliPower[11] - 1;
		if (gunheliPower[11] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			
			Handheld.Vibrate();
			score += 20;

			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
				AudioSource.PlayClipAtPoint (Bomb, transform.position);
		}
	}
	/// <summary>
	/// Same as heli11Hit, for gunheliPower[12] and tag Heli53.
	/// </summary>
	public virtual void heli53Hit() {
		gunheliPower[12] = gunheliPower[12] - 1;
		if (gunheliPower[12] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			
			Handheld.Vibrate();
			score += 20;

			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
				AudioSource.PlayClipAtPoint (Bomb, transform.position);
		}
	}
	/// <summary>
	/// Same as heli11Hit, for gunheliPower[13] and tag Heli54.
	/// </summary>
	public virtual void heli54Hit() {
		gunheliPower[13] = gunheliPower[13] - 1;
		if (gunheliPower[13] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			
			Handheld.Vibrate();
			score += 20;

			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
				AudioSource.PlayClipAtPoint (Bomb, transform.position);
		}
	}
	/// <summary>
	/// Same as heli11Hit, for gunheliPower[14] and tag Heli55.
	/// </summary>
	public virtual void heli55Hit() {
		gunheliPower[14] = gunheliPower[14] - 1;
		if (gunheliPower[14] == 0) {
			explosion = (GameObject)Instantiate (prefabExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2);
			
			Handheld.Vibrate();
			score += 20;

			hit.collider.gameObject.SetActive(false);
			if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
				AudioSource.PlayClipAtPoint (Bomb, transform.position);
		}
	}
	public virtual IEnumerator TChopperHit() {
		// Its own copy, as it waits before hiding the chopper.
		RaycastHit hit = PlayerRotation22222.hit;
		// Each gun hit takes 2 off, starting from 100. The fire shows after 26 hits, at 48, and
		// the 50th hit reaches 0.
		transportChopperPower -= 2;
		if(transportChopperPower<50)
			hit.collider.gameObject.transform.Find("Fire1").gameObject.SetActive(true);
		if (transportChopperPower <=0) {
			// Turning off the collider stops further hits from paying the reward again during the
			// 1 s before the chopper is hidden.
			hit.collider.gameObject.collider.enabled = false;
			AddThisCash = PlayerPrefs.GetInt ("TotalCash") + cashTransportChopper;
			PlayerPrefs.SetInt ("TotalCash", AddThisCash);
			PlayerPrefs.Save ();
			Handheld.Vibrate();
			score += 100;
			explosion = (GameObject)Instantiate (ChopperExplosion, hit.point, transform.rotation);
			if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
				PlayAudioClip (Bomb, transform.position, 1.0f);
			yield return new WaitForSeconds (1);
			hit.collider.gameObject.SetActive (false);
			
		}
	}
	/// <summary>
	/// Each gun hit takes 3 off, starting from 100. The fire shows after 17 hits, at 49, and the
	/// 34th hit takes it to -2. The method reads the static hit and is called before any wait.
	/// </summary>
	public virtual void CommancheHit () {
		commanchePower -= 3;
		if(commanchePower<50)
			hit.collider.gameObject.transform.Find("Fire1").gameObject.SetActive(true);
		if (commanchePower <=0) {
			AddThisCash = PlayerPrefs.GetInt ("TotalCash") + cashCommanche;
			PlayerPrefs.SetInt ("TotalCash", AddThisCash);
			PlayerPrefs.Save ();
			Handheld.Vibrate();
			score += 70;
			explosion = (GameObject)Instantiate (commancheExplosion, hit.point, transform.rotation);
			Destroy (explosion, 2.5f);
			if(PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON)
				PlayAudioClip (Bomb, transform.position, 1.0f);
			// The Commanche is hidden at once, which stops further hits without turning off its
			// collider.
			hit.collider.gameObject.SetActive (false);
		}
	}
	//play the sound of a specific sound clip
	public virtual void PlayAudioClip(AudioClip clip, Vector3 position, float volume) {
		// A separate object carries the sound, so it plays at the given position and doesn't take
		// over this object's AudioSource.
		GameObject go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource));
		// A minDistance of 500 keeps the clip at full volume within 500 units. A priority of 256
		// is the lowest, so other sounds win if voices run short.
		source.minDistance = 500.0f;
		source.clip = clip;
		source.volume = volume;
		source.spread = 150;
		source.priority = 256;
		source.Play();
		// The object goes once the clip has played.
		Destroy(go, clip.length);
	}

	public virtual void Main () {}

	//the sound of gun
	public AudioClip fireSnd;


}
