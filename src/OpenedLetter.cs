/*
 * Lays out an opened letter from a Letter and its choices. Awake records a layout reference from
 * the texts set up in the scene: the background Y, line counts, widths and scales. SetLetter
 * restores those scales before each format call, so every letter starts from the same scale,
 * whatever the previous format call left behind.
 */
using UnityEngine;
using peldador.Utils.Text;
using peldador.tk2d;
using peldador.Utils;

public class OpenedLetter : MonoBehaviour
{
    [SerializeField]
    private tk2dBaseSprite _letterBackground;

    [SerializeField]
    private tk2dTextMesh _letterText;

    [SerializeField]
    private tk2dBaseSprite _stamp;

    [SerializeField]
    private tk2dTextMesh[] _choiceText;

    [SerializeField]
    private tk2dTextMesh _signature;

    [SerializeField]
    private GameObject _choicesContainer;

    [SerializeField]
    private GameObject _okButton;

    [SerializeField]
    private Transform _backgroundTransform;

    private float mYOriginalPosition;
    private int mNumberOfLinesInLetterText;
    private int mNumberOfLinesInChoiceText;
    private int mNumberOfLinesInSignatureText;
    private float mWidthOfLetterText;
    private float mWidthOfChoiceText;
    private float mWidthOfSignatureText;
    private Vector3 mScaleOfLetterText;
    private Vector3 mScaleOfChoiceText;
    private Vector3 mScaleOfSignatureText;

    private void Awake()
    {
        mYOriginalPosition = _backgroundTransform.localPosition.y;

        // The letter body is fixed at six lines, while the choice and signature line counts come
        // from their initial text.
        mNumberOfLinesInLetterText = 6;
        mNumberOfLinesInChoiceText = _choiceText.First().text.GetNumberOfLines();
        mNumberOfLinesInSignatureText = _signature.text.GetNumberOfLines();

        mWidthOfLetterText = _letterText.GetEstimatedMeshBoundsForString(_letterText.text).size.x;
        mWidthOfChoiceText = _choiceText.First().GetEstimatedMeshBoundsForString(_choiceText.First().text).size.x;
        mWidthOfSignatureText = _signature.GetEstimatedMeshBoundsForString(_signature.text).size.x;

        mScaleOfLetterText = _letterText.scale;
        mScaleOfChoiceText = _choiceText.First().scale;
        mScaleOfSignatureText = _signature.scale;
    }

    public void SetLetter(Letter letter, Choice[] choices)
    {
        // Request letters keep the background at its scene Y, and any other letter moves it to
        // local Y zero.
        _backgroundTransform.localPosition = new Vector3(_backgroundTransform.localPosition.x, letter is RequestLetter ? mYOriginalPosition : 0, _backgroundTransform.localPosition.z);

        _letterText.text = letter.TextBody;
        _letterText.scale = mScaleOfLetterText;
        TextMeshFormatter.FormatTextMesh(new Tk2dTextMeshContainer(_letterText), mNumberOfLinesInLetterText, mWidthOfLetterText, true);

        _signature.text = letter.Sender;
        _signature.scale = mScaleOfSignatureText;
        TextMeshFormatter.FormatTextMesh(new Tk2dTextMeshContainer(_signature), mNumberOfLinesInSignatureText, mWidthOfSignatureText, true);

        _choicesContainer.SetActive(letter is RequestLetter);
        _okButton.SetActive(letter is ResponseLetter);

        var relatedAttribute = letter.RelatedAttribute;

        var stamp = relatedAttribute.GetStamp();
        var letterBackground = relatedAttribute.GetLetterBackground();

        // Both ids are the enum values the attribute maps to, used directly as sprite indices, so
        // those values must line up with the sprite collection.
        _stamp.spriteId = (int)stamp;
        _letterBackground.spriteId = (int)letterBackground;

        // Null or empty choices leave the previous letter's choice texts in place; otherwise
        // choices needs at least as many entries as _choiceText, and any entries beyond that are
        // not shown.
        if (choices != null && choices.Length > 0)
        {
            for (int i = 0; i < _choiceText.Length; i++)
            {
                _choiceText[i].text = choices[i].TextBody;
                _choiceText[i].scale = mScaleOfChoiceText;
                TextMeshFormatter.FormatTextMesh(new Tk2dTextMeshContainer(_choiceText[i]), mNumberOfLinesInChoiceText, mWidthOfChoiceText, true);
            }
        }
    }
}
