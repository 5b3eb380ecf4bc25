using UnityEngine;

/// <summary>
/// The level's follow camera. On Start it brings in the crocodile chosen in SelectMe where the camera rig stands,
/// then follows it every LateUpdate.
/// </summary>
public class AutoCam : MonoBehaviour {
	public static bool PlayerEnabled;
	public Transform Target;
	public Vector3 Offset = new Vector3(0f, 6f, -10f);

	void Start () {
		PlayerEnabled = false;
		GameObject Croc = Instantiate(Resources.Load(SelectMe.SelectedCroc)) as GameObject;
		Croc.transform.position = transform.position;
		Croc.transform.rotation = transform.rotation;
		Target = Croc.transform;
		PlayerEnabled = true;
	}

	void LateUpdate () {
		transform.position = Target.position + Target.rotation * Offset;
		transform.LookAt(Target.position);
	}
}
