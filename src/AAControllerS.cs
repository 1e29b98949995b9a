/*
 * Moves a thrown dart toward y = 0.4 and, once past 0.3, raycasts along its local up axis. On the
 * first hit it parents itself to that object, enables a linked line object and sends CheckDarts to
 * the object named GameManager. It then disables this script and destroys its rigidbody, so Update
 * and the ray check stop. Touching a Player-tagged object reports LevelFailByTime and increments
 * failCountS.
 */
using UnityEngine;

public class AAControllerS : MonoBehaviour {
	GameObject GameM;
	public GameObject lineToActive;
	void Start () {
		AudioSource.PlayClipAtPoint (Resources.Load ("dartThrough") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
		GameM = GameObject.Find ("GameManager");
	}
	void Update () {
		transform.position = Vector3.Lerp (transform.position, new Vector3 (transform.position.x, 0.4f, transform.position.z), Time.deltaTime * 20);
		if (transform.position.y >= 0.3f) {
			DrawRayToCheck ();
		}
	}
	void DrawRayToCheck(){
		Vector3 direction = transform.TransformDirection(Vector3.up) * 2;
		Debug.DrawRay(transform.position,direction,Color.green);
		RaycastHit hit;
		// With no distance argument the raycast is unbounded; the factor 2 on direction only sets
		// the length of the debug line.
		if (Physics.Raycast (transform.position, direction, out hit)) {
			if (transform.parent == null) {
				transform.parent = hit.collider.gameObject.transform;
				lineToActive.SetActive(true);
				GameM.SendMessage ("CheckDarts");
				transform.GetComponent<Rigidbody>().isKinematic = true;
				transform.GetComponent<AAControllerS>().enabled = false;
				Destroy(transform.GetComponent<Rigidbody>());
			}
		}
	}
	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "Player") {
			GameM.SendMessage ("LevelFailByTime");
			AudioSource.PlayClipAtPoint (Resources.Load ("LevelFail") as AudioClip, GameObject.FindWithTag ("MainCamera").transform.position);
			Debug.Log ("Level Fails");
			GameManagerS.failCountS++;
		}
	}
}
