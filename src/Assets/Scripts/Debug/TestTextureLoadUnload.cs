/*
 * Unloads the textures of marked UITexture widgets under a target root while that root is inactive
 * in the hierarchy, and loads them back from Resources when it becomes active again. The
 * widget-to-name map is filled only by RemoveTextures(true), which Start calls when the root
 * begins inactive; later removals reuse that map. Update and LateUpdate both write the root's
 * activity into the shared targetObjectActivity field, so each compares against the value the
 * other last recorded. Three debug cheats are also registered for removing, reinstating and
 * rebuilding panels by hand.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestTextureLoadUnload : MonoBehaviour
{
    [SerializeField]
    private GameObject targetRootObject;
    private bool targetObjectActivity = false;
    /// <summary>
    /// Maps each marked widget to its texture's asset name, which is later used to build the
    /// Resources path for reloading.
    /// </summary>
    private Dictionary<UITexture, string> dictionary = new Dictionary<UITexture, string>();
    /// <summary>
    /// Grows across DingPanels calls and is never cleared; the Contains check keeps each panel
    /// listed once.
    /// </summary>
    private List<UIPanel> panels = new List<UIPanel>();

    /// <summary>
    /// True after reinstatement and false after removal; it starts true because the textures are
    /// assigned when the scene loads.
    /// </summary>
    private bool texturesIn = true;

    // Use this for initialization
    void Start ()
    {
        if (!targetRootObject.activeInHierarchy)
        {
            RemoveTextures(true);
        }
        StaticCheatObject.RegisterForCheat("Debug/IntroSlides/RemoveTextures", CheatRemoveTextures);
        StaticCheatObject.RegisterForCheat("Debug/IntroSlides/ReinstateTextures", ReinstateTextures);
        StaticCheatObject.RegisterForCheat("Debug/IntroSlides/DingPanels", DingPanels);
    }

    private void CheatRemoveTextures()
    {
        RemoveTextures();
    }

    /// <summary>
    /// With cache set, the map is rebuilt before unloading, because BuildDictionary reads names
    /// from mainTexture and UnloadTextures then nulls it.
    /// </summary>
    private void RemoveTextures(bool cache = false)
    {
        if (cache)
        {
            dictionary.Clear();
            BuildDictionary(targetRootObject.transform);
        }
        UnloadTextures();
        // After mainTexture is nulled, this frees assets that nothing else still references.
        Resources.UnloadUnusedAssets();
		
		texturesIn = false;
    }
	
	// Update is called once per frame
	void Update () 
	{
        // Reinstates when the root is active and either the textures are out or it was inactive at
        // the previous sample.
        bool tempTargetActivity = targetObjectActivity;
		targetObjectActivity = targetRootObject.activeInHierarchy;

        if ((!texturesIn && targetObjectActivity) || (!tempTargetActivity && targetObjectActivity))
        {
            ReinstateTextures();
        }
	}

    void LateUpdate()
    {
        bool tempTargetActivity = targetObjectActivity;
        targetObjectActivity = targetRootObject.activeInHierarchy;

        // Removes when the root is inactive and either it was active at the previous sample or the
        // textures are still in.
        if ((tempTargetActivity && !targetObjectActivity) || (texturesIn && !targetObjectActivity)) 
        {
            RemoveTextures();
        }
    }

    private void ReinstateTextures()
    {
        // Scoped to one call, so widgets that share a texture name trigger only one
        // Resources.Load.
        Dictionary<string, Texture> cacheDic = new Dictionary<string, Texture>();

        foreach(UITexture wTexture in dictionary.Keys)
		{
            string valueName = dictionary[wTexture];
			string tempString = "IntroSlides/" + valueName;
            if (DeviceInformation.LowMemoryDevice)
            {
                tempString = "IntroSlides_HALF/" + valueName;
            }
                
            Texture wgetTexture = null;

            if (!cacheDic.ContainsKey(tempString))
            {
                wgetTexture = Resources.Load<Texture>(tempString);
                cacheDic.Add(tempString, wgetTexture);
            }
            else
            {
                wgetTexture = cacheDic[tempString];
            }
            wTexture.mainTexture = wgetTexture;
        }

		texturesIn = true;
    }

    private void DingPanels()
    {
        foreach (UITexture texture in dictionary.Keys)
        {
            if (!panels.Contains(texture.panel))
            {
                panels.Add(texture.panel);
            }
        }
        foreach (UIPanel panel in panels)
        {
            panel.RebuildAllDrawCalls();
        }
    }

    /// <summary>
    /// Depth-first walk that records only transforms carrying both UITexture and
    /// TestUnloadableTexture with a non-null texture; the dictionary is cleared first, so no key is
    /// added twice.
    /// </summary>
    private void BuildDictionary(Transform trans)
    {
        UITexture temp = trans.GetComponent<UITexture>();
        TestUnloadableTexture tag = trans.GetComponent<TestUnloadableTexture>();
        if (temp != null && tag != null)
        {
            Texture tempTexture = temp.mainTexture;
            if (tempTexture != null)
            {
                string tempValue = tempTexture.name;
                dictionary.Add(temp, tempValue);
            }
        }
        for (int i = 0; i < trans.childCount; i++)
        {
            Transform tempTrans = trans.GetChild(i);
            BuildDictionary(tempTrans);
        }

    }

    private void UnloadTextures()
    {

        foreach (UITexture wTexture in dictionary.Keys)
        {
            Texture tex = wTexture.mainTexture;
            if (tex != null)
            {
                Resources.UnloadAsset(tex);
            }
            wTexture.mainTexture = null;
        }
    }
}
