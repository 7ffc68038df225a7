/*
 * Eases the object toward target each FixedUpdate while aktiviert is set, and CamSet swaps the
 * target. With fluffig 5 and a 0.02 s step, each step closes a tenth of the remaining gap.
 */
using UnityEngine;

public class _neumenuecam : MonoBehaviour
{
	public Transform target;
	public bool aktiviert;
	public float fluffig=5;

	void FixedUpdate()
	{
		// gleitet wie der Aufzug im Ballshop zum Ziel
		if (aktiviert) {
			transform.position = Vector3.Lerp(transform.position, target.position, fluffig * Time.deltaTime);
			transform.rotation = Quaternion.Slerp(transform.rotation, target.rotation, fluffig * Time.deltaTime);
		}
	}
	public void CamSet(Transform x){
		target = x;
	}
}
