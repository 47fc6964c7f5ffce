/*
 * Holds two editor-set button positions; its GUI pass draws nothing.
 */
using UnityEngine;

public class BotoesSlideTutorial : MonoBehaviour
{
	public Vector2 posBotNext;
	public Vector2 posBotPrevious;

	void OnGUI()
	{
	}
}
