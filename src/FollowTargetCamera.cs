using UnityEngine;

/// <summary>
/// Once started, keeps the camera at the target's position plus Offset, turned with the target, and
/// looking at it.
/// </summary>
public class FollowTargetCamera : MonoBehaviour {

	public Transform Target;
	public bool isStart;
	public Vector3 Offset;
	void LateUpdate () {
		if (isStart) {
			transform.position = Target.position + Target.rotation * Offset;
			transform.LookAt (Target, Vector3.up);
		}
	}
}
