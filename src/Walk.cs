using UnityEngine;

/// <summary>
/// An enemy's walk: while enabled it moves its object forward at a steady pace.
/// </summary>
public class Walk : MonoBehaviour {
	public float Speed = 1.5f;

	void Update () {
		transform.Translate(transform.TransformDirection(Vector3.forward) * Speed * Time.deltaTime, Space.World);
	}
}
