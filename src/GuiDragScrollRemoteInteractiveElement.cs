/*
 * Acts as a marker type, so containers can recognise drag-scroll elements by type.
 */
using UnityEngine;

public class GuiDragScrollRemoteInteractiveElement : GuiRemoteInteractiveElement
{

}
