/*
 * Holds the UI design size and a scale factor derived from the manual height. After
 * SetManualHeight runs, the top and bottom getters and the particle adapter all read that shared
 * static state.
 */
using UnityEngine;

public class UIAdapterUtil
{
	public static float designWidth = 1280f;
	public static float designHeight = 720f;

	private static float manualHeight = designHeight;
	private static float adapterScale = 1f;
	public static void SetManualHeight(float _manualHeight)
	{
		manualHeight = _manualHeight;
		// Design height over manual height: with designHeight 720 and a manual height of 1080,
		// adapterScale is about 0.667.
		adapterScale = designHeight / manualHeight;
	}
	public static float GetScale()
	{
		return adapterScale;
	}

	public static float GetManualHeight()
	{
		return manualHeight;
	}

	public static float GetTop()
	{
		return manualHeight / 2f;
	}
	public static float GetBottom()
	{
		return -GetTop();
	}
	
	public static void SetParticleEffectAdapter(GameObject obj)
	{
		if(adapterScale == 1f || obj == null)return;

		ParticleSystem[] psArray = obj.transform.GetComponentsInChildren<ParticleSystem>(true);
		
		for(int i = 0; i<psArray.Length; i++)
		{

			psArray[i].startSize *= adapterScale;
			psArray[i].startSpeed *= adapterScale;
			psArray[i].startRotation *= adapterScale;
			psArray[i].transform.localScale *= adapterScale;
		}
	}
}
