/*
 * Copies the inspector choice into Global._EN; BM wins, otherwise English is used.
 */
using UnityEngine;

public class ChooseLanguage : MonoBehaviour {

	public bool Language_BM,Language_EN;

	void Awake () 
	{
		if (Language_BM) 
		{
			Language_EN=false;
			Global._EN=false;
		}
		else 
		{
			Language_BM=false;
			Global._EN=true;
		}
	}
}
