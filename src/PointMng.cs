using UnityEngine;
using MHomiLibrary;

/// <summary>
/// Shows nPoint each frame, the same as GetPoint.
/// </summary>
public class PointMng : MonoBehaviour
{
	public HStageMng StageMngSc;
	public UILabel PointLabel;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		PointLabel.text = StageMngSc.nPoint.ToString();
	}
}
