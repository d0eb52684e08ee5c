/*
 * A grid that holds one cloned prefab instance per required slot. BuildViewsIfNeeded compares the
 * current count with the required count. On any mismatch it destroys every existing view and
 * clones a fresh set, registering each clone as a child element of the grid. Subclasses override
 * OnViewBuilt and OnViewDestroyed to wire and unwire per-view listeners. Views exposes the live
 * list to callers that read cell positions or state.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuiLayoutBaseGridView<ViewObjectClass, ViewDataClass>
    : GuiAutomaticLayoutGrid
    where ViewObjectClass : GuiLayoutElement
{
    #region fields

    [SerializeField]
    private ViewObjectClass prefabToClone;

    protected List<ViewObjectClass> views = new List<ViewObjectClass>();
    #endregion



    #region properties

    public List<ViewObjectClass> Views { get { return views; } }

    #endregion


    #region methods

    /// <summary>
    /// Build the views to represent the amount of current view data.
    /// </summary>
    protected void BuildViewsIfNeeded(int zNumViewsRequired)
    {
        // Only the count is compared, and a rebuild is all-or-nothing: going from 5 to 6 views
        // destroys all 5 and clones 6 new ones.
        if (views.Count != zNumViewsRequired)
        {
            BuildViews(zNumViewsRequired);
        }
    }

    private void BuildViews(int zViewDataListCount)
    {
        EnsureExisitngViewsDestroyed();

        for (int index = 0; index < zViewDataListCount; ++index)
        {
            ViewObjectClass viewObject = BuildView();
            views.Add(viewObject);
            RegisterChildElement(viewObject);
        }
    }

    private ViewObjectClass BuildView()
    {
        ViewObjectClass viewObject = prefabToClone.gameObject.InstantiateClone<ViewObjectClass>(gameObject);

        OnViewBuilt(viewObject);

        return viewObject;
    }

    protected virtual void OnViewBuilt(ViewObjectClass zViewObject)
    {
        // For realisation if it really needs to occur
    }

    protected virtual void OnViewDestroyed(ViewObjectClass zViewObject)
    {
        // For realisation if it really needs to occur
    }

    private void EnsureExisitngViewsDestroyed()
    {
        // Child registrations are cleared before the views are destroyed, so the grid never keeps
        // a reference to a view that is about to go.
        ClearChildElements();

        for (int index = 0; index < views.Count; ++index)
        {
            // Unity defers Destroy until the end of the frame, so OnViewDestroyed still receives a
            // usable component to unhook.
            Destroy(views[index].gameObject);
            OnViewDestroyed(views[index]);
        }
        views.Clear();
    }
    #endregion
}
