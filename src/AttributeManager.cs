/*
 * Keeps the game's indicator and attribute levels in the range 0 to 1, and adds the changes
 * carried by choices and response letters to them. Indicators start at 1 and attributes at 0.5.
 * Only indicator changes raise OnIndicatorChanged. Attribute levels are also grouped into low,
 * medium and high influence.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using peldador.Utils;

public class AttributeManager
{
	public delegate void IndicatorHandler(Indicators indicator, float value);
	public event IndicatorHandler OnIndicatorChanged;

	private Dictionary<Indicators, float> _mIndicatorValues = new Dictionary<Indicators, float>();
	private Dictionary<Attributes, float> _mAttributeValues = new Dictionary<Attributes, float>();

	public AttributeManager()
	{
		foreach(Indicators item in System.Enum.GetValues(typeof(Indicators)))
		{
			SetIndicator(item, 1f);
		}
		
		foreach(Attributes item in System.Enum.GetValues(typeof(Attributes)))
		{
			SetAttribute(item, 0.5f);
		}
	}
	
	public float GetIndicator(Indicators indicator)
	{
		// A key that is not in the dictionary reads as 0 instead of throwing. The constructor
		// fills in every enum value.
		if(_mIndicatorValues.ContainsKey(indicator))
		{
			return _mIndicatorValues[indicator];
		}
		else
		{
			return 0f;
		}
	}
	
	private void SetIndicator(Indicators indicator, float value)
	{
		// The value is clamped before it is stored and before listeners are told, so both see the
		// same number. For example, 0.9 + 0.3 is stored and reported as 1.
		value = Mathf.Clamp(value, 0f, 1f);
		_mIndicatorValues[indicator] = value;
		if(OnIndicatorChanged != null)
		{
			OnIndicatorChanged(indicator, value);
		}
		Debug.Log("Atualizado o valor de " + indicator + " para " + GetIndicator(indicator));
	}
	
	public float GetAttribute(Attributes attribute)
	{
		if(_mAttributeValues.ContainsKey(attribute))
		{
			return _mAttributeValues[attribute];
		}
		else
		{
			return 0f;
		}
	}
	
	private void SetAttribute(Attributes attribute, float value)
	{
		_mAttributeValues[attribute] = Mathf.Clamp(value, 0f, 1f);
		Debug.Log("Atualizado o valor de " + attribute + " para " + GetAttribute(attribute));
	}

	public void ConsumeChoice(Choice choice)
	{
		choice.ChangedAttributes.ForEach(kvp => {
			SetAttribute(kvp.Key, GetAttribute(kvp.Key) + kvp.Value);
		});
		
		// Indicators are changed after attributes. Each pair raises one OnIndicatorChanged.
		choice.ChangedIndicators.ForEach(kvp => {
			SetIndicator(kvp.Key, GetIndicator(kvp.Key) + kvp.Value);
		});
	}
	
	public void ConsumeResponseLetter(ResponseLetter responseLetter)
	{
		responseLetter.ChangedAttributes.ForEach(kvp => {
			SetAttribute(kvp.Key, GetAttribute(kvp.Key) + kvp.Value);
		});

		responseLetter.ChangedIndicators.ForEach(kvp => {
			float wValue = kvp.Value;
			if(kvp.Key == Indicators.Warpower || kvp.Key == Indicators.Wealthy)
			{
				// Response letters weigh Warpower and Wealthy changes 2.5 times. For example, a
				// −0.2 Warpower change lowers the indicator by 0.5 before clamping.
				wValue *= 2.5f;
			}
			SetIndicator(kvp.Key, GetIndicator(kvp.Key) + wValue);
		});
	}
	
	public AttributeInfluenceLevel GetAttributeInfluenceLevel(Attributes attribute)
	{
		// Both limits are inclusive: 0.33 counts as Low and 0.66 as Medium. The starting value of
		// 0.5 is Medium.
		if(GetAttribute(attribute) <= 0.33f)
		{
			return AttributeInfluenceLevel.Low;
		}
		else if(GetAttribute(attribute) <= 0.66f)
		{
			return AttributeInfluenceLevel.Medium;
		}
		else
		{
			return AttributeInfluenceLevel.High;
		}
	}
	
	private void LogAttributesAndIndicators()
	{
		foreach(Indicators item in System.Enum.GetValues(typeof(Indicators)))
		{
			Debug.Log(item + ": " + GetIndicator(item));
		}

		foreach(Attributes item in System.Enum.GetValues(typeof(Attributes)))
		{
			Debug.Log(item + ": " + GetAttribute(item));
		}
	}
}
