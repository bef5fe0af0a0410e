/*
 * Draws the attached BoxCollider as a yellow wire box while show is true. Awake disables the
 * component at runtime.
 */
using UnityEngine;

public class BoxColSubline : MonoBehaviour {
	public bool show = true;
	void Awake () {
		this.enabled = false;
	}
	void Start () {
	
	}
	void OnDrawGizmos ()
	{
		if (show == false) {
			return;
		}
		BoxCollider box = this.transform.GetComponent<BoxCollider>();
		if (box == null)
		{
			Debug.LogWarning("BoxColSubline! not find box Collider!");
			return;
		}
		
		//旋转矩阵
		Matrix4x4 oldmat = Gizmos.matrix;
		// Drawing through the local-to-world matrix puts box.center and size in local space, so
		// the box follows position, rotation and scale.
		Gizmos.matrix = this.transform.localToWorldMatrix;
		
		Vector3 center = box.center;
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireCube(center , box.size );
		
		Gizmos.matrix = oldmat;
	}
}
