/*
 * Moves a thrown dart up to a fixed height, then raycasts along its local up axis to attach it to
 * the first object hit and send CheckDarts to the object named GameManager. A colour mismatch with
 * that object, or touching a Player-tagged object, counts as a fail.
 */
using UnityEngine;

public class AAControllerC : MonoBehaviour {
	GameObject GameM;
	public GameObject lineToActive;
	void Start () {
		GameM = GameObject.Find ("GameManager");
		AudioSource.PlayClipAtPoint (Resources.Load ("dartThrough") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
	}
	void Update () {
		// Each frame covers a fraction deltaTime*20 of the remaining gap to y = 2.8 (Lerp clamps
		// that fraction at 1); at 60 fps that is a third, so from y = 0 the 2.7 threshold is
		// passed after about 9 frames.
		transform.position = Vector3.Lerp (transform.position, new Vector3 (transform.position.x, 2.8f, transform.position.z), Time.deltaTime * 20);
		if (transform.position.y >= 2.7f) {
			DrawRayToCheck ();
		}
	}
	void DrawRayToCheck(){
		Vector3 direction = transform.TransformDirection(Vector3.up) * 2;
		Debug.DrawRay(transform.position,direction,Color.green);
		RaycastHit hit;
		if (Physics.Raycast (transform.position, direction, out hit)) {
			// Once the dart is parented this test fails, so attaching, the GameManager message and
			// the colour comparison run only on the first hit.
			if (transform.parent == null) {
				transform.parent = hit.collider.gameObject.transform;
				lineToActive.SetActive(true);
				GameM.SendMessage ("CheckDarts");
				transform.GetComponent<Rigidbody>().isKinematic = true;
				// The dart's child "Dart" must share the colour of the object it lands in; any
				// difference is reported as a fail.
				if (transform.Find("Dart").GetComponent<Renderer>().materials[0].color != hit.transform.gameObject.GetComponent<Renderer>().material.color){
					GameM.SendMessage ("LevelFailByTime");
					AudioSource.PlayClipAtPoint (Resources.Load ("LevelFail") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
					GameManagerC.failCountC++;
				}
			}
		}
	}
	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "Player") {
			AudioSource.PlayClipAtPoint (Resources.Load ("LevelFail") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
			GameM.SendMessage ("LevelFailByTime");
			GameManagerC.failCountC++;
		}
	}
}
