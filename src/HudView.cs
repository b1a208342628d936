/*
 * Shows the wealth, popularity and war power indicators of an AttributeManager as percentages. The
 * manager arrives as the data pack. The view subscribes to its indicator change event, updates the
 * matching text mesh on each change, and unsubscribes when destroyed.
 */
using peldador.Utils.LayerSystem;
using UnityEngine;

/// <summary>
/// Hud view. Displays game information.
/// </summary>
public class HudView : IInputReceivable
{
    #region MonoBehaviour
    [SerializeField]
    private tk2dTextMesh _wealthyQuantityText;

    [SerializeField]
    private tk2dTextMesh _popularityQuantityText;

    [SerializeField]
    private tk2dTextMesh _warpowerQuantityText;
    #endregion

    #region Fields and Properties

    private AttributeManager mAttributeManager;

    #endregion Fields and Properties

    #region IInputReceivable

    /// <summary>
    /// Receives the data pack.
    /// </summary>
    /// <param name="dataPack">Data pack.</param>
    public override void OnDataPackReceived(object dataPack)
    {
        // The data pack must be an AttributeManager, or the cast throws.
        this.mAttributeManager = (AttributeManager)dataPack;
        this.mAttributeManager.OnIndicatorChanged += this.OnIndicatorChanged;
    }

    #endregion IInputReceivable

    private void OnIndicatorChanged (Indicators indicator, float value)
    {
        tk2dTextMesh indicatorText = null;
        switch (indicator)
        {
            case Indicators.Popularity:
                indicatorText = this._popularityQuantityText;
                break;
            case Indicators.Warpower:
                indicatorText = this._warpowerQuantityText;
                break;
            case Indicators.Wealthy:
                indicatorText = this._wealthyQuantityText;
                break;
            default:
                break;
        }

        // The value is read as a fraction and rounded to a whole percent, so 0.456 becomes 46 and
        // shows as 46%.
        indicatorText.text = string.Format("{0}%", Mathf.RoundToInt(value * 100));
    }

    private void OnDestroy ()
    {
        // Detaches the handler so the manager stops calling into a destroyed view.
        this.mAttributeManager.OnIndicatorChanged -= this.OnIndicatorChanged;
    }
}
