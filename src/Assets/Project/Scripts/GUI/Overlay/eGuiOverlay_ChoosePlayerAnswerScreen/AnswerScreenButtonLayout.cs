/*
 * Marker sets indexed by button: default widget slots and selected-card positions.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnswerScreenButtonLayout : MonoBehaviour
{
    public List<UIWidget> answerDefaultMarkers;
    public List<Transform> answerSelectedMarkers;
}
