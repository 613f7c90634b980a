/*
 * Button handler that restarts play by loading the scene at build index 2.
 */
using UnityEngine;

public class SGameOverRetryBtn : MonoBehaviour
{
	public GameObject SGameOverSceneGam;

	public void Retry()
	{
		Application.LoadLevel(2);
	}
}
