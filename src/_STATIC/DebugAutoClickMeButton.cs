/*
 * While click is set, sends OnClick to the button's object at Start and every frame. The button's
 * click event clears click, so auto-clicking stops once a click raises that event.
 */
using UnityEngine;

public class DebugAutoClickMeButton : MonoBehaviour
{
    public GuiSimpleButtonView button;

    public bool click;

    private void Awake()
    {
        button.ButtonClickedEvent.RegisterListener(Handleclicked);
    }

    private void Start()
    {
        if (click)
        {
            GoClick();
        }
    }

    private void GoClick()
    {
        // SendMessage invokes OnClick on every component of that object that defines it.
        button.SendMessage("OnClick");
    }

    private void Update()
    {
        if (click)
        {
            GoClick();
        }
    }

    private void Handleclicked()
    {
        click = false;
    }
}
