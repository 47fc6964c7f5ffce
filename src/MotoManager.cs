/*
 * Spawns a randomly picked vehicle prefab at this object's pose each time Time.time passes tempo.
 * It then gives the MotoController found in the spawn's children this manager's velocidade.
 * Because tempo starts at 0, the first spawn happens on the first LateUpdate.
 */
using UnityEngine;

public class MotoManager : MonoBehaviour {
	
	[System.Serializable]
	public class Veiculos{
		public GameObject modelo;
		public float tempoProximoVeiculo = 3;
		public float tempoExtra;
	}
	
	public Veiculos[] veiculo;
	float tempo;
	public float velocidade = 3;
	
	void Awake () {
		renderer.enabled = false;
	}
	
	void LateUpdate () {
		if(Time.time > tempo){
			CriarMoto();
		}
	}
	
	void CriarMoto () {
		int value = Random.Range(0,veiculo.Length);
		// The next spawn comes tempoProximoVeiculo to tempoProximoVeiculo plus tempoExtra seconds
		// from now; for example, 3 and 2 give 3 to 5 s.
		tempo = Time.time + Random.Range(veiculo[value].tempoProximoVeiculo, veiculo[value].tempoProximoVeiculo + veiculo[value].tempoExtra);
		
		GameObject	go = (GameObject)Instantiate(veiculo[value].modelo, transform.position, transform.rotation);
		
		MotoController script = (MotoController)go.GetComponentInChildren(typeof(MotoController));
		script.velocidade = velocidade;
	}
}
