/*
 * Represents one photo card in a sliding preview, driven by a mode state machine. Clones are made
 * from a template with CloneSelf. SetMode starts the in or out transition. UpdateTransitions,
 * called repeatedly by the owner, advances the active transition and moves COMING_IN to IN, or
 * GOING_OUT to GONE, when its timeline finishes. The texture is looked up by id in
 * DebugTextureProvider, retried on each update until it is available, and released on DestroySelf
 * unless a question resource still requires it.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class SlidingPolaroidTransitioningElementView : MonoBehaviour
{
    public enum eMode { NONE, WAITING, COMING_IN, IN, GOING_OUT, GONE }

    [SerializeField] private TransitionController inTransition;
    [SerializeField] private TransitionController outTransition;

    [SerializeField] private UITexture uitexture;
    private string textureId;
    private eMode mode;

    private UIWidget widget;
    [SerializeField] private int outDepth;

    public eMode Mode{ get { return mode; } }

    public string CurrentTextureId{ get { return textureId; }}

    public void Disable()
    {
        gameObject.SetActive(false);
    }

    public void Enable()
    {
        gameObject.SetActive(true); 
    }

    public SlidingPolaroidTransitioningElementView CloneSelf()
    {
        // The clone is placed under this view's parent. Its widget is set only here, so
        // SetMode(GOING_OUT) needs an element made by CloneSelf.
        SlidingPolaroidTransitioningElementView newTransition = gameObject.InstantiateClone<SlidingPolaroidTransitioningElementView>(transform.parent.gameObject);


        newTransition.widget = newTransition.GetComponent<UIWidget>();
        newTransition.Enable();
        return newTransition;
    }

    public void DestroySelf()
    {
        // A null or empty id owns no texture, so only the GameObject is destroyed.
        if (textureId != null && textureId.Length > 0)
        {
            bool canDeleteTexture = true;
            QuestionResourcesState questionResourcesState = SingletonMonoBehaviour<StateManager>.Instance.QuestionResourcesState;
            // Any Required requirement with a matching GUID keeps the texture loaded; other
            // requirement levels do not.
            foreach (ResourceRequirement requirement in questionResourcesState.ResourceRequirements)
            {
                if (requirement.GUID == textureId && requirement.Rqrmnt == ResourceRequirements.Requirement.Required)
                {
                    canDeleteTexture = false;
                }
            }

            if (canDeleteTexture == true)
            {
                SingletonMonoBehaviour<DebugTextureProvider>.Instance.RemoveTexture(textureId, true);
            }
        }
        Destroy(gameObject);
    }


    public void SetMode(eMode zMode)
    {
        mode = zMode;

        switch (mode)
        {
            case eMode.COMING_IN:
                inTransition.Initialise(false);
                break;
            case eMode.GOING_OUT:
                outTransition.Initialise(false);
                widget.depth = outDepth; // have to change this as both are in the same container
                break;
        }
    }

    public void SetTexture(string zTextureId)
    {
        textureId = zTextureId;
        // If the texture is not loaded yet, the id is still stored so that UpdateTransitions can
        // fill it in later.
        if (SingletonMonoBehaviour<DebugTextureProvider>.Instance.HasTexture(textureId))
        {
            TextureHolder holder = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(textureId);
            if (holder != null)
            {
                uitexture.mainTexture = holder.Texture2D;
            }
        }
    }

    public void UpdateTransitions()
    {
        if (uitexture.mainTexture == null && SingletonMonoBehaviour<DebugTextureProvider>.Instance.HasTexture(textureId))
        {
            TextureHolder holder = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(textureId);
            if (holder != null)
            {
                uitexture.mainTexture = holder.Texture2D;
            }
        }

        // Transitions advance only in the two moving modes, and the mode changes in the same call
        // in which the timeline reports it has finished.
        switch (mode)
        {
            case eMode.NONE:
            case eMode.WAITING:
            case eMode.IN:
            case eMode.GONE:
                break;
            case eMode.COMING_IN:
                inTransition.UpdateTransition(true);
                if (inTransition.Timeline.HasFinished == true)
                {
                    SetMode(eMode.IN);
                }
                break;
            case eMode.GOING_OUT:
                outTransition.UpdateTransition(true);
                if (outTransition.Timeline.HasFinished == true)
                {
                    SetMode(eMode.GONE);
                }
                break;
        }
    }


}
