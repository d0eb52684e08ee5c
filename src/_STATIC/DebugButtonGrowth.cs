/*
 * Lazily created, scene-persistent singleton holding one grow value, default 0.25, which a debug
 * slider sets between 0 and 1.
 */
using UnityEngine;

public class DebugButtonGrowth : MonoBehaviour
{
    [SerializeField]
    private float grow = 0.25f;

    private static DebugButtonGrowth instance;

    public static DebugButtonGrowth Instance
    {
        get
        {
            if (instance == null)
            {
                // AddComponent runs Awake at once, which sets instance, so this same call returns
                // the new object.
                Create();
            }

            return instance;
        }
    }

    public float Grow => grow;

    private static void Create()
    {
        GameObject gameObject = new GameObject();
        gameObject.transform.parent = null;
        gameObject.name = "_STATIC_BUTTON_GROW_OBJECT_";
        gameObject.AddComponent<DebugButtonGrowth>();
        DontDestroyOnLoad(gameObject);
    }

    private void Awake()
    {
        // Every Awake overwrites instance, so the copy that awoke last is the one returned.
        instance = this;
        StaticCheatObject.RegisterFloatSliderCheat("Debug/ButtonGrow", 0f, 1f, SetGrow, GetGrow);
    }

    private void SetGrow(float zGrow)
    {
        grow = zGrow;
    }

    private float GetGrow()
    {
        return grow;
    }
}
