/*
 * Writes the same text to every label in the array, and does nothing if the array is unassigned.
 */
using UnityEngine;

public class FlickableWrittenCardView : FlickableObjectView
{
    [SerializeField]
    private UILabel[] labels;

    public void SetText(string zQuestionText)
    {
        if(labels != null)
        {
            foreach(var label in labels)
            {
                label.text = zQuestionText;
            }
        }
    }
}
