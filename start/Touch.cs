using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A user's touches, handed to NGUI's input path as UICamera does. Objects are named as the scene names them (a
/// view's child widgets after the view's fields); among the objects showing, an open overlay's come before the screen's.
/// </summary>
public static class Touch
{
    private const int DRAG_STEPS = 10;

    private static readonly Vector2 screenCentre = new Vector2(Screen.width / 2f, Screen.height / 2f);

    public static void Click(string zName)
    {
        GameObject target = Find(zName);
        if (target != null)
        {
            UICamera.Press(target, screenCentre);
            UICamera.Release(screenCentre);

        }
    }

    public static void Type(string zName, string zText)
    {
        GameObject target = Find(zName);
        UIInput input = target != null ? target.GetComponentInChildren<UIInput>() : null;
        if (input == null)
        {
            Console.WriteLine("no text field " + zName);
            return;
        }
        UICamera.Select(input.gameObject);
        UIInput.selection = input;
        input.value = "";
        UIInput.selection.Insert(zText + "\n");
    }

    /// <summary> A finger moving over frames, as a swipe does. </summary>
    public static void Drag(string zName, float zDeltaX, float zDeltaY)
    {
        GameObject target = Find(zName);
        if (target == null)
        {
            return;
        }
        UICamera.Press(target, screenCentre);
        SetFinger(TouchPhase.Began, screenCentre);
        for (int i = 1; i <= DRAG_STEPS; i++)
        {
            Vector2 position = screenCentre + new Vector2(zDeltaX, zDeltaY) * ((float)i / DRAG_STEPS);
            UICamera.Drag(position);
            UnityHost.Step(Program.FRAME_SECONDS);
            SetFinger(TouchPhase.Moved, position);
        }
        UICamera.Release(screenCentre + new Vector2(zDeltaX, zDeltaY));
        SetFinger(TouchPhase.Ended, screenCentre + new Vector2(zDeltaX, zDeltaY));
        UnityHost.Step(Program.FRAME_SECONDS);
        Input.touches = new UnityEngine.Touch[0];
    }

    /// <summary> The finger on the touch screen, as the scripts that read the device's touches (Input.touches) see it. </summary>
    private static void SetFinger(TouchPhase zPhase, Vector2 zPosition)
    {
        Input.touches = new[] { new UnityEngine.Touch { fingerId = 0, phase = zPhase, position = zPosition, tapCount = 1 } };
    }

    public static void Show()
    {
        // Objects of the same name (e.g. clones) are told apart as NAME#2, NAME#3 ... in showing order.
        Dictionary<string, int> seen = new Dictionary<string, int>();
        foreach (GameObject go in Showing())
        {
            seen[go.name] = seen.TryGetValue(go.name, out int n) ? n + 1 : 1;
            string name = go.name + (seen[go.name] > 1 ? "#" + seen[go.name] : "");
            UILabel label = go.GetComponent<UILabel>();
            UIInput input = go.GetComponent<UIInput>();
            UITexture picture = go.GetComponent<UITexture>();
            if (input != null)
            {
                Console.WriteLine("  input " + name + ": " + input.value);
            }
            else if (IsButton(go))
            {
                Console.WriteLine("  button " + name);
            }
            else if (label != null && label.enabled && !string.IsNullOrEmpty(label.text))
            {
                Console.WriteLine("  label " + name + ": " + label.text);
            }
            else if (picture != null && picture.enabled && picture.mainTexture != null && !string.IsNullOrEmpty(picture.mainTexture.name))
            {
                Console.WriteLine("  picture " + name + ": " + picture.mainTexture.name);
            }
        }
    }

    private static bool IsButton(GameObject zObject)
    {
        return zObject.GetComponents<MonoBehaviour>().Any(b => b.enabled && b.GetType().Assembly != typeof(UIWidget).Assembly
            && (HasMethod(b, "OnClick") || HasMethod(b, "OnPress")));
    }

    private static bool HasMethod(MonoBehaviour zBehaviour, string zName)
    {
        return zBehaviour.GetType().GetMethod(zName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null;
    }

    /// <summary> The objects showing: the current screen's, then each open overlay's, in scene order. </summary>
    private static IEnumerable<GameObject> Showing()
    {
        GuiView gui = UnityEngine.Object.FindObjectOfType<GuiView>();
        if (gui == null)
        {
            return Enumerable.Empty<GameObject>();
        }
        return gui.GetComponentsInChildren<Transform>(false).Select(t => t.gameObject);
    }

    private static GameObject Find(string zName)
    {
        int hash = zName.LastIndexOf('#');
        GameObject found = hash > 0 && int.TryParse(zName.Substring(hash + 1), out int nth)
            ? Showing().Where(go => go.name == zName.Substring(0, hash)).Skip(nth - 1).FirstOrDefault()
            : Showing().LastOrDefault(go => go.name == zName);
        if (found == null)
        {
            Console.WriteLine("no " + zName);
        }
        return found;
    }
}
