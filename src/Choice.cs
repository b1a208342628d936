/*
 * Holds one selectable answer: its label, the ResponseLetter it leads to, and two change maps that
 * start empty so callers can read them without null checks.
 */
using System.Collections.Generic;

public class Choice
{
	public Choice (string textBody, ResponseLetter responseLetter)
	{
		TextBody = textBody;
		ResponseLetter = responseLetter;
		ChangedIndicators = new Dictionary<Indicators, float> ();
		ChangedAttributes = new Dictionary<Attributes, float> ();
	}

	public string TextBody{ get; private set; }
	public ResponseLetter ResponseLetter{ get; private set; }
	public Dictionary<Indicators, float> ChangedIndicators{ get; private set; }
	public Dictionary<Attributes, float> ChangedAttributes{ get; private set; }

	/// <summary>
	/// Returns true only when a response exists, but the out value is set to the property even when
	/// it is null.
	/// </summary>
	public bool TryGetSpawnedResponseLetter (out ResponseLetter responseLetter)
	{
		responseLetter = ResponseLetter;

		return responseLetter != null;
	}
}
