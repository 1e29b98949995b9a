/*
 * Cycles dart colours through levelMat. ChangeDartC tints the dart's child named Dart and then
 * moves dummyDart on to the next colour. The two counters run one step apart, so the dummy always
 * shows the colour the dart gets next.
 */
using UnityEngine;


public class LevelHandler : MonoBehaviour {
	
	public Material[] levelMat;
	public static LevelHandler instance;
	public GameObject dart;
	public Material[] dartmat;
	int count = 0;
	int countC = 0;
	public GameObject dummyDart;

	// Use this for initialization
	void Start () {
		instance = this;
		// Slots 0 and 4 are tinted here and in both change methods, so each renderer needs at
		// least five materials.
		dummyDart.GetComponent<Renderer>().materials[0].color = levelMat[0].color;
		dummyDart.GetComponent<Renderer>().materials[4].color = levelMat[0].color;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void ChangeDartC(){
		if(count >= levelMat.Length)
			count = 0;
		Debug.Log(count);
		dart.transform.Find("Dart").GetComponent<Renderer>().materials[0].color = levelMat[count].color;
		dart.transform.Find("Dart").GetComponent<Renderer>().materials[4].color = levelMat[count].color;
		ChangeDummyC();
		count++;
		Debug.Log("Changed");
	}


	void ChangeDummyC(){
		// Incrementing before use keeps countC one step ahead. With three materials the dart goes
		// 0, 1, 2 while the dummy goes 1, 2, 0.
		countC++;
		if(countC >= levelMat.Length)
			countC = 0;
		dummyDart.GetComponent<Renderer>().materials[0].color = levelMat[countC].color;
		dummyDart.GetComponent<Renderer>().materials[4].color = levelMat[countC].color;
	}
}
