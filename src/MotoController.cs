/*
 * Moves the object forward along its local z axis at velocidade units per second. Touching a
 * DestroirCarro trigger destroys its whole root hierarchy.
 */
using UnityEngine;

public class MotoController : MonoBehaviour {
	public float velocidade = 5;
	
	void Awake(){
		Physics.IgnoreLayerCollision(8,9,true);
	}
	
	void Update () {
		transform.Translate(0,0,velocidade * Time.deltaTime);
	}
	
	void OnTriggerEnter(Collider obj){
		if(obj.gameObject.tag == "DestroirCarro"){
			Destroy(gameObject.transform.root.gameObject);
		}
	}
	
	void OnCollisionEnter(Collision collision) {
	}
}
