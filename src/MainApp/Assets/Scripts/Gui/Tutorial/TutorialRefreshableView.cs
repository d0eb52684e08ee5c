/*
 * Base for extra tutorial views whose first-refresh and refresh hooks default to doing nothing.
 */
using UnityEngine;

public abstract class TutorialRefreshableView : MonoBehaviour
{
    #region Public and Static methods

    public virtual void BeforeFirstRefresh()
    {
    }
    public virtual void RefreshView()
    {
    }
    #endregion
}
