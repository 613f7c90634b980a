/*
 * Pause handler: unless bNotDie is set, it moves the pause panel to the origin, stops game time
 * and sets bPauseBtnNotDie. Hero scripts read that flag and ignore taps while it is true.
 */
using UnityEngine;

public class SPauseBtn : MonoBehaviour 
{
	public GameObject PauseSceneGams;
	public bool bNotDie = false;
	public bool bPauseBtnNotDie = false;
	public bool bPauseBtnAccess = true; //버튼 한번만 작동
	public void PauseBtn()
	{
		if(!bNotDie)
		{
			PauseSceneGams.transform.localPosition = Vector3.zero;
			Time.timeScale = 0.0f;
			bPauseBtnNotDie = true;
			
		}
	}
}
