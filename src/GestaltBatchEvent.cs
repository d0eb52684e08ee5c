/*
 * Strings are inserted unescaped and comma-separated in list order, so an empty list gives an
 * empty events array.
 */
using System.Collections.Generic;
using System.Text;

// A batch of already serialised events: {"events":[event,event,...]}
public static class GestaltBatchEvent
{
	public static string Serialize(List<string> zEvents)
	{
		StringBuilder sb = new StringBuilder("{\"events\":[");
		for (int i = 0; i < zEvents.Count; i++)
		{
			if (i > 0) sb.Append(',');
			sb.Append(zEvents[i]);
		}
		return sb.Append("]}").ToString();
	}
}
