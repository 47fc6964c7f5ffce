/*
 * Draws the in-level HUD with Unity's immediate-mode GUI on a fixed 320x480 layout and turns input
 * into player movement. Awake gathers the player, timer, loading-screen and game-data objects and
 * precomputes the virtual joystick geometry. OnGUI runs on every GUI event. It draws the energy
 * bar and labels, reads keyboard input through ControlesWEB, writes speed and heading into the
 * player, drains the timer once per repaint, flags game over and serves the pause menu. Pausing
 * and resuming go through Time.timeScale and the shared stopped flag, which also gate the timer
 * and the controls.
 */
using System;
using UnityEngine;

[RequireComponent (typeof (AudioSource))]
[RequireComponent (typeof (BoxCollider))]
[AddComponentMenu ("CUSTOM/HUD")]
public class HUD : MonoBehaviour {
	
	 //-----------------------------------
	 // VARIAVEIS
	 //-----------------------------------
	[NonSerialized]
	public CronometroHUD scriptCronoHUD;
	/// <summary>
	/// Set by the home button and cleared by the back button; while it is true, the pause overlay
	/// and its buttons are drawn on each GUI pass.
	/// </summary>
	public bool paused;
	private PlayerControl playerScript;
	private loading telaLoading;
	private DadosIngame BDLocal;
	public GUIStyle botHomeStyle;
	// PAUSE
	public Texture2D pause_BG;
	public Texture2D pause_BG_PT;
	public Texture2D pause_soundON;
	public Texture2D pause_soundOFF;
	// HUD
	public Texture2D HUD_BG;
	public Texture2D HUD_BG_PT;
	public Texture2D HUD_progress;
	public Texture2D HUD_progressBG;
	// COORDENADAS
	public Rect HUD_areaProgress = new Rect (0f, 0f, 52f, 52f);
	public Vector2 posBGCelulares;
	public Vector2 posNumCel;
	// GUI STYLES
	public GUIStyle styleOFF;
	public GUIStyle labelLevelStyle;
	// SFX
	public AudioClip sfx_click;
	
	// BOTOES
	public Rect areaFase = new Rect (0f, 0f, 52f, 52f);
	public Rect bot_areaHome = new Rect (0f, 0f, 52f, 52f);
	public Rect bot_sound = new Rect (0f, 0f, 52f, 52f);
	public Rect GUI_sound = new Rect (0f, 0f, 52f, 52f);
	public Rect bot_restart = new Rect (0f, 0f, 52f, 52f);
	public Rect bot_exit = new Rect (0f, 0f, 52f, 52f);
	public Rect bot_back = new Rect (0f, 0f, 52f, 52f);
	public Vector2 moveControl_back_pos;
	public Texture2D moveControl_back;
	private Vector2 moveControl_bot_pos;
	public Texture2D moveControl_bot;
	public Vector2 botPulo_Press_pos;
	public Vector2 botAndar_Press_pos;
	public Texture2D botPulo_Press;
	public Texture2D botAndar_Press;
	private Vector2 pointControl_pos;
	private Vector2 touchPos;
	private Vector2 touchCenterBot;
	private Rect areaMove;
	public Rect areaPulo;
	public Rect areaDevagar;
	/// <summary>
	/// Finger id currently steering the joystick, or -1 when none; the keyboard path sets 1 while a
	/// direction key is held.
	/// </summary>
	private int idDedo = -1;
	private float angle;
	/// <summary>
	/// Knob offset from the joystick center in pixels, from 0 to 40; OnGUI treats anything under 2
	/// as standing still.
	/// </summary>
	private float dist;
	private float angulo;
	/// <summary>
	/// Time.time until which the jump-pressed texture stays visible, set half a second past each
	/// jump.
	/// </summary>
	private float countBotJump;
	// celular
	private int totalCelulares;
	// Game Over
	public AudioClip SFX_derrota;
	public AudioClip SFX_vitoria;
	/// <summary>
	/// Alpha of the blinking energy bar, recomputed each pass while energy is low.
	/// </summary>
	float corAlpha = 1f;
	
	
    //-----------------------------------

    //-----------------------------------
    // CODIGOS
    //-----------------------------------

    // RESOLUCAO 320x480

    //run on start
    void Awake () 
    {
		// No GUILayout calls are made here, so turning layout off skips Unity's layout pass for
		// OnGUI.
		useGUILayout = false;
		
		//---------------
		// BLOQUEIO
		//---------------
		GameObject[] objetosBloq;
		objetosBloq = GameObject.FindGameObjectsWithTag ("bloqueio");
		foreach (GameObject obj in objetosBloq)
		{
			// Objects tagged bloqueio stay in the scene but are made invisible.
			obj.renderer.enabled = false;
		}
		//---------------
		
		if (DadosIngame.lingua == 1)
		{
			// Language 1 swaps in the _PT background textures for the HUD and pause screens.
			HUD_BG = HUD_BG_PT;
			pause_BG = pause_BG_PT;
		}
		
		// celulares
		GameObject[] cel;
		cel = GameObject.FindGameObjectsWithTag ("celular");
		// Counted once at load; it is the denominator of the collected/total label.
		totalCelulares = cel.Length;
		
		// RECEBE SCRIPT
		telaLoading = (loading)GameObject.Find ("[LOADING]").GetComponent (typeof (loading));
		playerScript = (PlayerControl)FindObjectOfType (typeof (PlayerControl));
		scriptCronoHUD = (CronometroHUD)FindObjectOfType (typeof (CronometroHUD));
		BDLocal = (DadosIngame)FindObjectOfType (typeof (DadosIngame));

		// Joystick center is the background's top-left plus half its size, e.g. a 100x100
		// background at (10,300) gives (60,350).
		pointControl_pos = new Vector2 (moveControl_back_pos.x + moveControl_back.width / 2, moveControl_back_pos.y + moveControl_back.height / 2);
		// Top-left corner that centers the knob texture on the joystick center; the knob is drawn
		// at this corner plus its offset.
		touchCenterBot = new Vector2 (pointControl_pos.x - moveControl_bot.width / 2, pointControl_pos.y - moveControl_bot.height / 2);
		// Touch area for the joystick, matching where its background is drawn.
		areaMove = new Rect (moveControl_back_pos.x, moveControl_back_pos.y, moveControl_back.width, moveControl_back.height);
		
		// Hands the victory clip to the player, so playerScript must already be found above.
		playerScript.SFX_vitoria = SFX_vitoria;
	}
	
	// RESOLUCAO 320x480
    void OnGUI ()
    {
		//-----------------------------
		// HUD CONTROLES (esquerda)
		//-----------------------------
		GUI.DrawTexture (new Rect (moveControl_back_pos.x, moveControl_back_pos.y, moveControl_back.width, moveControl_back.height), moveControl_back);
		//-----------------------------
		 // HUD
		 //-----------------------------
		playerScript.energy = Mathf.Clamp (playerScript.energy, 0f, 100f);
		// BARRA DE ENERGIA
		GUI.DrawTexture (HUD_areaProgress, HUD_progressBG);
		if (playerScript.energy <= 30)
		{
			// At 30 energy or less the bar blinks: |cos(14t)| repeats every π/14 seconds, about
			// 0.22 s.
			corAlpha = Mathf.Cos (Time.time * 14);
			GUI.color = new Color (1f, 1f, 1f, Mathf.Abs (corAlpha));
		}
		else
		{
			GUI.color = Color.white;
		}
		
		// Bar width maps 0–100 energy to 0–102 pixels, so 50 energy draws 51 pixels; the clamp
		// above keeps it in that range.
		GUI.DrawTexture (new Rect (HUD_areaProgress.x, HUD_areaProgress.y, ((playerScript.energy / 100f) * 102), HUD_areaProgress.height), HUD_progress);
		// FIM
		GUI.color = Color.white;
		// BG DO HUD
		GUI.DrawTexture (new Rect (0f, 0f, 320, 480), HUD_BG);
		
		//---------------------
		 // BOTAO HOME
		 //---------------------
		if (!BDLocal.stopped && !BDLocal.faseCompleta && !BDLocal.gameover)
		{
			// Pausing sets timeScale to 0, which freezes deltaTime-based motion, and sets stopped,
			// which hides the controls and halts the timer below.
			if (GUI.Button (bot_areaHome, "", botHomeStyle) && paused == false)
			{
				BDLocal.PlaySFX (sfx_click);
				Time.timeScale = 0f;
				BDLocal.stopped = true;
				paused = true;
			}
		}
		else
			GUI.Label (bot_areaHome, "", botHomeStyle);
	
		//controles
		if (!BDLocal.stopped && !BDLocal.faseCompleta && !BDLocal.gameover && !BDLocal.respawn)
		{
			// controles web test
			ControlesWEB ();
		}
		
		// The slow-walk reduction only applies while slowing or running; any other state clears
		// it.
		if (playerScript.status != "devagar" && playerScript.status != "correndo")
			playerScript.devagarVel = 0f;
		
		// A knob offset under 2 px counts as released; otherwise speed is 4 minus the slow-walk
		// reduction.
		if (dist < 2f)
		{
			playerScript.velocidade = 0f;
		}
		else
		{
			playerScript.velocidade = 4f - playerScript.devagarVel;
		}

		// Heading only updates while moving, so the player keeps its last facing when the stick
		// returns to center.
		if (playerScript.velocidade > 0f)
			playerScript.angulo = angle;
		
		
		// CRONOMETRO//ENERGIA
		// Once a frame: OnGUI also runs for each input event.
		if (Event.current.type == EventType.Repaint && !BDLocal.stopped && !BDLocal.faseCompleta && !BDLocal.gameover)
		{
			// TEMPO para FIM DA FASE
			BDLocal.tempo += (1f * Time.deltaTime);
			// CRONOMETRO
			scriptCronoHUD.relogio.porcentagem -= (BDLocal.dificuldade * Time.deltaTime);
			// extraTime is a one-shot bonus: it is added here, capped at 100 and then zeroed so it
			// is not applied twice. With dificuldade 2, a full clock runs out in 50 s.
			scriptCronoHUD.relogio.porcentagem += BDLocal.extraTime;
			if (scriptCronoHUD.relogio.porcentagem > 100)
			{
				scriptCronoHUD.relogio.porcentagem = 100;
			}
			BDLocal.extraTime = 0f;
		}


		//----------------------------------------
		 // GAME OVER
		 //----------------------------------------
		if (scriptCronoHUD.relogio.porcentagem <= 0f || playerScript.energy <= 0f)
		{
			// Checked before gameover is set just below, so the defeat sound plays only on the
			// first pass that meets the condition.
			if (!BDLocal.gameover)
				BDLocal.PlaySFX (SFX_derrota);
		}
		 //----------------
		 // CRONOMETRO
		 //----------------
		if (scriptCronoHUD.relogio.porcentagem <= 0f || playerScript.energy <= 0f)
			BDLocal.gameover = true;
		
		
		// LEVEL - Label: 64 x 41
		GUI.Label (areaFase, "LEVEL: " + BDLocal.IDFase, labelLevelStyle);
		
		// Collected count over the total found in Awake.
		GUI.Label (new Rect (183f, 23f, 64f, 41f), BDLocal.celulares + "/" + totalCelulares, labelLevelStyle);
		
		//----------------------------
		// BOTOES GUI
		//----------------------------
		if (paused)
		{
			// Stops the timer script while the menu is up; the back button turns it on again.
			scriptCronoHUD.ativo = false;
			
			// BLUR
			GUI.DrawTexture (new Rect (0f, 0f, 320, 480), pause_BG);
			// sfx
			
			
			if (DadosIngame.Global_SOUND > 0)
			{
				GUI.DrawTexture (GUI_sound, pause_soundON);
				// Clicks are ignored until the loading screen allows buttons; each click flips
				// Global_SOUND between 0 and 1.
				if (GUI.Button (bot_sound, "", styleOFF) && telaLoading.botoesLiberados)
				{
					BDLocal.PlaySFX (sfx_click);
					DadosIngame.Global_SOUND = 0f;
				}
			}
			else
			{
				GUI.DrawTexture (GUI_sound, pause_soundOFF);
				if (GUI.Button (bot_sound, "", styleOFF) && telaLoading.botoesLiberados)
				{
					BDLocal.PlaySFX (sfx_click);
					DadosIngame.Global_SOUND = 1f;
				}
			}
			
			// Until buttons are allowed, restart, exit and back are not even drawn.
			if (!telaLoading.botoesLiberados)
				return;
			
			if (GUI.Button (bot_restart, "", styleOFF))
			{
				BDLocal.PlaySFX (sfx_click);
				// timeScale is global and survives a scene load, so it is restored to 1 before
				// loading.
				Time.timeScale = 1f;
				// Reloads the current level through its FASE_ scene name.
				telaLoading.callLoading ("FASE_" + BDLocal.IDFase);
			}
			
			// SAIR
			if (GUI.Button (bot_exit, "", styleOFF))
			{
				BDLocal.PlaySFX (sfx_click);
				Time.timeScale = 1f;
				telaLoading.callLoading ("menu");
			}
			
			// VOLTAR
			if (GUI.Button (bot_back, "", styleOFF))
			{
				BDLocal.PlaySFX (sfx_click);
				Time.timeScale = 1f;
				// Undoes exactly what the home button set.
				BDLocal.stopped = false;
				paused = false;
				scriptCronoHUD.ativo = true;
			}
		}
	}
	 //-----------------------------


	 //-----------------------------
	 // WEB
	 //-----------------------------
	void ControlesWEB ()
	{
		
		//bottomCenter - player
		//leftCenter - PULO
		//middleRight - andar rapido
		idDedo = -1;
		// Direction keys add weights 1, 3, 6 and 10, so each single key and each adjacent pair has
		// its own sum: W+D=4, D+S=9, S+A=16, W+A=11. Other sums, such as W with Up (2) or W with S
		// (7), match no case and leave touchPos at its previous value.
		int keyArrow = 0;
		if (Input.GetKey (KeyCode.W))
			keyArrow += 1;
		if (Input.GetKey (KeyCode.D))
			keyArrow += 3;
		if (Input.GetKey (KeyCode.S))
			keyArrow += 6;
		if (Input.GetKey (KeyCode.A))
			keyArrow += 10;
		
		if (Input.GetKey (KeyCode.UpArrow))
			keyArrow += 1;
		if (Input.GetKey (KeyCode.RightArrow))
			keyArrow += 3;
		if (Input.GetKey (KeyCode.DownArrow))
			keyArrow += 6;
		if (Input.GetKey (KeyCode.LeftArrow))
			keyArrow += 10;
		
		// Any direction key acts as a finger held on the joystick.
		if (keyArrow > 0)
			idDedo = 1;
		
		// Each sum picks a fixed screen point around the joystick, as if it were touched there.
		if (keyArrow == 1)
			touchPos = new Vector2 (66f, 346f);
		if (keyArrow == 3)
			touchPos = new Vector2 (153f, 408f);
		if (keyArrow == 6)
			touchPos = new Vector2 (66f, 465f);
		if (keyArrow == 10)
			touchPos = new Vector2 (26f, 408f);
		// diagonais
		if (keyArrow == 4)
			touchPos = new Vector2 (120f, 361f);
		if (keyArrow == 9)
			touchPos = new Vector2 (117f, 460f);
		if (keyArrow == 16)
			touchPos = new Vector2 (33f, 442f);
		if (keyArrow == 11)
			touchPos = new Vector2 (17f, 350f);
		
		// JUMP
		if (Input.GetKeyDown (KeyCode.Space))
		{
			playerScript.pular = true;
			// Shows the jump-pressed texture for half a second.
			countBotJump = Time.time + 0.5f;
		}
		
		// ANDAR RAPIDO
		if (Input.GetKey (KeyCode.LeftShift) && playerScript.status == "correndo" && playerScript.impulseCountdown <= 0f)
		{
			// Shift starts a dash only while running and only once the previous countdown has run
			// out.
			playerScript.impulse = playerScript.impulseSet;
			playerScript.impulseCountdown = playerScript.impulseCountdownSet;
		}
		
		// Heading in degrees with GUI y pointing down: a point straight above the center gives
		// atan2(0,-d)=180, so angle 0; straight right gives 90. Headings therefore run clockwise
		// from up.
		angle = 180f - Mathf.Atan2 (touchPos.x - pointControl_pos.x, touchPos.y - pointControl_pos.y) * Mathf.Rad2Deg;
		// Offset is capped at 40 px and zeroed when no key or finger is held.
		dist = Mathf.Clamp (Vector2.Distance(pointControl_pos, touchPos), 0, 40f);
		if (idDedo == -1)
			dist = 0;

		// Shifts the heading so 0 points right, to match cos/sin below: up becomes 270, where sin
		// is -1 and the knob moves up.
		angulo = WrapAngle(angle - 90);
		// Releasing the stick also cancels any dash in progress.
		if (dist <= 0f)
			playerScript.impulse = 0f;
		//---------------
		//BOTAO HUD
		//---------------
		GUI.DrawTexture (new Rect (touchCenterBot.x + Mathf.Cos (angulo * Mathf.Deg2Rad) * dist, 
									touchCenterBot.y + Mathf.Sin (angulo * Mathf.Deg2Rad) * dist, 
									moveControl_bot.width, moveControl_bot.height), moveControl_bot);
		// Dash and jump pressed-state textures stay visible while their timers run.
		if (playerScript.impulseCountdown > 0)
			GUI.DrawTexture (new Rect (botAndar_Press_pos.x, botAndar_Press_pos.y, botAndar_Press.width, botAndar_Press.height), botAndar_Press);
		if (Time.time <= countBotJump)
			GUI.DrawTexture (new Rect (botPulo_Press_pos.x, botPulo_Press_pos.y, botPulo_Press.width, botPulo_Press.height), botPulo_Press);
	}
	 //-----------------------------
	 
	 
	float WrapAngle (float angle)
	{
		// One 360 step is enough here, since angle - 90 always lies between -90 and 270.
		if (angle < 0f)
			angle = angle + 360;
		if (angle > 360f)
			angle = angle - 360;
		return(angle);
	}

	 //--------------
	 // TOUCH
	 //--------------
	void Controles ()
	{
		//THIS CODE PLACED IN OnGUI RECEIVES ALL TOUCHES				
		for (int i = 0;  i < Input.touchCount ; ++i) 
		{
			// Touch y is flipped with |y - Screen.height| because touch coordinates grow upward
			// and GUI ones grow downward. A touch that begins inside the joystick area claims it.
			if (areaMove.Contains (new Vector2 (Input.GetTouch (i).position.x, Mathf.Abs (Input.GetTouch (i).position.y - Screen.height))))
				if (Input.GetTouch (i).phase == TouchPhase.Began)
					idDedo = Input.GetTouch(i).fingerId; 
			// The claiming finger steers until it lifts or is cancelled; every other touch is
			// tested against the jump and dash areas.
			if (Input.GetTouch(i).fingerId == idDedo) 
		    {
		     	if (Input.GetTouch (i).phase == TouchPhase.Ended || Input.GetTouch (i).phase == TouchPhase.Canceled)
					idDedo = -1;
				else
					touchPos = new Vector2 (Input.GetTouch (i).position.x, Mathf.Abs (Input.GetTouch (i).position.y - Screen.height));
			}
			else
			{
				// BOTAO PULO
				if (playerScript.status == "ParadoA" || playerScript.status == "ParadoB" || playerScript.status == "correndo")
					if (areaPulo.Contains (new Vector2 (Input.GetTouch (i).position.x, Mathf.Abs (Input.GetTouch (i).position.y - Screen.height))))
						if (Input.GetTouch (i).phase == TouchPhase.Began)
						{
							// A jump only registers on a touch's first frame and only from the
							// ParadoA, ParadoB and correndo states.
							playerScript.pular = true;
							countBotJump = Time.time + 0.5f;
						}
				// BOTAO ANDAR DEVAGAR
				if (areaDevagar.Contains (new Vector2 (Input.GetTouch (i).position.x, Mathf.Abs (Input.GetTouch (i).position.y - Screen.height))))
					if (playerScript.status == "correndo")
						if (playerScript.impulseCountdown <= 0f)
						{
							// Same dash rule as Shift in ControlesWEB.
							playerScript.impulse = playerScript.impulseSet;
							playerScript.impulseCountdown = playerScript.impulseCountdownSet;
						}
			}
		}
		// reset ID
		if (Input.touchCount <= 0)
			idDedo = -1;
		

		angle = 180f - Mathf.Atan2 (touchPos.x - pointControl_pos.x, touchPos.y - pointControl_pos.y) * Mathf.Rad2Deg;
		dist = Mathf.Clamp (Vector2.Distance(pointControl_pos, touchPos), 0, 40f);
		if (idDedo == -1)
			dist = 0;

		
		angulo = WrapAngle(angle - 90);
		if (dist <= 0f)
			playerScript.impulse = 0f;
		
		//---------------
		//BOTAO HUD
		//---------------
		GUI.DrawTexture (new Rect (touchCenterBot.x + Mathf.Cos (angulo * Mathf.Deg2Rad) * dist, 
									touchCenterBot.y + Mathf.Sin (angulo * Mathf.Deg2Rad) * dist, 
									moveControl_bot.width, moveControl_bot.height), moveControl_bot);
		// show botao press 
		if (playerScript.impulseCountdown > 0)
			GUI.DrawTexture (new Rect (botAndar_Press_pos.x, botAndar_Press_pos.y, botAndar_Press.width, botAndar_Press.height), botAndar_Press);
		if (Time.time <= countBotJump)
			GUI.DrawTexture (new Rect (botPulo_Press_pos.x, botPulo_Press_pos.y, botPulo_Press.width, botPulo_Press.height), botPulo_Press);
	}
	 //--------------
	 
	 
    public static string FormatTime (float t)
    {
      // Minutes and zero-padded seconds: 125 s gives 2 and 5, so "02:05".
      float seconds = Mathf.Repeat (t, 60);
      return ((int) (t / 60)).ToString ("00") + ":" + ((int) seconds).ToString ("00");
    }
}
