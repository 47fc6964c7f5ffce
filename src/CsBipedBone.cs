/*
 * Draws an editor gizmo for one bone of a CsBiped rig. It finds the CsBiped on its root on first
 * use, removes itself when none exists, and, when the rig shows bones, draws a sphere at the bone
 * and optionally a line to its parent. Selection only changes the colour. Only bones whose
 * parent's name contains one of the rig's prefixes are drawn.
 */
using UnityEngine;

public class CsBipedBone : MonoBehaviour
{
	
	// biped 骨骼所属于的 骨骼系统
	public CsBiped biped;
	
	// 是否包含 有效的 骨骼 前缀
	public bool containBip;
	
	// 作为 标识符 是否在绘制骨骼时 绘制骨骼 骨骼之间的连接线
	public bool drawLine = true;
	void OnDrawGizmos()
	{
		FindBiped();
		
		// 删除 无效的 连接 点
		if(!biped)
		{
			// Removes the component at once, so no later gizmo pass runs on a bone without a rig.
			DestroyImmediate(this);
			return ;
		}
		
		// 判断是否绘制 骨骼
		if(!biped.showBones)
			return ;
		
		Gizmos.color = biped.colorBone;
		DrawSingleBone(transform);
	}
	
	void OnDrawGizmosSelected()
	{
		FindBiped();
		
		// 删除 无效的 连接 点
		if(!biped)
		{
			DestroyImmediate(this);
			return ;
		}
		
		// 判断是否绘制 骨骼
		if(!biped.showBones)
			return ;
		
		Gizmos.color = biped.colorSelected;
		DrawSingleBone(transform);
	}
	
	private void DrawSingleBone(Transform bone)
	{
		if(containBip)
		{
			// A bone within 0.1 units of its parent gets half the radius, e.g. 0.05 away gives a
			// 0.005 sphere.
			if(Vector3.Distance(bone.position, bone.parent.position) < 0.1f)
			{
				Gizmos.DrawSphere(bone.position, 0.005f);
			}
			else
			{
				Gizmos.DrawSphere(bone.position, 0.01f);
			}
			
			// 是否绘制 连接线
			if(drawLine)
				Gizmos.DrawLine(bone.position, bone.parent.position);
		}
		
	}
	
	private void DrawSingleBoneWired(Transform bone)
	{
		if(containBip)
		{
			if(Vector3.Distance(bone.position, bone.parent.position) < 0.1f)
			{
				Gizmos.DrawWireSphere(bone.position, 0.005f);
			}
			else
			{
				Gizmos.DrawWireSphere(bone.position, 0.01f);
			}
			
			// 是否绘制 连接线
			if(drawLine)
				Gizmos.DrawLine(bone.position, bone.parent.position);
		}
		
	}
	
	// 查找 骨骼系统 所需要的 数据
	private CsBiped FindBiped()
	{
		// Once cached, drawLine and containBip are never recomputed, even if names change.
		if(biped != null)
			return biped;
		
		biped = this.transform.root.GetComponent<CsBiped>();
		if(!biped)
			return biped;
			
			// 判断是否绘制 骨骼的 连接线
		drawLine = !this.gameObject.name.Contains("Footsteps");
		
		containBip = false;
		foreach(string prefix in biped.boneNamePrefix)
		{
			if(string.IsNullOrEmpty(prefix))
				continue;
			
			// Tests the parent's name, not this bone's, against each non-empty prefix.
			if((this.transform.parent).gameObject.name.Contains(prefix))
			{
				containBip = true;
				break;
			}
		}
		return biped;
	}
	
}
