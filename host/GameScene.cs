/*
 * Builds the game scene in code: a GameController with its round controller, four answer panels,
 * and the result, score and unlocked panels. Each panel is a root object that holds a reference to
 * the one shared round controller. Panels are created active and are hidden by the round's
 * SetupLayout when GameController starts. The object names given here are the ones that typed
 * click and drag commands and the Screen output use. The last block gives the round a reference to
 * every panel so it can switch between them.
 */
using UnityEngine;
using UnityEngine.UI;
using static Game;

/// <summary>
/// The game scene: the round, its four answer panels and the result, score and unlocked panels.
/// </summary>
public static class GameScene
{
    public static void Build()
    {
        GameController gameController = Add<GameController>("GameController", null);
        // The AudioSource sits on the same object as GameController, so PlayWin can find it with
        // GetComponent.
        gameController.gameObject.AddComponent<AudioSource>();
        gameController.WinSound = Clip("win");
        // The round is its own root object, and every panel and the GameController point at this
        // single instance.
        GameplayMixedRoundController round = Add<GameplayMixedRoundController>("GameplayMixedRound", null);
        gameController.GameplayMixedRoundController = round;

        ABCDController abcd = Add<ABCDController>("ABCDPanel", null);
        abcd.GameplayMixedRoundController = round;
        abcd.QuestionText = Label("Question", abcd.gameObject);
        abcd.QuestionImage = Add<Image>("QuestionImage", abcd.gameObject);
        // The four buttons are named AnswerA to AnswerD by indexing "ABCD". ABCDController.Setup
        // hides any button beyond the answer count, for example the last two for a pick-earliest
        // question.
        abcd.AnswerButtons = new TextAnswerButton[4];
        for (int i = 0; i < abcd.AnswerButtons.Length; i++)
        {
            // The label starts empty and is filled per question. Each HandleClick is bound to its
            // own button's TextAnswerButton.
            abcd.AnswerButtons[i] = Btn<TextAnswerButton>("Answer" + "ABCD"[i], abcd.gameObject, "", b => b.HandleClick);
            // The Text that Btn placed on the button's object becomes the button's text field.
            abcd.AnswerButtons[i].buttonText = abcd.AnswerButtons[i].GetComponent<Text>();
        }

        TrueFalseController trueFalse = Add<TrueFalseController>("TrueFalsePanel", null);
        trueFalse.GameplayMixedRoundController = round;
        trueFalse.QuestionText = Label("Question", trueFalse.gameObject);
        trueFalse.QuestionImage = Add<Image>("QuestionImage", trueFalse.gameObject);
        // True and False keep fixed labels, so click can find them by name or by label.
        trueFalse.TrueButton = Btn<TrueFalseButton>("True", trueFalse.gameObject, "True", b => b.HandleClick);
        trueFalse.FalseButton = Btn<TrueFalseButton>("False", trueFalse.gameObject, "False", b => b.HandleClick);

        ArrangeEventsController arrange = Add<ArrangeEventsController>("ArrangeEventsPanel", null);
        arrange.GameplayMixedRoundController = round;
        // The heading has no field on the controller and exists only to be shown.
        Label("Heading", arrange.gameObject, "Put the events in order, earliest on Place1");
        arrange.AnswerPlaces = new ArrangeEventsAnswerPlace[4];
        arrange.AnswerButtons = new ArrangeEventsAnswerButton[4];
        for (int i = 0; i < 4; i++)
        {
            // The names Place1 to Place4 are what the drag command takes as its final word.
            ArrangeEventsAnswerPlace place = Add<ArrangeEventsAnswerPlace>("Place" + (i + 1), arrange.gameObject);
            place.gameObject.AddComponent<AudioSource>();
            place.controller = arrange;
            place.FillSound = Clip("fill");
            place.UnfillSound = Clip("unfill");
            // Places stack downward, 140 units apart at x = -400, from Place1 at (-400, 0) to
            // Place4 at (-400, -420). DropAnswerButton accepts a point within half the size of a
            // center, which is 160 across and 60 up or down here, so 120-high places leave 20-unit
            // gaps and no point can match two places.
            place.GetComponent<RectTransform>().anchoredPosition = new Vector2(-400, -140 * i);
            place.GetComponent<RectTransform>().sizeDelta = new Vector2(320, 120);
            arrange.AnswerPlaces[i] = place;
        }
        for (int i = 0; i < 4; i++)
        {
            // Tiles have no Button component, so click cannot reach them; they are found through
            // their answerText by the drag command.
            arrange.AnswerButtons[i] = Add<ArrangeEventsAnswerButton>("Tile" + (i + 1), arrange.gameObject);
            arrange.AnswerButtons[i].controller = arrange;
            arrange.AnswerButtons[i].answerText = arrange.AnswerButtons[i].gameObject.AddComponent<Text>();
        }

        AnswerKeyboardController keyboard = Add<AnswerKeyboardController>("KeyboardPanel", null);
        keyboard.GameplayMixedRoundController = round;
        keyboard.QuestionText = Label("Question", keyboard.gameObject);
        keyboard.QuestionImage = Add<Image>("QuestionImage", keyboard.gameObject);
        // There are eighteen letter buttons and fifteen answer slots. Each one binds OnClick on
        // its own script and gets its own Animator, AudioSource and click clip.
        keyboard.AvailableButtons = new KeyboardAvailableButton[18];
        for (int i = 0; i < keyboard.AvailableButtons.Length; i++)
        {
            KeyboardAvailableButton letter = Btn<KeyboardAvailableButton>("Letter" + (i + 1), keyboard.gameObject, "", b => b.OnClick);
            letter.buttonText = letter.GetComponent<Text>();
            letter.ClickSound = Clip("click");
            letter.gameObject.AddComponent<Animator>();
            letter.gameObject.AddComponent<AudioSource>();
            keyboard.AvailableButtons[i] = letter;
        }
        keyboard.AnswerButtons = new KeyboardAnswerButton[15];
        for (int i = 0; i < keyboard.AnswerButtons.Length; i++)
        {
            KeyboardAnswerButton slot = Btn<KeyboardAnswerButton>("Slot" + (i + 1), keyboard.gameObject, "", b => b.OnClick);
            slot.buttonText = slot.GetComponent<Text>();
            slot.ClickSound = Clip("click");
            slot.gameObject.AddComponent<Animator>();
            slot.gameObject.AddComponent<AudioSource>();
            keyboard.AnswerButtons[i] = slot;
        }

        // The result panel keeps references to the GameController and the round, along with labels
        // for the question index, result, points and round score.
        MixedRoundAnswerResultController result = Add<MixedRoundAnswerResultController>("ResultPanel", null);
        result.GameController = gameController;
        result.GameplayMixedRoundController = round;
        result.QuestionIndexText = Label("QuestionIndex", result.gameObject);
        result.ResultText = Label("Result", result.gameObject);
        result.PointsText = Label("Points", result.gameObject);
        // CorrectImage and WrongImage are bare objects with no Image, shown or hidden as a whole.
        result.CorrectImage = Obj("CorrectImage", result.gameObject);
        result.WrongImage = Obj("WrongImage", result.gameObject);
        result.RoundScoreText = Label("RoundScore", result.gameObject);
        // Only the Text of NextButton is kept so its label can change, while Retry is kept as a
        // whole object so it can be shown or hidden.
        result.NextButtonText = Btn("NextButton", result.gameObject, "", result.OnClickNext).GetComponent<Text>();
        result.RetryButton = Btn("Retry", result.gameObject, "Retry", result.OnClickRetry).gameObject;
        // The Menu button needs no field; its listener is enough.
        Btn("Menu", result.gameObject, "Menu", result.OnClickCancel);

        MixedRoundScorePanelController score = Add<MixedRoundScorePanelController>("ScorePanel", null);
        score.GameController = gameController;
        score.GameplayMixedRoundController = round;
        score.RoundScoreSlider = Add<Slider>("RoundScoreSlider", score.gameObject);
        // Background and Fill are empty children named after standard slider parts.
        Obj("Background", score.RoundScoreSlider.gameObject);
        Obj("Fill", score.RoundScoreSlider.gameObject);
        score.RoundScoreText = Label("RoundScore", score.gameObject);
        score.NextLevelText = Label("NextLevel", score.gameObject);
        score.NextButtonText = Btn("NextButton", score.gameObject, "", score.OnClickNext).GetComponent<Text>();
        score.MenuButton = Btn("Menu", score.gameObject, "Menu", score.OnClickMenu).gameObject;

        MixedRoundNewUnlockedPanelController unlocked = Add<MixedRoundNewUnlockedPanelController>("UnlockedPanel", null);
        unlocked.GameController = gameController;
        unlocked.GameplayMixedRoundController = round;
        // This heading, like the one on the arrange panel, is display only.
        Label("Heading", unlocked.gameObject, "New level unlocked:");
        unlocked.LevelNameText = Label("LevelName", unlocked.gameObject);
        Btn("Menu", unlocked.gameObject, "Menu", unlocked.OnClickMenu);

        // The round gets its panel references last, once every panel has been built.
        round.ABCDController = abcd;
        round.TrueFalseController = trueFalse;
        round.ArrangeEventsController = arrange;
        round.AnswerKeyboardController = keyboard;
        round.AnswerResultController = result;
        round.ScorePanelController = score;
        round.NewUnlockedPanelController = unlocked;
    }
}
