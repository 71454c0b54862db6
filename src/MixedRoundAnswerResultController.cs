/*
 * Fills the result panel shown after each answer in a mixed round. Correct, Wrong and TryAgain set
 * the same fields, and TryAgain differs from Wrong only by showing the retry button. The round
 * score is read from GameplayMixedRoundController at call time. The panel's buttons move on to the
 * next question, repeat the current one or go to the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class MixedRoundAnswerResultController : MonoBehaviour {
  public GameController GameController;
  public GameplayMixedRoundController GameplayMixedRoundController;
  public Text QuestionIndexText;
  public Text ResultText;
  public Text PointsText;
  public GameObject CorrectImage;
  public GameObject WrongImage;
  public Text RoundScoreText;
  public Text NextButtonText;
  public GameObject RetryButton;
  
  // Use this for initialization
  void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

  public void Correct(int points, int currentQuestion, int allQuestions) {
    // Question 3 of 5 reads "Question 3/5" with "Next question"; 5 of 5 switches the button to
    // "Finish round".
    QuestionIndexText.text = "Question " + currentQuestion + "/" + allQuestions;
    if (currentQuestion < allQuestions) {
      NextButtonText.text = "Next question";
    } else {
      NextButtonText.text = "Finish round";
    }
    Color color = new Color();
    ColorUtility.TryParseHtmlString("#E8DF86", out color);
    ResultText.text = "Correct!";
    ResultText.color = color;
    PointsText.gameObject.SetActive(true);
    // Only a correct answer shows a points line.
    PointsText.text = "+" + points + " points";
    CorrectImage.SetActive(true);
    WrongImage.SetActive(false);
    // Shows whatever GetCurrentRoundPoints returns when this method runs.
    int roundScore = GameplayMixedRoundController.GetCurrentRoundPoints();
    RoundScoreText.text = roundScore.ToString();
    RetryButton.SetActive(false);
  }

  public void Wrong(int currentQuestion, int allQuestions) {
    QuestionIndexText.text = "Question " + currentQuestion + "/" + allQuestions;
    if (currentQuestion < allQuestions) {
      NextButtonText.text = "Next question";
    } else {
      NextButtonText.text = "Finish round";
    }
    Color color = new Color();
    ColorUtility.TryParseHtmlString("#e44646", out color);
    ResultText.text = "Wrong!";
    ResultText.color = color;
    PointsText.gameObject.SetActive(false);
    CorrectImage.SetActive(false);
    WrongImage.SetActive(true);
    int roundScore = GameplayMixedRoundController.GetCurrentRoundPoints();
    RoundScoreText.text = roundScore.ToString();
    RetryButton.SetActive(false);
  }

  /// <summary>
  /// Same as Wrong except that the retry button is shown.
  /// </summary>
  public void TryAgain(int currentQuestion, int allQuestions) {
    QuestionIndexText.text = "Question " + currentQuestion + "/" + allQuestions;
    if (currentQuestion < allQuestions) {
      NextButtonText.text = "Next question";
    } else {
      NextButtonText.text = "Finish round";
    }
    Color color = new Color();
    ColorUtility.TryParseHtmlString("#e44646", out color);
    ResultText.text = "Wrong!";
    ResultText.color = color;
    PointsText.gameObject.SetActive(false);
    CorrectImage.SetActive(false);
    WrongImage.SetActive(true);
    int roundScore = GameplayMixedRoundController.GetCurrentRoundPoints();
    RoundScoreText.text = roundScore.ToString();
    RetryButton.SetActive(true);
  }

  /// <summary>
  /// Unlike Retry and Cancel, this button plays no click sound here.
  /// </summary>
  public void OnClickNext() {
    GameplayMixedRoundController.SetupNextQuestion();
  }

  public void OnClickRetry() {
    GameObject.FindObjectOfType<SoundManager>().PlayMenuClickSound();
    GameplayMixedRoundController.RepeatQuestion();
  }

  public void OnClickCancel() {
    GameObject.FindObjectOfType<SoundManager>().PlayMenuClickSound();
    GameController.GoToMenu();
  }
}
