/*
 * Fills a text component with localized text on Start, after Awake has fetched the target from the
 * subclass. The text is joined from the given keys and optionally uppercased. It is then either
 * wrapped and shrunk to fit the component's current text as a template, or set directly.
 */
using UnityEngine;

namespace peldador.Utils.Text
{
	[DisallowMultipleComponent]
	public abstract class ILocalizedTextMesh : MonoBehaviour
	{
		[SerializeField]
		private string _session;
		
		[SerializeField]
		private string[] _keys;
		
		[SerializeField]
		private bool _toUpper;
		
		[SerializeField]
		private bool _fit = true;
		
		private ITextMesh mTargetTextMesh;

        protected abstract ITextMesh GetTargetTextMesh();
		
		private void Awake()
		{
            mTargetTextMesh = GetTargetTextMesh();
		}

		private void Start()
		{
			string targetText = LocalizationManager.GetConcatenatedTexts(_session, _keys);
			if (_toUpper)
			{
				targetText = targetText.ToUpperInvariant();
			}
			if (_fit)
			{
				// The text present before this call serves as the size template, so it must be in
				// place when Start runs.
				TextMeshFormatter.FormatTextMeshFollowingTemplate(mTargetTextMesh, targetText, true);
			}
			else
			{
				mTargetTextMesh.Text = targetText;
			}
		}
	}
}
