/*
 * Runs the letter cycle of a match. A GameMatch arrives as the data pack, and the view subscribes
 * to its letter, month and game over events and wires the choice and OK buttons. Arriving letters
 * are only stored as the current letter. The first one starts the postman at once; each later one
 * is shown after the player answers, once the match has been told the answer and the closing and
 * hall animations have played. A game over sets a flag that stops further letter cycles and stacks
 * a game over view on top with an ending message.
 */
using System;
using peldador.Utils.LayerSystem;
using UnityEngine;
using peldador.Utils;
using peldador.Utils.Text;
using peldador.tk2d;

/// <summary>
/// The main view.
/// </summary>
public class MainView : IInputReceivable
{
    #region Fields and Properties

    [SerializeField]
    private Postman _postman;

    [SerializeField]
    private tk2dTextMesh _turnText;

    [SerializeField]
    private LetterAndFrameContainer _letterAndFrameContainer;

    [SerializeField]
    private LetterContainer _letterContainer;

    [SerializeField]
    private ClosedLetter _closedLetter;

    [SerializeField]
    private OpenedLetter _openedLetter;

    [SerializeField]
    private GameObject[] _choicesButtons;

    [SerializeField]
    private GameObject _okButton;

    private GameMatch mGameMatch;
    private Letter mCurrentLetter;
    private bool mGameOverOcurred;
    private Choice[] mChoices;
    private bool mIsFirstLetter;
    private float mTurnWidth;
    private int mNumberOfLinesInTurn;

    #endregion

    #region Mono

    public override void OnDataPackReceived (object dataPack)
    {
        this.mGameMatch = (GameMatch)dataPack;
        this.mGameMatch.RequestLetterArrived += this.OnRequestLetterArrived;
        this.mGameMatch.ResponseLetterArrived += this.OnResponseLetterArrived;
        this.mGameMatch.MonthChanged += this.OnMonthChanged;
        this.mGameMatch.OnGameOver += this.OnGameOver;
        // The turn text's initial content fixes the width and line count that each later turn
        // label is formatted to fit in SetTurn.
        this.mTurnWidth = this._turnText.GetEstimatedMeshBoundsForString(this._turnText.text).size.x;
        this.mNumberOfLinesInTurn = this._turnText.text.GetNumberOfLines();
        this.SetTurn(this.mGameMatch.CurrentMonth);
        for (int i = 0; i < this._choicesButtons.Length; i++)
        {
            this.RegisterButtonAction(this._choicesButtons[i].name, delegate (GameObject gameobject) {}, delegate (GameObject gameobject)
            {
                // The pressed button's position in _choicesButtons is passed as the choice index,
                // so the buttons must be ordered like the choices of a request letter.
                this.Choose(this._choicesButtons.IndexOf(gameobject));
            });
        }

        this.RegisterButtonAction(this._okButton.name, delegate (GameObject gameobject) {}, delegate (GameObject gameobject)
        {
            this.ReadResponse();
        });
    }

    private void OnGameOver (Indicators indicator)
    {
        this.mGameOverOcurred = true;
        String message = null;
        // Indicator values other than the three listed leave the message null.
        switch (indicator)
        {
            case Indicators.Popularity:
                message = "And thus ends your reign. Hated by your people, despised by the noble and known " +
                    "everywhere as a weak and coward king, you are deposed and sent to the guillotine. Not a single tear" +
                    " is shed as your head rolls, announcing the end of an era.";
                break;
            case Indicators.Warpower:
                message = "And thus falls a once mighty kingdom. With no armies left to defend the castle " +
                    "and the all the walls lying in ruins, your enemies easily invaded your lands from all sides and destroyed what little " +
                    "was left of your empire.";
                break;
            case Indicators.Wealthy:
                message = "And thus falls your empire. Drowned in debts, you watch your decadent city from the " +
                    "window of your crumbling castle as people leave to find a better life elsewhere. With the little " +
                    "gold you have left, you flee to a distant land where you may someday forget the shame of your " +
                    "past days.";
                break;
            default:
                break;
        }

        GameObject gameOverView = ViewLoader.LoadView(Views.GameOverView);
        // The message goes to the new view as its data pack, which GameOverView formats into its
        // text.
        LayerManager.Instance.AddLayerOnTop(gameOverView, true, message);
    }

    private void OnMonthChanged (int month)
    {
        this.SetTurn (month);
        Sound.PlayTrumpet ();
    }

    private void Start ()
    {
        // mGameMatch is used here, so the data pack must have been delivered before Start runs.
        // The postman is reset to its start before the match is initiated.
        this.mGameOverOcurred = false;
        this.mIsFirstLetter = true;
        this._postman.Prepare ();
        this.mGameMatch.Initiate ();
    }

    #endregion Mono

    #region Events

    private void ReadResponse ()
    {
        // The match is told the answer before the animations start. Any game over it signals
        // during this call has therefore already set mGameOverOcurred when DismissAndGetNextLetter
        // checks it.
        this.mGameMatch.HandlePlayerDidPressOk();
        this.DismissAndGetNextLetter();
    }

    private void Choose (int index)
    {
        this.mGameMatch.HandlePlayerDidChoose (index);
        this.DismissAndGetNextLetter();
    }

    #endregion Events

    #region Callbacks

    private void OnResponseLetterArrived (ResponseLetter responseLetter)
    {
        this.SetCurrentLetter (responseLetter, null);
    }

    private void OnRequestLetterArrived (RequestLetter requestLetter, Choice[] choices)
    {
        this.SetCurrentLetter (requestLetter, choices);
    }

    #endregion Callbacks

    #region Letters and Animations

    private void SetTurn (int month)
    {
        this._turnText.text = string.Format("TURN {0}", month);
        TextMeshFormatter.FormatTextMesh(new Tk2dTextMeshContainer(this._turnText), mNumberOfLinesInTurn, mTurnWidth, true);
    }

    private void SetCurrentLetter (Letter letter, Choice[] choices)
    {
        this.mCurrentLetter = letter;
        this.mChoices = choices;
        // Only the first letter starts the postman here. Later letters are just stored, and
        // DismissAndGetNextLetter starts the postman after its animations, reading mCurrentLetter
        // only at that point.
        if (this.mIsFirstLetter)
        {
            this.mIsFirstLetter = false;
            this.RunPostman ();
        }
    }

    private void DismissAndGetNextLetter ()
    {
        // After a game over the open letter is left in place and no new cycle starts.
        if (!this.mGameOverOcurred)
        {
            this._postman.Prepare ();
            this._letterContainer.SetLetterVisibility (LettersVisibilty.ClosedLetter);
            // The closed letter plays its closing animation, then the hall is shown, and only then
            // does the postman run again for the stored letter.
            this._closedLetter.Prepare (ClosedLetterAnimations.Closing);
            this._closedLetter.Close (delegate
            {
                this._letterAndFrameContainer.Run (LetterAndFrameAnimations.ShowHall, delegate
                    {
                    this.RunPostman ();
                    });
                });
        }
    }

    /// <summary>
    /// The postman runs to its delivery point. On delivery the closed letter is set up for the
    /// current letter's attribute, and the opened letter is filled with its text and choices, which
    /// are null for a response letter. The frame then shows the letter and the closed letter opens.
    /// Only after that is the opened letter made visible and the attribute's voice played.
    /// </summary>
    private void RunPostman ()
    {
        this._postman.Run (delegate
            {
                this._letterContainer.SetLetterVisibility (LettersVisibilty.ClosedLetter);
                this._closedLetter.Prepare (ClosedLetterAnimations.Opening, mCurrentLetter.RelatedAttribute);
                this._openedLetter.SetLetter (this.mCurrentLetter, this.mChoices);
                this._letterAndFrameContainer.Run (LetterAndFrameAnimations.ShowLetter, delegate
                    {
                    this._closedLetter.Open (delegate
                        {
                        this._letterContainer.SetLetterVisibility (LettersVisibilty.OpenedLetter);
                        Sound.PlayVoice (this.mCurrentLetter.RelatedAttribute);
                        });
                    });
            }
        );
    }

    #endregion Letters and Animations

    #region Dispose

    /// <summary>
    /// Detaches from all four match events so the match stops calling into a destroyed view.
    /// </summary>
    private void OnDestroy ()
    {
        this.mGameMatch.RequestLetterArrived -= this.OnRequestLetterArrived;
        this.mGameMatch.ResponseLetterArrived -= this.OnResponseLetterArrived;
        this.mGameMatch.MonthChanged -= this.OnMonthChanged;
        this.mGameMatch.OnGameOver -= this.OnGameOver;
    }

    #endregion Dispose
}
