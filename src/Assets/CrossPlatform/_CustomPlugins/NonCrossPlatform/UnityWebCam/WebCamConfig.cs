/*
 * Inspector-editable requested webcam resolution, read-only from code, defaulting to 512 by 512.
 */
using System;
using UnityEngine;

[Serializable]
public class WebCamConfig
{
	public int Width { get { return width; } }
	public int Height { get { return height; } }
	
	// Private member variables
	
	[SerializeField] private int width = 512;
	[SerializeField] private int height = 512;
}
