/*
 * Shows a true/false question through the round controller, marks exactly one of the two buttons
 * correct and gives both buttons this controller, whose Correct and Wrong pass the result on to
 * the round controller.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Answer panel for true/false questions, text and image.
/// </summary>
public class TrueFalseController : MonoBehaviour {
  public GameplayMixedRoundController GameplayMixedRoundController;
  public Text QuestionText;
  public Image QuestionImage;
  public TrueFalseButton TrueButton;
  public TrueFalseButton FalseButton;

  public void Setup(Question question) {
    GameplayMixedRoundController.ShowQuestion(question, QuestionText, QuestionImage);
    // The answer's properties must hold a boxed bool under correctAnswer, or the lookup or the
    // cast throws.
    bool correctAnswer = (bool)question.answer.properties["correctAnswer"];
    TrueButton.SetCorrect(correctAnswer);
    FalseButton.SetCorrect(!correctAnswer);
    TrueButton.SetTrueFalseController(this);
    FalseButton.SetTrueFalseController(this);
  }

  public void Correct() {
    GameplayMixedRoundController.Correct();
  }

  public void Wrong() {
    GameplayMixedRoundController.Wrong();
  }
}
