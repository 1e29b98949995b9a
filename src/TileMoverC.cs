/*
 * Scrolls a tile left by GameManagerC.tileMoverSpeedC and, once past boundaryTC, mirrors its x to
 * the other side.
 */
using UnityEngine;

public class TileMoverC : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.x <= GameManagerC.boundaryTC && GameManagerC.negativeValC || transform.position.x >= GameManagerC.boundaryTC && !GameManagerC.negativeValC)
		{
			// The sign flip mirrors x, so -8 becomes 8.
			transform.position = new Vector3(-transform.position.x,transform.position.y,transform.position.z);
		}else{
			transform.Translate((Vector3.left * GameManagerC.tileMoverSpeedC)*Time.deltaTime);
		}
	}
	
	void OnCollisionEnter (Collision col) {
			// Any contact zeroes the Rigidbody velocity, leaving the movement to the Translate in
			// Update.
			GetComponent<Rigidbody>().velocity = Vector3.zero;
	}
}
