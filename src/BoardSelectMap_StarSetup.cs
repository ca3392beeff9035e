/*
 * Shows as many star objects as stars earned on one map level.
 */
using UnityEngine;

public class BoardSelectMap_StarSetup : MonoBehaviour 
{
	[SerializeField] private GameObject[] stars;

	public void Setup(int level, int map)
	{
		int star = StaticData.GetStarOfMap (map, level);
		for (int i = 0; i < stars.Length; i++) 
		{
			// With star = 2, indices 0 and 1 show and the rest hide.
			stars[i].SetActive (i < star);
		}
	}
}
