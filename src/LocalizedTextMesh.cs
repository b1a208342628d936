using UnityEngine;

// Add this script to a GameObject with a TextMesh
[RequireComponent(typeof(TextMesh))]
public class LocalizedTextMesh : MonoBehaviour 
{
	public string keyValue;

	public void Awake()
	{
		LocalizeTextMesh (keyValue);
	}

	/// <summary>
	/// The parameter hides the field, so a caller can show another key without changing keyValue.
	/// </summary>
	public void LocalizeTextMesh(string keyValue)
	{
		// Only null is rejected; an empty key is still passed to Language.Get.
		if (keyValue == null)
		{
			Debug.LogError("Please set the KeyValue that should be used for this TextMesh (" + name + ")");
			return;
		}
		
		// get this node's TextMesh component
		TextMesh wTextMesh = gameObject.GetComponent<TextMesh>();
		// update the text of the TextMesh with the result out of the localization system
		wTextMesh.text = Language.Get (keyValue);

	}
}
