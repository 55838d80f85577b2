/*
 * Draws the splash texture over the whole screen and loads build scene 1 five seconds later. OnGUI
 * runs many times a second, and each call schedules one more load.
 */
using UnityEngine;

public class splashscreen : MonoBehaviour
{
	public Texture splashTexture;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	void OnGUI ()
	{
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), splashTexture);
		Invoke ("LoadMenueScene", 5);
	}

	void LoadMenueScene ()
	{
		Application.LoadLevel (1);
	}

	void Update ()
	{
		
	}
}
