/*
 * Picks the English or Portuguese screen texture for this object's GUITexture on wake.
 */
using UnityEngine;

public class TrocarTexturaTutorial : MonoBehaviour
{
	public Texture2D tela_EN;
	public Texture2D tela_PT;

	void Awake()
	{
		if(DadosIngame.lingua == 0)
		{
			guiTexture.texture = tela_EN;
		}
		else
		{
			guiTexture.texture = tela_PT;
		}
	}
}
