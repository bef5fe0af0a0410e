/*
 * Keeps a sky backdrop limitRoleDistance units (250.5 by default) beyond the player in z, while
 * easing its height toward the target over about moveYTime; x stays unchanged.
 */
using UnityEngine;

public class SkyBackMoveTarget : MonoBehaviour {


    public Transform _target;

    /// <summary>
    /// SmoothDamp's vertical speed, carried between frames.
    /// </summary>
    float velocityY;
    public float moveYTime = 0.3f;

    public float limitRoleDistance = 250.5f;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 pos = transform.position;
        Vector3 targetPos = _target.position;
        pos.y = Mathf.SmoothDamp(pos.y,targetPos.y,ref velocityY,moveYTime);
        pos.z = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ() + limitRoleDistance;
        transform.position = pos;
    }

}
