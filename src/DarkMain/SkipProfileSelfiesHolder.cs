/*
 * Hands out copies of inspector-assigned selfie textures through the singleton. Instantiate makes
 * a new texture, so callers can change or destroy it without touching the assets in the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SkipProfileSelfiesHolder : SingletonMonoBehaviour<SkipProfileSelfiesHolder>
{
	public static Texture2D GetSelfie(int zIndex)
	{
		Texture2D result = UnityEngine.Object.Instantiate<Texture2D>(ListUtil.GetFromArrayWrap<Texture2D>(SingletonMonoBehaviour<SkipProfileSelfiesHolder>.Instance.selfies, zIndex));
		return result;
	}

	public static Texture2D GetRandomSelfie()
	{
		// The upper bound is exclusive, so indices run from 0 to Count - 1.
		int zIndex = UnityEngine.Random.Range(0, SingletonMonoBehaviour<SkipProfileSelfiesHolder>.Instance.selfies.Count);
		Texture2D selfie = SkipProfileSelfiesHolder.GetSelfie(zIndex);
		return selfie;
	}

	[SerializeField]
	private List<Texture2D> selfies;
}
