/*
 * Spawns one persistent copy of the BGM prefab, under a fixed name that later scenes check before
 * spawning another.
 */
using UnityEngine;

public class BGM_forever : MonoBehaviour 
{
	public GameObject BGM;
	void Awake () 
	{
		if(!GameObject.Find("[BGM-forever]"))
		{
			Object Clone = Instantiate(BGM);
			Clone.name = "[BGM-forever]";
			DontDestroyOnLoad(Clone);
		}
	}

}
