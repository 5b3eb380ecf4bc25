/*
 * Scrolls one material's texture each frame by adding to a stored offset; Start overrides the
 * Inspector rate.
 */
using UnityEngine;

public class AnimatedUVs : MonoBehaviour {

	public int materialIndex = 0;  
	public Vector2 uvAnimationRate = new Vector2( 0.0001f, 0.0f );
	public string textureName = "_MainTex";
	Color colr;
 
	Vector2 uvOffset = Vector2.zero;
 
	void LateUpdate() 
	{
		// Scaled by 0.1: with (0.7, 0.2) the offset moves 0.07 and 0.02 units per second.
		uvOffset += ( 0.1f * uvAnimationRate * Time.deltaTime);
		if(GetComponent<Renderer>().enabled)
		{
            GetComponent<Renderer>().materials[materialIndex].SetTextureOffset(textureName, uvOffset);
		}
	}
	// Use this for initialization
	public void Start () {
		uvAnimationRate = new Vector2 (0.7f, 0.2f);
	}
}
