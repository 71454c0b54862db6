/*
 * Drives one round. GameController calls SetupLayout, SetupQuestionSet and NextQuestion in that
 * order, and the answer panels then report Correct or Wrong. RepeatQuestion, SetupNextQuestion and
 * NewUnlocked move the round on after a result. currentQuestion, roundPoints and retried hold the
 * round's state, and every panel switch goes through SetupLayout so only one panel is active.
 * Finishing adds the points to the parent topic in GameDataManager, saves, and shows an
 * interstitial before the score panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A round of up to ten questions of all kinds from the level in "game_category"; each right answer
/// scores 10 points, and a question answered wrong may be tried once more.
/// </summary>
public class GameplayMixedRoundController : MonoBehaviour {
  public const int PointsPerQuestion = 10;
  public const int QuestionsPerRound = 10;

  public ABCDController ABCDController;
  public TrueFalseController TrueFalseController;
  public ArrangeEventsController ArrangeEventsController;
  public AnswerKeyboardController AnswerKeyboardController;
  public MixedRoundAnswerResultController AnswerResultController;
  public MixedRoundScorePanelController ScorePanelController;
  public MixedRoundNewUnlockedPanelController NewUnlockedPanelController;

  private List<Question> questionSet;
  private int currentQuestion;
  private int roundPoints;
  private bool retried;

  /// <summary>
  /// Picks questions not asked yet, in random order; when fewer remain than a round takes, the
  /// level's asked list starts again.
  /// </summary>
  public void SetupQuestionSet() {
    GameDataManager gameDataManager = GameObject.FindObjectOfType<GameDataManager>();
    Category category = (Category)gameDataManager.getProperty("game_category");
    // FindAll returns a new list, so shuffling it later leaves GameDataManager.questions in its
    // order.
    List<Question> levelQuestions = gameDataManager.questions.FindAll(q => q.category.Equals(category.id));
    if (!gameDataManager.categoryQuestionsAsked.ContainsKey(category.id)) {
      gameDataManager.categoryQuestionsAsked.Add(category.id, new List<string>());
    }
    List<string> asked = gameDataManager.categoryQuestionsAsked[category.id];
    List<Question> notAsked = levelQuestions.FindAll(q => !asked.Contains(q.uuid));
    // The asked list is reset when too few unasked questions remain. With 25 questions and 20
    // asked, only 5 are left, which is fewer than 10, so the list clears and all 25 are eligible.
    // A level of 6 questions needs only 6, so after one round of all 6 the next round clears and
    // reuses them.
    if (notAsked.Count < Math.Min(QuestionsPerRound, levelQuestions.Count)) {
      asked.Clear();
      notAsked = levelQuestions;
    }
    Shuffle(notAsked);
    // This takes at most ten questions, or fewer when the level has fewer.
    questionSet = notAsked.GetRange(0, Math.Min(QuestionsPerRound, notAsked.Count));
    foreach (Question question in questionSet) {
      // Questions are marked as asked when picked rather than when answered, so a round left early
      // still counts them.
      asked.Add(question.uuid);
    }
    currentQuestion = 0;
    roundPoints = 0;
    retried = false;
  }

  public void SetupLayout() {
    ABCDController.gameObject.SetActive(false);
    TrueFalseController.gameObject.SetActive(false);
    ArrangeEventsController.gameObject.SetActive(false);
    AnswerKeyboardController.gameObject.SetActive(false);
    AnswerResultController.gameObject.SetActive(false);
    ScorePanelController.gameObject.SetActive(false);
    NewUnlockedPanelController.gameObject.SetActive(false);
  }

  public void NextQuestion() {
    // Everything is hidden first, so an unrecognised answerType leaves no panel showing.
    SetupLayout();
    Question question = questionSet[currentQuestion];
    switch (question.answerType) {
      case "abcd":
      case "pickearliest":
        ABCDController.gameObject.SetActive(true);
        ABCDController.Setup(question);
        break;
      case "truefalse":
        TrueFalseController.gameObject.SetActive(true);
        TrueFalseController.Setup(question);
        break;
      case "arrangeevents":
        ArrangeEventsController.gameObject.SetActive(true);
        ArrangeEventsController.Setup(question);
        break;
      case "keyboard":
        AnswerKeyboardController.gameObject.SetActive(true);
        AnswerKeyboardController.Setup(question);
        break;
    }
  }

  public void Correct() {
    // A question answered right on its retry still earns the full 10 points.
    roundPoints += PointsPerQuestion;
    ShowPanel(AnswerResultController.gameObject);
    // currentQuestion is zero-based, so the third question shows as 3 of the set's size.
    AnswerResultController.Correct(PointsPerQuestion, currentQuestion + 1, questionSet.Count);
  }

  public void Wrong() {
    ShowPanel(AnswerResultController.gameObject);
    // The first wrong answer offers a retry. Once RepeatQuestion has set retried, a second wrong
    // answer is final.
    if (retried) {
      AnswerResultController.Wrong(currentQuestion + 1, questionSet.Count);
    } else {
      AnswerResultController.TryAgain(currentQuestion + 1, questionSet.Count);
    }
  }

  public int GetCurrentRoundPoints() {
    return roundPoints;
  }

  public void RepeatQuestion() {
    // retried stays true until SetupNextQuestion clears it for the next question.
    retried = true;
    NextQuestion();
  }

  public void SetupNextQuestion() {
    currentQuestion++;
    retried = false;
    if (currentQuestion < questionSet.Count) {
      NextQuestion();
    } else {
      FinishRound();
    }
  }

  /// <summary>
  /// The round's points go to the level's parent topic, which is what unlocks the next level.
  /// </summary>
  void FinishRound() {
    GameDataManager gameDataManager = GameObject.FindObjectOfType<GameDataManager>();
    Category category = (Category)gameDataManager.getProperty("game_category");
    Category parentCategory = gameDataManager.GetParentCategory(category);
    if (!gameDataManager.categoryPoints.ContainsKey(parentCategory.id)) {
      gameDataManager.categoryPoints.Add(parentCategory.id, 0);
    }
    // Points add up across rounds; a perfect round of ten questions adds 100.
    gameDataManager.categoryPoints[parentCategory.id] += roundPoints;
    gameDataManager.SaveUserData();
    GameObject.FindObjectOfType<AdManager>().ShowInterstitial();

    // IndexOf compares by reference, and the last level in the topic gets a null next level.
    int index = Array.IndexOf(parentCategory.categories, category);
    Category nextCategory = index + 1 < parentCategory.categories.Length ? parentCategory.categories[index + 1] : null;
    ShowPanel(ScorePanelController.gameObject);
    // The maximum is 10 per question in the set, so a seven-question round is scored out of 70.
    ScorePanelController.Setup(roundPoints, PointsPerQuestion * questionSet.Count, parentCategory, nextCategory);
  }

  public void NewUnlocked(Category category) {
    ShowPanel(NewUnlockedPanelController.gameObject);
    NewUnlockedPanelController.Setup(category);
  }

  void ShowPanel(GameObject panel) {
    SetupLayout();
    panel.SetActive(true);
  }

  /// <summary>
  /// The question's text, and its image for image questions.
  /// </summary>
  public static void ShowQuestion(Question question, Text questionText, Image questionImage) {
    object text;
    // When there is no "question" key, TryGetValue leaves text null and the label gets null.
    question.properties.TryGetValue("question", out text);
    questionText.text = (string)text;
    // Only type "image" shows the picture, whose Resources path comes from the "image" property.
    bool hasImage = question.type.Equals("image");
    questionImage.gameObject.SetActive(hasImage);
    if (hasImage) {
      questionImage.sprite = Resources.Load<Sprite>((string)question.properties["image"]);
    }
  }

  public static void Shuffle<T>(List<T> list) {
    for (int i = list.Count - 1; i > 0; i--) {
      // This is a Fisher–Yates shuffle. The integer Range excludes its maximum, so j runs from 0
      // to i, and lists of zero or one item are left unchanged.
      int j = UnityEngine.Random.Range(0, i + 1);
      T item = list[i];
      list[i] = list[j];
      list[j] = item;
    }
  }
}
