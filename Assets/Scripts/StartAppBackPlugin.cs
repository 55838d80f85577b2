using UnityEngine;
using StartApp;
using UnityEngine.UI;

public class StartAppBackPlugin : MonoBehaviour {

	// Use this for initialization
	void Start () {

		StartAppWrapper.loadAd ();

	}


	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyUp(KeyCode.Escape)) {	//Listen for back key

			// When onBackPressed returns false, the back key quits the app.
			if (!StartAppWrapper.onBackPressed(gameObject.name)) {
				exit();
			}

		}

	}
	
	void exit() {
		Application.Quit();
	}



}
