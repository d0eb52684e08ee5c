/*
 * Downloads an image into an existing texture, one request at a time. Each GetImage call creates a
 * worker GameObject and appends it to a static queue. A worker's Update starts its download only
 * once it is first in that queue. When the request ends, the worker removes itself and destroys
 * its object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DebugImageGet : MonoBehaviour
{

	Texture2D texture;
	string imageId;

	string url;
	bool started;

	System.Action<string> SaveOnFinishDownloadCallback;
	
	public static void GetImage(Texture2D zTexture, string zImageId, string zUrl, System.Action<string> zSaveOnFinishDownload = null)
	{
		GameObject go = new GameObject();
		go.name = "imageGetWorker_" + zImageId;
		
		DebugImageGet dig = go.AddComponent<DebugImageGet>();
		dig.texture = zTexture;
		dig.imageId = zImageId;
		dig.url = zUrl;

		dig.SaveOnFinishDownloadCallback = zSaveOnFinishDownload;
		
		dig.GetImage();
	}


	/// <summary>
	/// Shared order of pending workers; only the one at index 0 may start downloading.
	/// </summary>
	static List<DebugImageGet> getters = new List<DebugImageGet> ();

	void GetImage()
	{
		getters.Add(this);
	 }

	void OnDestroy()
	{
		getters.Remove(this);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(getters[0]==this && !started)
		{
			// started stops a second coroutine from starting on later frames while the request
			// runs.
			started = true;
			StartCoroutine(CoGetImage());
		}
	}

	IEnumerator CoGetImage()
	{
		WWW request = new WWW(url);
		
		yield return request;

		// Removing here lets the next worker start on its next Update, whether or not this request
		// succeeded.
		getters.Remove(this);

		// On error the texture is left unchanged and the callback is not called.
		if(request.error == null)
		{
			byte[] imageBytes = request.bytes;
			
			texture.LoadImage(imageBytes);
			texture.Apply();

			if(SaveOnFinishDownloadCallback!=null)
			{
				SaveOnFinishDownloadCallback(imageId);
			}
		}

		Destroy(gameObject);
	}
	
}
