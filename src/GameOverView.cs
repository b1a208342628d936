using peldador.Utils.LayerSystem;
using UnityEngine;
using peldador.tk2d;
using peldador.Utils.Text;
using peldador.Utils;

/// <summary>
/// Game over view.
/// </summary>
public class GameOverView : IInputReceivable
{
    #region MonoBehaviour

    [SerializeField]
    private tk2dTextMesh _gameOverText;

    [SerializeField]
    private GameObject _retryButton;

    private void Awake ()
    {
        // Only the second action does any work. Retry clears the layers, whose views the load
        // destroys, and reloads the Gameplay scene, which rebuilds the match from scratch.
        this.RegisterButtonAction (this._retryButton.name, delegate (GameObject gameobject) {}, delegate (GameObject gameobject)
        {
            LayerManager.Instance.ClearAllLayers();
            UnityEngine.Application.LoadLevel("Gameplay");
        });
    }

    #endregion MonoBehaviour

    #region IInputReceivable

    /// <summary>
    /// Called when the data pack is received.
    /// </summary>
    /// <param name="dataPack">Data pack.</param>
    public override void OnDataPackReceived (object dataPack)
    {
        // The data pack is expected to be the closing message, and ToString turns it into the text
        // shown.
        TextMeshFormatter.FormatTextMeshFollowingTemplate(new Tk2dTextMeshContainer(this._gameOverText), dataPack.ToString(), true);
    }

    #endregion IInputReceivable
}
