/*
 * An event argument type with no data of its own.
 */
using UnityEngine;

public class GuiFlickConfirmImageEventArgs
	: System.EventArgs
{
}
