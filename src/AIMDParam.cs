/*
 * Keeps a float that rises by a fixed step on each success and is multiplied by a factor on each
 * failure, clamped between a minimum and a maximum.
 */
using System;

public class AIMDParam
{
	public event Action<float> OnChange;

	private float m_current;
	private float m_successAdd;
	private float m_failureMultiply;
	private float m_min;
	private float m_max;

	public AIMDParam(float zInitial, float zSuccessAdd, float zFailureMultiply, float zMin, float zMax)
	{
		m_successAdd = zSuccessAdd;
		m_failureMultiply = zFailureMultiply;
		m_min = zMin;
		m_max = zMax;
		m_current = Clamp(zInitial);
	}

	public float Current
	{
		get { return m_current; }
	}

	public void OnSuccess()
	{
		SetCurrent(m_current + m_successAdd);
	}

	public void OnFailure()
	{
		SetCurrent(m_current * m_failureMultiply);
	}

	private void SetCurrent(float zValue)
	{
		float value = Clamp(zValue);
		// OnChange fires only when the clamped value really differs, so a success while already at
		// the maximum raises no event.
		if (value != m_current)
		{
			m_current = value;
			if (OnChange != null)
			{
				OnChange(m_current);
			}
		}
	}

	private float Clamp(float zValue)
	{
		return Math.Max(m_min, Math.Min(m_max, zValue));
	}
}
