// Stand-in for NGUI (UIInput): a text field. Selecting it (UICamera selection or isSelected) gives it the focus; typed
// text goes in through Insert (each character passes onValidate and characterLimit, '\n' submits); a value change fires
// onChange, Submit fires onSubmit, Cancel fires onCancel. The label shows the value, or defaultText when empty.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public enum KeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

    public delegate char OnValidate(string zText, int zCharIndex, char zAddedChar);

    public static UIInput current;
    public static UIInput selection;
    protected static TouchScreenKeyboard mKeyboard;
    protected static bool mWaitForKeyboard;

    public UILabel label;
    public int characterLimit;
    public KeyboardType keyboardType = KeyboardType.Default;
    public OnValidate onValidate;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public List<EventDelegate> onCancel = new List<EventDelegate>();
    protected bool eventTriggered;
    [SerializeField] protected string mValue = string.Empty;
    [SerializeField] protected string mDefaultText = string.Empty;

    public string defaultText { get => mDefaultText; set { mDefaultText = value ?? string.Empty; UpdateLabel(); } }

    public string value
    {
        get => mValue;
        set
        {
            value = value ?? string.Empty;
            if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
            if (mValue == value) return;
            mValue = value;
            UpdateLabel();
            Execute(onChange);
        }
    }

    public bool isSelected
    {
        get => selection == this;
        set
        {
            if (!value) { if (isSelected) UICamera.selectedObject = null; }
            else UICamera.selectedObject = gameObject;
        }
    }

    public void RemoveFocus() { isSelected = false; }

    public void Submit() { Execute(onSubmit); }

    public void Cancel()
    {
        eventTriggered = false;
        Execute(onCancel);
        RemoveFocus();
    }

    public void Insert(string zText)
    {
        string text = mValue;
        foreach (char ch in zText ?? string.Empty)
        {
            if (ch == '\n' || ch == '\r') { value = text; Submit(); RemoveFocus(); text = mValue; continue; }
            if (characterLimit > 0 && text.Length >= characterLimit) continue;
            char c = onValidate != null ? onValidate(text, text.Length, ch) : ch;
            if (c != 0) text += c;
        }
        value = text;
    }

    public void UpdateLabel()
    {
        if (label == null) return;
        label.text = string.IsNullOrEmpty(mValue) && !isSelected ? mDefaultText : ProcessTextForDisplay(mValue);
    }

    protected virtual string ProcessTextForDisplay(string zText) { return zText; }

    private void Execute(List<EventDelegate> zList)
    {
        UIInput previous = current;
        current = this;
        EventDelegate.Execute(zList);
        current = previous;
    }

    protected virtual void OnSelect(bool zIsSelected)
    {
        if (zIsSelected) selection = this;
        else if (selection == this) selection = null;
        UpdateLabel();
    }

    /// <summary>
    /// These handlers do nothing here, so pressing or dragging on the field places no caret and
    /// selects no text, as NGUI's UIInput does.
    /// </summary>
    protected virtual void OnPress(bool zIsPressed) { }
    protected virtual void OnDrag(Vector2 zDelta) { }
    /// <summary>
    /// Update is empty here, so no keyboard or on-screen keyboard input is read each frame, unlike
    /// NGUI, whose UIInput takes typed characters in Update. Text arrives only through Insert or
    /// the value setter.
    /// </summary>
    protected virtual void Update() { }
    protected virtual void OnDisable() { if (isSelected) RemoveFocus(); }
}
