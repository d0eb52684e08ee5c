/*
 * Empty MonoBehaviour whose Start and Update do nothing when Unity calls them.
 */
using UnityEngine;

public class TextureSetter : MonoBehaviour
{
	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}
}
