using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list that takes a view object (one object in this case, unlike the examples in the view file) to act as the child views.
/// </summary>
/// <typeparam name="ViewObjectClass"> Class of the view object that will be instantiated </typeparam>
/// <typeparam name="ViewDataClass"> Class of view data that will be used to populate the list (an int for report dates e.g.) </typeparam>
public class GuiLayoutBaseListView<ViewObjectClass, ViewDataClass>
    : GuiAutomaticLayoutList
    where ViewObjectClass : GuiLayoutElement
{
    #region fields

    [SerializeField]
    protected ViewObjectClass prefabToClone;

    protected List<ViewObjectClass> views = new List<ViewObjectClass>();
    #endregion



    #region properties

    public List<ViewObjectClass> Views { get { return views; } }

    #endregion



    #region methods
    /// <summary>
    /// Build the views to represent the amount of current view data.
    /// </summary>
    /// true if we had to rebuild

    protected bool BuildViewsIfNeeded(int zNumViewsRequired)
    {
        // Returns true only when the count differed and every view was recreated. An unchanged
        // count keeps the existing views and returns false.
        if (views.Count != zNumViewsRequired)
        {
            BuildViews(zNumViewsRequired);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Subclasses can call this to force a full rebuild even when the count already matches.
    /// </summary>
    protected void BuildViews(int zViewDataListCount)
    {
        // Going from 3 views to 3 still destroys all three and clones three new ones.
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

    private void EnsureExisitngViewsDestroyed()
    {
        ClearChildElements();

        // No per-view hook runs here, so listeners that subclasses added in OnViewBuilt are not
        // removed when a view is destroyed.
        for (int index = 0; index < views.Count; ++index)
        {
            Destroy(views[index].gameObject);
        }
        views.Clear();
    }
    #endregion
}
