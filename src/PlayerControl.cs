/*
 * Runs the player character. Each Update moves a CharacterController along heading angulo at
 * velocidade plus a decaying impulse, derives a string status, and maps that status to an
 * animation and sounds. Collision and trigger callbacks set what Update reads: pushForce and
 * moveDirectionDamage for knockback, penalidade for a stun, energy changes, and flags and counters
 * on the shared DadosIngame. Movement halts while DadosIngame reports stopped, complete, game over
 * or respawn. A hole starts a tween to a respawn point that calls SairBuraco when it ends.
 */
using UnityEngine;


public class PlayerControl : MonoBehaviour {
	
	public float jumpSpeed = 8f;
	/// <summary>
	/// Starting at 20 puts the first frames in the knockback branch, pressing the player down until
	/// it drains at 9 per second, about 2.2 s.
	/// </summary>
	float pushForce = 20;
	Vector3 moveDirection = Vector3.zero;
	/// <summary>
	/// Supplies the horizontal direction of knockback; Update replaces its y with -1 when moving.
	/// </summary>
	Vector3 moveDirectionDamage = Vector3.zero;
	
	
	public float energy = 100.0f;
	public Animation playerAnim;
	public AudioSource playerAudio;
	/// <summary>
	/// Read by ChangeAnimation and SoundUpdate, so a new value needs a matching case there.
	/// </summary>
	public string status = "ParadoA";
	
	/// <summary>
	/// Seconds of stun remaining. It is counted down only after pushForce has reached zero.
	/// </summary>
	public float penalidade = 0;
	public bool podePular = true;
	/// <summary>
	/// A one-frame jump request, read only while grounded and cleared at the end of each Update
	/// that reaches movement.
	/// </summary>
	public bool pular;
	
	public GameObject damageParticula;
	public GameObject damageParticulaCachorro;
	public GameObject damageParticulaAgua;
	
	public GameObject ParticulaBrilhoItemPego;
	public GameObject ParticulaBuracoPoeira;
	
	[System.NonSerialized]
	public GameObject flashObj;
	/// <summary>
	/// Fade duration handed to iTween.FadeUpdate every frame; FlashScreen sets it.
	/// </summary>
	float flashScreenTempo;
	
	DadosIngame BDLocal;
	
	[System.NonSerialized]
	public GameObject cameraObj;
	Vector3 posCameraPadrao;
	public Vector3 posCameraOffset;
	public float tempoCameraOffset = 1;
	
	/// <summary>
	/// True while a Grudar trigger has parented the player to another transform.
	/// </summary>
	bool activated = false;
	
	CharacterController controller;
	public AudioClip sfx_correndo;
	public AudioClip sfx_pulando;
	
	
	public AudioClip sfx_impulso;
	public AudioClip sfx_restoreImpulso;
	[System.NonSerialized]
	public float impulseSet = 6;
	[System.NonSerialized]
	public float impulseCountdownSet = 3;
	public float angulo;
	public float velocidade;
	public float devagarVel;
	/// <summary>
	/// Vertical speed added to moveDirection.y. It is jumpSpeed on a jump, -5 while grounded, and
	/// falls 10 per second in the air.
	/// </summary>
	public float puloDist;
	[System.NonSerialized]
	public float impulse = 0.0f;
	[System.NonSerialized]
	public float impulseCountdown = 0.0f;
	[System.NonSerialized]
	public AudioClip SFX_vitoria;
	/// <summary>
	/// Status seen by the previous SoundUpdate, so one-shot sounds fire only when status changes.
	/// </summary>
	string Tstatus;
	
	void Awake(){
		var globalBGM = GameObject.Find("[BGM-forever]");
		
		if(globalBGM){
			Destroy(globalBGM);
		}
		energy = 100;
		cameraObj = GameObject.FindGameObjectWithTag("MainCamera");
		posCameraPadrao = cameraObj.transform.localPosition;
		BDLocal = (DadosIngame)FindObjectOfType(typeof(DadosIngame));
		// A white full-screen overlay that FlashScreen recolors and Update fades.
		flashObj = iTween.CameraFadeAdd(iTween.CameraTexture(Color.white));
	}
	
	void Update () {
		
		//Impulse
		if(impulse > 0f){
			// The else branch snaps the last negative overshoot to exactly zero.
			impulse -= 9f * Time.deltaTime;
		}else{
			impulse = 0f;
		}
		//ImpulseStockCountdown
		if(impulseCountdown != 0f){
			impulseCountdown -= 1f * Time.deltaTime;
		}
		// Snapping to zero both stops further counting and keeps the restore sound to one play per
		// countdown.
		if(impulseCountdown < 0f){
			audio.PlayOneShot(sfx_restoreImpulso, DadosIngame.Global_SOUND);
			impulseCountdown = 0f;
		}
		
		// Runs before the state guards, so a flash keeps fading during pauses, respawn and game
		// over.
		iTween.FadeUpdate(flashObj,0f, flashScreenTempo);
		
		// On stage complete or game over, forces idle and detaches from any carrier every frame.
		// The next check then stops the run loop and returns.
		if(BDLocal.faseCompleta || BDLocal.gameover){
			
			status = "ParadoA";
			ChangeAnimation();
			SoundUpdate();
			gameObject.transform.parent = null;
			activated = false;
		}
		if(BDLocal.stopped || BDLocal.faseCompleta || BDLocal.gameover){
			playerAudio.audio.Stop();
			return;
		}
		// During respawn, iTween moves the player; SairBuraco clears this flag.
		if(BDLocal.respawn){
			return;
		}
		
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		
		// Player control applies only when no knockback and no stun remain.
		if(pushForce <= 0 && penalidade <= 0){
			
			// An angulo of 0 points along +z and 90 along +x. With velocidade 5 and impulse 3, the
			// speed is 8 units per second.
			moveDirection = new Vector3 (Mathf.Sin (Mathf.Deg2Rad * angulo), 0.0f, Mathf.Cos (Mathf.Deg2Rad * angulo)) * (velocidade + impulse);
			
			// Any non-idle status is replaced by a random idle one, and the grounded and airborne
			// checks then overwrite it. Because only non-idle states reroll, a standing player
			// keeps the same idle pick across frames.
			if(status != "ParadoA" && status != "ParadoB"){
				if(Random.Range(0,2) == 0){
					status = "ParadoA";
				}else{
					status = "ParadoB";
				}
			}
			
			// devagarVel is zeroed at the end of each Update, so walking instead of running needs
			// it set again every frame.
			if(controller.isGrounded){
				
				if(velocidade > 0){
					status = "correndo";
					if(devagarVel > 0){
						status = "devagar";
					}
				}
				
				if(pular){
					puloDist = jumpSpeed;
				}else{
					// A steady downward speed of 5 keeps the controller pressed against the ground
					// while it runs.
					puloDist = -5;
				}
				
				
				
			}else{
				// Positive puloDist means rising; a jumpSpeed of 8 reaches the apex after 0.8 s at
				// 10 per second.
				if(puloDist <= 0){
					status = "caindo";
				}else{
					status = "pulando";
				}
				
				puloDist -= 10f * Time.deltaTime;
			}
			
			// Impulse overrides every other status for animation and sound.
			if(impulse > 0){
				status = "Impulso";
			}
			
			// Eases toward the heading at a rate of 8 times the frame time, not instantly.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, angulo, 0), 8 * Time.deltaTime);
			
		}else{
			// The knockback speed decays by 9 per second. A hit of 8 lasts about 0.9 s, moving
			// along moveDirectionDamage with a fixed downward component.
			if(pushForce > 0){
				
				pushForce -= 9 * Time.deltaTime;
				
				controller.Move(new Vector3(moveDirectionDamage.x, -1, moveDirectionDamage.z) * pushForce * Time.deltaTime);
				
			}else{
				if(penalidade > 0){
					
					// A penalty status is picked only if none is set yet, so the same one plays
					// for the whole stun; the int Range gives 0 to 3.
					if(status != "Penalidade_0"){
					
						if(status != "Penalidade_1"){
							if(status != "Penalidade_2"){
								if(status != "Penalidade_3"){
									status = "Penalidade_"+Random.Range(0, 4);
								}
							}
						}
						
					}
					penalidade -= 1 * Time.deltaTime;
				}
				// Clamps a negative leftover so the branch test stays consistent on later frames.
				pushForce = 0;
			}
			
			puloDist = 0;
			
			// Only a caindo status keeps last frame's motion; every other status halts the player
			// during knockback or stun.
			if(status != "caindo"){
				moveDirection = Vector3.zero;
			}
				
		}
		
		pular = false;
		moveDirection.y += puloDist;
		
		// The vertical part was added just above, so one Move carries both the heading and
		// puloDist.
		controller.Move((moveDirection) * Time.deltaTime);
		
		devagarVel = 0;
		
		ChangeAnimation();
		SoundUpdate();
	}
	
	/// <summary>
	/// One-shot sounds for Impulso and pulando play only on the frame status enters them. The
	/// looped playerAudio runs for correndo and posQueda and is stopped for every other status.
	/// </summary>
	void SoundUpdate(){
		
		if(status == "Impulso"){
			if(Tstatus != status){
				audio.PlayOneShot(sfx_impulso, DadosIngame.Global_SOUND);
			}
		}
		
		if(status == "pulando"){
			if(Tstatus != status){
				audio.PlayOneShot(sfx_pulando, DadosIngame.Global_SOUND);
			}
		}
		
		if(status == "correndo" || status == "posQueda"){
			if(!playerAudio.audio.isPlaying){
				playerAudio.audio.Play();
			}
		}else{
			playerAudio.audio.Stop();
		}
		
		Tstatus = status;
	}
	
	/// <summary>
	/// Called by the hole tween's oncomplete. It clears respawn, starts a 2 s stun and faces the
	/// respawn point's yaw; velocidade stays at the 0 set on the fall.
	/// </summary>
	void SairBuraco(){
		BDLocal.respawn = false;
		penalidade = 2;
		angulo = BDLocal.respawnPosition.eulerAngles.y;
	}
	
	void OnControllerColliderHit(ControllerColliderHit hit){
		// GameOver and ground detaching are checked before the guard, so they apply even while
		// stopped or respawning.
		if(hit.gameObject.tag == "GameOver"){
			BDLocal.gameover = true;
		}
		if(hit.gameObject.tag == "chao" && activated){
			gameObject.transform.parent = null;
			activated = false;
		}
		if(BDLocal.stopped || BDLocal.faseCompleta || BDLocal.gameover || BDLocal.respawn){
			return;
		}
		
		if(hit.gameObject.tag == "Buraco"){
			FlashScreen(Color.black, 0.5f, 5f);
			
            BDLocal.PlaySFX(hit.gameObject.audio.clip, 0f,1f);
			
			BDLocal.respawn = true;
			// The hole must have a child named Respawn; its transform is the target of the tween
			// below.
			BDLocal.respawnPosition = hit.gameObject.transform.FindChild("Respawn").transform;
			
			velocidade = 0;
			transform.rotation = BDLocal.respawnPosition.rotation;
			CriarParticula(ParticulaBuracoPoeira, hit.point, Quaternion.LookRotation(hit.normal));
			
			// A 4.5 s move to the respawn point; respawn stays true until SairBuraco runs at the
			// end.
			iTween.MoveTo(gameObject, iTween.Hash("position", BDLocal.respawnPosition, "time", 4.5f, "oncomplete", "SairBuraco", "oncompletetarget",gameObject,"easetype", iTween.EaseType.easeOutCirc));
			
			status = "posQueda";
			energy -= 20;
        }

		// Only horizontal movement into a ColEmpurra object counts. It knocks the player back
		// along the surface normal with force 8 and costs 8 energy.
		if(hit.moveDirection.y == 0){
			if(hit.gameObject.tag == "ColEmpurra"){
				
				gameObject.transform.parent = null;
				activated = false;
					
				FlashScreen(Color.yellow, 0.5f, 1f);
				
	            BDLocal.PlaySFX(hit.gameObject.audio.clip, 0f,1f);
				
				moveDirectionDamage = hit.normal;
				pushForce = 8f;
				status = "DamagePushTras";
				playerAnim.Stop();
				CriarParticula(damageParticula, hit.point, Quaternion.LookRotation(hit.normal));
				
				energy -= 8;
				
			}
		}
	}
	
	void OnCollisionEnter(Collision collision) {
		
		
		// Any untagged collision detaches the player from a carrier it was riding.
		if(collision.gameObject.tag == "Untagged" && activated){
			gameObject.transform.parent = null;
			activated = false;
			
		}
		
		if(BDLocal.stopped || BDLocal.faseCompleta || BDLocal.gameover || BDLocal.respawn){
			return;
		}
		
		
		// These three tags share the same knockback of 8 along the first contact normal and cost
		// 12 energy. They differ only in flash color, duration and particle.
		if(collision.gameObject.tag == "ColTrombar"){
			ContactPoint contact = collision.contacts[0];
						
			Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 position = contact.point;
			
			FlashScreen(Color.yellow, 0.5f, 1f);
			
            BDLocal.PlaySFX(collision.gameObject.audio.clip, 0f,1f);
								
			moveDirectionDamage = contact.normal;
			pushForce = 8f;
			playerAnim.Stop();
			status = "DamagePushTras";
			CriarParticula(damageParticula, position, rotation);
			
			energy -= 12;
		}
		
		if(collision.gameObject.tag == "ColCachorro"){
			
			ContactPoint contact = collision.contacts[0];
						
			Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 position = contact.point;
			
			FlashScreen(Color.red, 0.5f, 1.5f);
				
            BDLocal.PlaySFX(collision.gameObject.audio.clip, 0f,1f);

			moveDirectionDamage = contact.normal;
			pushForce = 8f;
			playerAnim.Stop();
			status = "DamagePushTras";
			
			CriarParticula(damageParticulaCachorro, position, rotation);
			
			energy -= 12;
			
		}
		if(collision.gameObject.tag == "ColGuarda"){
			ContactPoint contact = collision.contacts[0];
			
			Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 position = contact.point;
			
			FlashScreen(Color.red, 0.5f, 1.5f);
			
            BDLocal.PlaySFX(collision.gameObject.audio.clip, 0f,1f);
								
			moveDirectionDamage = contact.normal;
			pushForce = 8f;
			playerAnim.Stop();

			status = "DamagePushTras";
			
			CriarParticula(damageParticula, position, rotation);
			
			energy -= 12;
		}
	}
	
	

	void OnTriggerEnter(Collider obj){
		
		if(BDLocal.stopped || BDLocal.faseCompleta || BDLocal.gameover || BDLocal.respawn){
			return;
		}
		
		
		if(obj.gameObject.tag == "CameraOffset"){
			// Tweens the camera to the offset pose, tilted to 82 degrees; leaving the trigger
			// restores the pose captured in Awake at 65 degrees.
			iTween.MoveTo(cameraObj, iTween.Hash("islocal", true, "position", posCameraOffset, "time", tempoCameraOffset,"easetype", iTween.EaseType.linear));
			iTween.RotateTo(cameraObj, iTween.Hash("islocal", true, "x", 82, "time", tempoCameraOffset,"easetype", iTween.EaseType.linear));
		}
		
		if(obj.gameObject.tag == "Grudar"){
			
			// Reparenting only when not already attached keeps overlapping Grudar triggers from
			// switching carriers.
			if(!activated){
				
				gameObject.transform.parent = obj.gameObject.transform.parent;
			}
			activated = true;
			
		}
		if(obj.gameObject.tag == "Desgrudar"){
			
			gameObject.transform.parent = null;
			activated = false;
			
		}
		
		if(obj.gameObject.tag == "Finish"){
			
			BDLocal.PlaySFX(SFX_vitoria, 0f,1f);
			
			BDLocal.faseCompleta = true;
			// parado has no case in ChangeAnimation and falls to its default idle clip.
			status = "parado";
			moveDirection = Vector3.zero;
			ChangeAnimation();
		}
		
		if(obj.gameObject.tag == "ColTropeca"){
			
			FlashScreen(Color.yellow, 0.5f, 1f);
			
            BDLocal.PlaySFX(obj.audio.clip, 0f,1f);
			
			// Pushes the player along its current motion rather than a surface normal. Force 4
			// ends in about 0.44 s, and then the 2 s stun starts.
			moveDirectionDamage = moveDirection;
			pushForce = 4;
			
			penalidade = 2;
			
			status = "DamagePushFrente";
			
			CriarParticula(damageParticula, transform.position, transform.rotation);
			
			energy -= 8;
		}
		
		if(obj.gameObject.tag == "ColEscorregaAgua"){
			
			FlashScreen(Color.yellow, 0.5f, 1f);
			
            BDLocal.PlaySFX(obj.audio.clip, 0f,1f);
			
			moveDirectionDamage = moveDirection;
			pushForce = 4;
			
			penalidade = 2;
			
			status = "escorregando";
			
			CriarParticula(damageParticulaAgua, transform.position, transform.rotation);
			
			energy -= 4;
		}
		
		// The same slip as water, with no flash and no particle.
		if(obj.gameObject.tag == "ColEscorrega"){
			
            BDLocal.PlaySFX(obj.audio.clip, 0f,1f);
			
			moveDirectionDamage = moveDirection;
			pushForce = 4;
			
			penalidade = 2;
			
			status = "escorregando";
			
			energy -= 4;
		}
		
		if(obj.gameObject.tag == "celular"){
        
			BDLocal.PlaySFX(obj.audio.clip, 0f, 1f);
			
			// Removing the collider at once prevents a second pickup during the 0.4 s before the
			// item is destroyed.
			Destroy(obj.gameObject.collider);
			BDLocal.celulares += 1;
			BDLocal.extraTime = 100;
			Instantiate(ParticulaBrilhoItemPego, obj.transform.position, Quaternion.identity);
			Destroy(obj.gameObject,0.4f);
		}
		
		if(obj.gameObject.tag == "chave"){
			
			FlashScreen(Color.magenta,0.5f,1.8f);
			BDLocal.PlaySFX(obj.audio.clip, 0f,1f);
			
			Destroy(obj.gameObject.collider);
			
			BDLocal.chave += 1;
			
			// The first child is removed immediately, while the rest of the key stays for 0.4 s.
			Destroy(obj.transform.GetChild(0).gameObject);
			
			Instantiate(ParticulaBrilhoItemPego, obj.transform.position, Quaternion.identity);
			Destroy(obj.gameObject, 0.4f);
		}
		
		if(obj.gameObject.tag == "Energetico"){
			
			BDLocal.PlaySFX(obj.audio.clip, 0f,1f);
			
			Destroy(obj.gameObject.collider);
			// Energy is added without a cap in this component.
			energy += 12f;
			Instantiate(ParticulaBrilhoItemPego, obj.transform.position, Quaternion.identity);
			
			Destroy(obj.gameObject, 0.4f);
		}
	}
	
	void OnTriggerExit(Collider obj){
		// Leaving Grudar clears the flag before the guard, so a later Grudar entry reparents
		// again.
		if(obj.gameObject.tag == "Grudar")
			activated = false;
		
		// Because of this guard, leaving Grudar while stopped or respawning clears activated but
		// keeps the parent.
		if(BDLocal.stopped || BDLocal.faseCompleta || BDLocal.gameover || BDLocal.respawn){
			return;
		}
		
		if(obj.gameObject.tag == "CameraOffset"){
			iTween.MoveTo(cameraObj, iTween.Hash("islocal", true, "position", posCameraPadrao, "time", tempoCameraOffset,"easetype", iTween.EaseType.linear));
			iTween.RotateTo(cameraObj, iTween.Hash("islocal", true, "x", 65, "time", tempoCameraOffset,"easetype", iTween.EaseType.linear));
		}
		
		if(obj.gameObject.tag == "Grudar"){
			gameObject.transform.parent = null;
			
		}
	}
	
	/// <summary>
	/// Spawned effects are left in the scene; this method does not destroy them.
	/// </summary>
	void CriarParticula(GameObject obj, Vector3 posicao, Quaternion orientacao){
		Instantiate(obj, posicao, orientacao);
	}
	
	void DestruirObj(GameObject obj){
		// Starts a 0.5 s shrink and schedules destruction 0.4 s later.
		iTween.ScaleTo(obj.gameObject,iTween.Hash("scale",Vector3.zero,"time",0.5f));
		Destroy(obj, 0.4f);
	}
	
	/// <summary>
	/// Idle, falling and penalty states cross-fade in, jump and damage clips stop all others, and
	/// unmatched statuses play the idle clip.
	/// </summary>
	void ChangeAnimation () {
		switch (status) {
		case "ParadoA":
			playerAnim.CrossFade("parado", 0.3f);
			break;
		case "ParadoB":
			playerAnim.CrossFade("paradoB", 0.3f);
			break;
		case "devagar":
			playerAnim.Play("andando", AnimationPlayMode.Mix);
			break;
		case "caindo":
			playerAnim.CrossFade("caindo", 0.3f);
			break;
		case "correndo":
			playerAnim.Play("correndo", AnimationPlayMode.Mix);
			break;
		case "pulando":
			playerAnim.Play("pulo", PlayMode.StopAll);
			break;
		case "DamagePushTras":
			playerAnim.Play("caiTras", PlayMode.StopAll);
			break;
		case "DamagePushFrente":
			playerAnim.Play("caiFrente", PlayMode.StopAll);
			break;
		case "Penalidade_0":
			playerAnim.CrossFade("penalidadeA", 0.3f);
			break;
		case "Penalidade_1":
			playerAnim.CrossFade("penalidadeB", 0.3f);
			break;
		case "Penalidade_2":
			playerAnim.CrossFade("penalidadeC", 0.3f);
			break;
		case "Penalidade_3":
			playerAnim.CrossFade("penalidadeD", 0.3f);
			break;
		case "escorregando":
			playerAnim.Play("escorregando", AnimationPlayMode.Mix);
			break;
		case "posQueda":
			playerAnim.Play("posQueda", AnimationPlayMode.Mix);
			break;
		case "Impulso":
			playerAnim.CrossFade("pulo", 0.1f);
			break;
		default:
			playerAnim.Play("parado", AnimationPlayMode.Mix);
			break;
		}
	}
	
	/// <summary>
	/// The overlay takes the color and alpha at once, and Update fades it out over tempoFade
	/// seconds.
	/// </summary>
	public void FlashScreen(Color cor, float setAlpha = 1f, float tempoFade = 1f){
        flashObj.guiTexture.color = new Color(cor.r, cor.g, cor.b, setAlpha);
		flashScreenTempo = tempoFade;
    }
	
}
