/*
 * Scrolls a tile left each frame by GameManager.tileMoverSpeed and puts it back at x boundaryA
 * once it passes boundaryT.
 */
using UnityEngine;

public class TileMover : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// negativeVal picks the side: at or below boundaryT when true, at or above when false.
		if(transform.position.x <= GameManager.boundaryT && GameManager.negativeVal || transform.position.x >= GameManager.boundaryT && !GameManager.negativeVal)
		{
			transform.position = new Vector3(GameManager.boundaryA,transform.position.y,transform.position.z);
		}else{
			transform.Translate((Vector3.left * GameManager.tileMoverSpeed) * Time.deltaTime);
		}
	}
	void OnCollisionEnter (Collision col) {
			// Any contact zeroes the Rigidbody velocity, leaving the movement to the Translate in
			// Update.
			GetComponent<Rigidbody>().velocity = Vector3.zero;
	}
}
