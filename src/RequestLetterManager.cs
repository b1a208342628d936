/*
 * Hands out request letters by attribute and influence level, cycling through each group. The
 * static constructor builds one instance of each class SubclassGetter returns and files it in a
 * table with a list for every attribute and level pair, possibly empty. Instances are created
 * once, and the same object is returned on each pass.
 */
using System.Collections.Generic;
using System;
using peldador.Utils;

public static class RequestLetterManager
{
    private class RequestLetterData
    {
        public RequestLetter Letter;
        public bool Available;

        public RequestLetterData(RequestLetter letter, bool available)
        {
            this.Letter = letter;
            this.Available = available;
        }
    }

    private static Dictionary<Attributes, Dictionary<AttributeInfluenceLevel, List<RequestLetterData>>> mRequestLetters;

    static RequestLetterManager()
    {
        mRequestLetters = new Dictionary<Attributes, Dictionary<AttributeInfluenceLevel, List<RequestLetterData>>>();

        var tempRequestLetters = new List<RequestLetter>();

        SubclassGetter.GetSubclasses<RequestLetter>(true).ForEach((requestLetter) =>
        {
            // Each class needs a public parameterless constructor; request letters without their
            // own constructor get the default one.
            tempRequestLetters.Add((RequestLetter)requestLetter.GetConstructor(System.Type.EmptyTypes).Invoke(null));
        });

        foreach (Attributes att in Enum.GetValues(typeof(Attributes)))
        {
            mRequestLetters[att] = new Dictionary<AttributeInfluenceLevel, List<RequestLetterData>>();

            foreach (AttributeInfluenceLevel attInfLevel in Enum.GetValues(typeof(AttributeInfluenceLevel)))
            {
                mRequestLetters[att][attInfLevel] = new List<RequestLetterData>();

                tempRequestLetters.Where(letter => letter.RelatedAttribute == att && letter.InfluenceLevelRequired == attInfLevel).ForEach(letter =>
                {
                    mRequestLetters[att][attInfLevel].Add(new RequestLetterData(letter, true));
                });
            }
        }
    }

    public static RequestLetter GetAndCheckRequestLetter(Attributes attribute, AttributeInfluenceLevel influenceLevel)
    {
        // Takes the first available letter in list order. A group is reset the moment its last
        // letter is taken, so a non-empty group always has one available. With letters A, B and C,
        // calls return A, B, C, then A again.
        var data = mRequestLetters[attribute][influenceLevel].First(letterData => letterData.Available);

        data.Available = false;

        if (mRequestLetters[attribute][influenceLevel].TrueForAll(letterData => letterData.Available == false))
        {
            ReElectRequestLetter(attribute, influenceLevel);
        }

        return data.Letter;
    }

    private static void ReElectRequestLetter(Attributes attribute, AttributeInfluenceLevel influenceLevel)
    {
        mRequestLetters[attribute][influenceLevel].ForEach(letterData =>
        {
            letterData.Available = true;
        });
    }
}
