using UnityEngine;
using MHomiLibrary;

/// <summary>
/// Shows nDieCount, rewritten every frame.
/// </summary>
public class DieCount : MonoBehaviour 
{
	public HGameMng MngSc;
	public UILabel DieCountLabel;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		DieCountLabel.text = MngSc.nDieCount.ToString();
	}
}
