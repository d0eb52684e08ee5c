/*
 * Custom data for a finished drawing: a duration for each tool and size, plus zoom, held as
 * strings, and undo counts held as ints. The constructor sets custom_data_type to
 * DataType.ClientFinishedDrawing.
 */
using System;

[Serializable]
public class GestaltEventClientFinishedDrawing : GestaltCustomData
{
	public string tool_duration_brush_small;
	public string tool_duration_brush_medium;
	public string tool_duration_brush_large;
	public string tool_duration_spray_small;
	public string tool_duration_spray_medium;
	public string tool_duration_spray_large;
	public string tool_duration_eraser_small;
	public string tool_duration_eraser_medium;
	public string tool_duration_eraser_large;
	public string tool_duration_zoom;
	public int undo_count;
	public int undo_max_limit_count;

	public GestaltEventClientFinishedDrawing()
	{
		custom_data_type = DataType.ClientFinishedDrawing;
	}
}
