/*
 * Runs the turn loop of a match. Each month shows a request letter for the next elected attribute.
 * The chosen option's changes are applied, any response letter it spawns is scheduled for a later
 * month, and the month advances. Response letters due in a month are shown one at a time, each
 * cleared by OK, before a new request letter is drawn. The match ends when any indicator reaches
 * zero. Subscribe to the events before calling Initiate, because Initiate raises the first
 * RequestLetterArrived.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using peldador.Utils;

public class GameMatch
{
	public delegate void GameRequestLetterArrivedHandler(RequestLetter requestLetter, Choice[] choices);
	public delegate void GameResponseLetterArrivedHandler(ResponseLetter responseLetter);
	public delegate void GameOverHandler(Indicators indicator);
	public delegate void GameMonthChangedHandler(int month);

	private int _mCurrentMonth;
	
	private AttributeElector mAttributeElector;
	private RequestLetter mRequestLetter;
	
	private ResponseLetter mResponseLetter;
	
	private Dictionary<int, List<ResponseLetter>> mScheduledResponseLetters = new Dictionary<int, List<ResponseLetter>>();

	private AttributeManager _mAttributeManager;
	
	public event GameRequestLetterArrivedHandler RequestLetterArrived;
	public event GameResponseLetterArrivedHandler ResponseLetterArrived;
	public event GameOverHandler OnGameOver;
	public event GameMonthChangedHandler MonthChanged;
	
	public AttributeManager AttributeManager { get { return _mAttributeManager; } }
	
	public int CurrentMonth { get { return _mCurrentMonth; } }

	public GameMatch()
	{
		_mCurrentMonth = 1;
		_mAttributeManager = new AttributeManager();
		mAttributeElector = new AttributeElector();
	}

	public void Initiate()
	{
		RequestRequestLetter();
	}
	
	private void RequestRequestLetter()
	{
		Attributes wAttribute = mAttributeElector.GetNextAttribute();
		mRequestLetter = RequestLetterManager.GetAndCheckRequestLetter(wAttribute, AttributeManager.GetAttributeInfluenceLevel(wAttribute));
		if(RequestLetterArrived != null)
		{
			RequestLetterArrived(mRequestLetter, mRequestLetter.Choices.ToArray());
		}
		Debug.Log("Request Letter: " + mRequestLetter.TextBody);
		mRequestLetter.Choices.ForEach(choice => Debug.Log("Choice: " + choice.TextBody));
	}
	
	public void HandlePlayerDidChoose(int choiceIndex)
	{
		// choiceIndex refers to the array sent with RequestLetterArrived, which lists the choices
		// in this same order.
		Choice wChosenChoice = mRequestLetter.Choices[choiceIndex];
		
		AttributeManager.ConsumeChoice(wChosenChoice);

		// On game over nothing is scheduled and the month does not advance.
		if(!CheckGameOver())
		{
			ResponseLetter wSpawnedResponseLetter;
			if(wChosenChoice.TryGetSpawnedResponseLetter(out wSpawnedResponseLetter))
			{
				// Letters are stored under the month they arrive in. For example, a letter chosen
				// in month 3 with MonthsToArrive 2 is queued for month 5. Letters for the same
				// month keep the order in which they were scheduled.
				int wScheduledMonth = CurrentMonth + wSpawnedResponseLetter.MonthsToArrive;
				if(!mScheduledResponseLetters.ContainsKey(wScheduledMonth))
				{
					mScheduledResponseLetters[wScheduledMonth] = new List<ResponseLetter>();
				}
				mScheduledResponseLetters[wScheduledMonth].Add(wSpawnedResponseLetter);
			}
			CloseMonth();
		}
	}

	public void HandlePlayerDidPressOk()
	{
		AttributeManager.ConsumeResponseLetter(mResponseLetter);

		if(!CheckGameOver())
		{
			// Other letters for this month come first, and pressing OK never advances the month.
			if(!TryAssignNextResponseLetter())
			{
				RequestRequestLetter();
			}
		}
	}
	
	private bool CheckGameOver()
	{
		foreach(Indicators item in System.Enum.GetValues(typeof(Indicators)))
		{
			float wIndicatorValue = AttributeManager.GetIndicator(item);
			// Indicators are clamped to the range 0 to 1, so any value within 0.001 of zero counts
			// as used up. The first such indicator in enum order is the one reported.
			if(FloatExtensions.Aproximate(wIndicatorValue, 0f, 0.001f))
			{
				if(OnGameOver != null)
				{
					OnGameOver(item);
				}
				return true;
			}
		}
		return false;
	}
	
	private void CloseMonth()
	{
		// The month is incremented before the letter check so that letters scheduled for the new
		// month are delivered.
		_mCurrentMonth++;
		if(MonthChanged != null)
		{
			MonthChanged(CurrentMonth);
		}

		if(!TryAssignNextResponseLetter())
		{
			RequestRequestLetter();
		}
	}
	
	private bool TryAssignNextResponseLetter()
	{
		if(mScheduledResponseLetters.ContainsKey(CurrentMonth) && mScheduledResponseLetters[CurrentMonth].Count > 0)
		{
			mResponseLetter = mScheduledResponseLetters[CurrentMonth][0];
			mScheduledResponseLetters[CurrentMonth].RemoveAt(0);
			if(ResponseLetterArrived != null)
			{
				ResponseLetterArrived(mResponseLetter);
			}
			Debug.Log("Response Letter: " + mResponseLetter.TextBody);
			return true;
		}
		return false;
	}
}
