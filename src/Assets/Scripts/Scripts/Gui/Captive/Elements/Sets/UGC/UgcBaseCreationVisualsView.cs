/*
 * Common base type for the creation visuals views; it declares no members.
 */
using UnityEngine;


public class UgcBaseCreationVisualsView : MonoBehaviour
{
}
