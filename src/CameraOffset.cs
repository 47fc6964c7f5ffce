/*
 * Eases the camera's local position toward a target each physics step, switching to an offset
 * height with a wider field of view inside a "CameraOffset" trigger and restoring both on exit.
 */
using UnityEngine;

public class CameraOffset : MonoBehaviour
{
	Vector3 estadoAtual;
	public Vector3 posicaoOffset;
	Vector3 Tposicao;
	public float tempo = 2.0f;
	
	Transform playerObj;
	
	void Awake()
	{
		playerObj = GameObject.FindGameObjectWithTag("Player").transform;
		estadoAtual = Tposicao = transform.localPosition;
		// Keeps the starting x and z, so only the inspector's y value changes the offset target.
		posicaoOffset = new Vector3(transform.localPosition.x, posicaoOffset.y, transform.localPosition.z);
	}
	
	void FixedUpdate () {
		// The step fraction is tempo times the step time, e.g. 2 × 0.02 = 0.04 of the remaining
		// gap per step.
		transform.localPosition = Vector3.Lerp(transform.localPosition, Tposicao, tempo * Time.deltaTime);
	}
	
	void OnTriggerEnter(Collider obj) {
		if(obj.gameObject.tag == "CameraOffset") {
			Tposicao = posicaoOffset;
			camera.fov = 60f;
		}
	}
	void OnTriggerExit(Collider obj) {
		if(obj.gameObject.tag == "CameraOffset") {
			Tposicao = estadoAtual;
			camera.fov = 44.0f;
		}
	}
}
