/*
 * Custom data for a photo: context, effect and camera facing as text, plus context and total photo
 * counts; tagged ClientPhotoTaken.
 */
using System;

[Serializable]
public class GestaltEventClientPhotoTaken : GestaltCustomData
{
	public string photo_context;
	public string effect_used;
	public string facing_direction;
	public int photo_context_count;
	public int photo_total_count;

	public GestaltEventClientPhotoTaken()
	{
		custom_data_type = DataType.ClientPhotoTaken;
	}
}
