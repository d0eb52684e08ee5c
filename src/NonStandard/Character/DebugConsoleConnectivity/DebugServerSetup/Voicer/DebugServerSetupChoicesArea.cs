/*
 * Shows or hides the choices area by activating or deactivating its whole GameObject.
 */
using UnityEngine;

public class DebugServerSetupChoicesArea : MonoBehaviour
{
    public void Activate()
    {
        gameObject.SetActive(true);
    }

    public void Deactivate()
    {
        gameObject.SetActive(false);
    }
}
