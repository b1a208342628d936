/*
 * Hands out every Attributes value in a random order, one per call, so each value comes up once
 * per round before any repeats; a new shuffled round is built as soon as one runs out.
 */
using UnityEngine;
using System.Collections.Generic;

public class AttributeElector
{
	private List<Attributes> mCompleteAttributesList = new List<Attributes>();
	private List<Attributes> mSortedAttributesList;

	public AttributeElector()
	{
		foreach(Attributes item in System.Enum.GetValues(typeof(Attributes)))
		{
			mCompleteAttributesList.Add(item);
		}
		RefillAndSortAttributesList();
	}
	
	private void RefillAndSortAttributesList()
	{
		mSortedAttributesList = new List<Attributes>(mCompleteAttributesList);
		for (int wIndex = mSortedAttributesList.Count - 1; wIndex > 0; wIndex--)
		{
			// This is a Fisher–Yates shuffle. The integer Range excludes its upper bound, so the
			// +1 lets an item stay in its own place.
			int wOther = Random.Range(0, wIndex + 1);
			Attributes wItem = mSortedAttributesList[wIndex];
			mSortedAttributesList[wIndex] = mSortedAttributesList[wOther];
			mSortedAttributesList[wOther] = wItem;
		}
	}

	public Attributes GetNextAttribute()
	{
		Attributes wNextItem = mSortedAttributesList[0];
		mSortedAttributesList.RemoveAt(0);
		// Refilling right after the last item is taken means the next call never finds the list
		// empty.
		if(mSortedAttributesList.Count == 0)
		{
			RefillAndSortAttributesList();
		}
		return wNextItem;
	}
}
