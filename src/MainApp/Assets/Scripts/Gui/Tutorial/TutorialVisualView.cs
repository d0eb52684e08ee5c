/*
 * Tutorial extra view that forwards each refresh to a screen-width response view after the base's
 * empty refresh.
 */
using UnityEngine;

public class CreateHubTutorialView : TutorialRefreshableView
{
    #region Serialized Properties

    [SerializeField]
    private ScreenWidthResponseView screenWidthResponse;
    #endregion
    #region Public and Static Methods
    public override void RefreshView()
    {
        base.RefreshView();
        screenWidthResponse.RefreshView();
    }
    #endregion
}
