using UnityEngine;

/// <summary>
/// Spins the object about the z axis at 4.5 times the shared tile speed.
/// </summary>
public class RotateMe : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate((Vector3.back * GameManagerS.tileMoverSpeedS*4.5f )* Time.deltaTime);
	}

	void SetTask () {
		
	}
}
