/*
 * Button handler that restores time scale, loads the scene at build index 1, then stops all sound
 * and starts the "Bad+News" track.
 */
using UnityEngine;
using MHomiLibrary;

public class SHomeBtn : MonoBehaviour
{
	public void Home()
	{
		Time.timeScale = 1.0f;
		Application.LoadLevel(1);
		HSingleton<MGameSoundMng>.I.Stop(true);	
		HSingleton<MGameSoundMng>.I.Play("Bad+News", true, true);
	}
}
