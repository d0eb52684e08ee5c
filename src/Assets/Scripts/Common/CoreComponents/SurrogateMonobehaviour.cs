/*
 * Creates, on first access, a GameObject that carries this component, so code without its own
 * MonoBehaviour has a component to work through.
 */
using UnityEngine;


/*
 
Use this to run coroutines in non monobehaviour scripts.
 
 
*/

public class SurrogateMonobehaviour : MonoBehaviour
{
    private static SurrogateMonobehaviour instance;

    public static SurrogateMonobehaviour Instance
    {
        get
        {
            EnsureExists();
            return instance;
        }
    }

    public static void EnsureExists()
    {
        // Unity's null check is also true for a destroyed component, so a new host is created if
        // the old one was destroyed.
        if (instance == null)
        {
            GameObject gameObject = new GameObject("SurrogateMonobehaviour");
            instance = gameObject.AddComponent<SurrogateMonobehaviour>();
        }
    }
}
