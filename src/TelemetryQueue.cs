using System;
using System.Collections.Generic;
using System.IO;

using UnityEngine;
using UnityEngine.Networking;

public class TelemetryQueue
{
	public bool Enabled;

	private TelemetrySender m_sender;
	private List<string>	m_contents = new List<string>();
	private bool			m_sendImmediately;
	private string			m_sendString = string.Empty;
	private bool			m_doSend;
	private float			m_currentCooldownTime;
	private float			m_cooldownTimeMax;
	private bool			m_senderActiveLastFrame;

	private string			m_editorFileName = string.Empty;

	public class TelemetryEventSizeException : Exception
	{
		public TelemetryEventSizeException(int size) : base("Telemetry event is too large: " + size + " bytes") {}
	}

	public TelemetryQueue(TelemetrySender sender)
	{
		m_sender = sender;
		m_cooldownTimeMax = ProjectTelemetryConfig.errorCooldownSec;
	}

	public void Update(float deltaSec)
	{
		if(m_currentCooldownTime > 0f)
		{
			m_currentCooldownTime -= deltaSec;
		}

		if(Enabled)
		{
			if(!m_sender.Active)
			{
				if(m_sender.Error && m_senderActiveLastFrame)
				{
					if(GetShouldReport(m_sender.ResponseCode))
					{
						Dbg.LogError("Telemetry response: " + m_sender.ResponseCode);
					}
					if(ProjectTelemetryConfig.logVerbose)
					{
						Dbg.Log("o.*.o TelemetryQueue - ERROR: code " + m_sender.ResponseCode + " - " + (GetShouldRetry(m_sender.ResponseCode) ? "retrying" : "abandoning"));
					}

					if(m_sender.ResponseCode == 503)
					{
						m_cooldownTimeMax *= 2f;
						Dbg.Log("o.*.o TelemetryQueue - ResponseCode 503 - DOUBLING retry time - now " + m_cooldownTimeMax + " sec");
					}						

					if(GetShouldRetry(m_sender.ResponseCode))
					{
						m_currentCooldownTime = m_cooldownTimeMax;
						m_doSend = true;
					}
				}

				if(m_doSend && m_currentCooldownTime <= 0f)
				{
					m_sender.Send(m_sendString);
					m_doSend = false;

					if(ProjectTelemetryConfig.logVerbose)
					{
						Dbg.Log("o.*.o TelemetryQueue - queue size now " + m_contents.Count);
					}
				}
				else if(m_contents.Count > 0)
				{
					CheckQueuedEvents(m_sendImmediately);
				}
				else
				{
					m_sendImmediately = false;
				}
			}

			m_senderActiveLastFrame = m_sender.Active;
		}
	}

	public void Enqueue(string content, bool sendImmediately)
	{
		string test = GestaltBatchEvent.Serialize(new List<string>() { content });
		if(test.Length > ProjectTelemetryConfig.maxUncompressedSizeBytes)
		{
			throw new TelemetryEventSizeException(test.Length);
		}

		if(ProjectTelemetryConfig.logVerbose)
		{
			Dbg.Log("o.*.o TelemetryQueue.Enqueue - " + content + " - sendImmediately " + sendImmediately);
		}

		m_contents.Add(content);
		if(!m_doSend)
		{
			CheckQueuedEvents(sendImmediately || m_sendImmediately);
			
			if(m_contents.Count > 0 && !m_sendImmediately && sendImmediately)
			{
				m_sendImmediately = true;
			}
		}
	}

	public void Flush()
	{
		if(m_contents.Count > 0)
		{
			CheckQueuedEvents(true);
		}
	}

	private void CheckQueuedEvents(bool forceSend)
	{
		if(m_sender.Active || m_doSend)
		{
			// a batch is in flight or waiting for its retry: m_sendString stays that batch's
			m_sendImmediately = m_sendImmediately || forceSend;
			return;
		}
		string str = GestaltBatchEvent.Serialize(m_contents);
		if(str.Length > ProjectTelemetryConfig.maxUncompressedSizeBytes)
		{
			m_doSend = true;

			for(int i = m_contents.Count - 2; i >= 0; --i)
			{
				List<string> shortList = new List<string>();
				for(int j = 0; j <= i; ++j)
				{
					shortList.Add(m_contents[j]);
				}
				str = GestaltBatchEvent.Serialize(shortList);
				if(str.Length <= ProjectTelemetryConfig.maxUncompressedSizeBytes)
				{
					m_sendString = str;
					m_doSend = true;
					m_contents.RemoveRange(0, i + 1);
					break;
				}
			}
		}
		else if(forceSend)
		{
			m_sendString = str;
			m_contents.Clear();
			m_doSend = true;
		}
	}

	#if UNITY_EDITOR
	private void WriteToFile(string content)
	{
		if (string.IsNullOrEmpty(m_editorFileName))
		{
			m_editorFileName = "GARVELIN_TELEMETRY_";

			string fileName = DateTime.Now.ToString();
			fileName = fileName.Replace('/', '_');
			fileName = fileName.Replace('\\', '_');
			fileName = fileName.Replace(':', '_');
			fileName = fileName.Replace(' ', '_');
			m_editorFileName += fileName;

			m_editorFileName += ".txt";
		}

		using (StreamWriter sw = new StreamWriter(m_editorFileName, true))
		{
			sw.WriteLine(content);
		}
	}
	#endif

	private static bool GetShouldReport(int httpResponseCode)
	{
		// Successful codes are first -- 200 - 299
		if(httpResponseCode < 100)
		{
			//Una probrema, senor
			return true;
		}

		if(httpResponseCode / 100 == 2)
		{
			//Success!
			return false;
		}

		// Report
		return true;
	}

	private static bool GetShouldRetry(int httpResponseCode)
	{
		// Successful codes are first -- 200 - 299
		if(httpResponseCode < 100)
		{
			//Server did not send a valid response. (Google defines no response code.)
			return true;
		}

		int category = httpResponseCode / 100;
		if(category == 5)
		{
			//Server errors (may have sent bad data) -> retry
			return true;
		}
	
		return false;
	}
}
