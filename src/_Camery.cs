/*
 * Carries one public float, camspeed, and has no methods, so it does nothing on its own.
 */
using UnityEngine;

public class _Camery : MonoBehaviour
{
	public float camspeed;
}
