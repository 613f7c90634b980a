using UnityEngine;

public class GameClearEffect : MonoBehaviour 
{
	//행성 모두 파괴 -> Effect 보여짐
	public GameObject ClearSceneGams;
	public GameObject ClearEffectGams;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Exact equality works because the clear scene is set to Vector3.zero, not moved toward
		// it.
		if(ClearSceneGams.transform.localPosition.y == 0)
		{
			ClearEffectGams.SetActive(true);
		}
	}
}
