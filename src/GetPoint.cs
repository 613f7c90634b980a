using UnityEngine;
using MHomiLibrary;

/// <summary>
/// Shows the stage's nPoint each frame.
/// </summary>
public class GetPoint : MonoBehaviour 
{
	public HStageMng StageMngSc; //StaticMng 참조 HstageMng
	public UILabel GetPointLabel; //UIlabel
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		GetPointLabel.text = StageMngSc.nPoint.ToString(); //int형의 nPoint를 문자열로 변환

	}
}
