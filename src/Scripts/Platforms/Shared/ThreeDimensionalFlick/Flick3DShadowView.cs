/*
 * Each late update, places a shadow by projecting the flying card's position along the directional
 * light's forward vector. The projection length comes from the card's depth gap to a reference
 * point, and the shadow copies the card's rotation.
 */
using UnityEngine;

public class Flick3DShadowView : MonoBehaviour
{	
    #region Fields
    [SerializeField]
    private Light directionalLight;
    [SerializeField]
    private Transform flyingCardLocation;
    [SerializeField]
    private Transform referenceDepthLocation;
    int originalWidgetWidth;
    int originalWidgetHeight;
    #endregion

    #region Methods
    public void LateUpdate()
    {       
        RefreshPosition();
    }
    private void RefreshPosition()
    {
        float cardLocation = flyingCardLocation.position.z;
        float depthTargetLocation = referenceDepthLocation.position.z;
        Vector3 direction = directionalLight.transform.forward;
        // For example, card z 2, reference z 5 and forward z 0.5 give a distance of 3 and a
        // multiplier of 6, moving the shadow 3 along z to depth 5.
        float distance = Mathf.Abs(cardLocation - depthTargetLocation);
        // A light with no z component is skipped, since it would divide by zero; the position
        // stays put while the rotation still follows.
        if (direction.z != 0)
        {
            float magnitude = (direction.z == 0) ? 0 : distance / direction.z;
            Vector3 newPos = flyingCardLocation.position + magnitude * direction;
            transform.position = newPos;
        }
        transform.rotation = flyingCardLocation.rotation;
    }
    #endregion

}
