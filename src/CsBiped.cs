using UnityEngine;

public class CsBiped : MonoBehaviour
{
	// 是否绘制 骨骼
	public bool showBones = true;
	
	// 骨骼 颜色
	public Color colorBone = Color.white;
	
	// 选中时 骨骼 颜色
	public Color colorSelected = Color.yellow;
	
	// 有效的 骨骼 前缀
	public string[] boneNamePrefix = new string[] { "Bip" };
}
