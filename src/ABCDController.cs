/*
 * Fills the panel for one question. ShowQuestion sets the text and image, then answers are taken
 * from the "answers" array or, for pick-earliest, from the two events, which also replaces the
 * question text. Each button is active only when an answer exists for its index, and it is told
 * whether its answer is correct. Correct and Wrong just pass the result on to the round.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Answer panel for ABCD questions (text and image) and for pick-earliest questions, which use two
/// of the four buttons.
/// </summary>
public class ABCDController : MonoBehaviour {
  public GameplayMixedRoundController GameplayMixedRoundController;
  public Text QuestionText;
  public Image QuestionImage;
  public TextAnswerButton[] AnswerButtons;

  public void Setup(Question question) {
    GameplayMixedRoundController.ShowQuestion(question, QuestionText, QuestionImage);
    string[] answers;
    if (question.answerType.Equals("pickearliest")) {
      QuestionText.text = "Which came first?";
      answers = new string[] { (string)question.answer.properties["event1"], (string)question.answer.properties["event2"] };
    } else {
      answers = (string[])question.answer.properties["answers"];
    }
    string correctAnswer = (string)question.answer.properties["correctAnswer"];
    for (int i = 0; i < AnswerButtons.Length; i++) {
      // With two pick-earliest answers, AnswerC and AnswerD are hidden; answers beyond the fourth
      // have no button.
      AnswerButtons[i].gameObject.SetActive(i < answers.Length);
      if (i < answers.Length) {
        AnswerButtons[i].Setup(answers[i]);
        // Correctness is plain string equality, so a duplicate of the correct answer is also
        // marked correct.
        AnswerButtons[i].SetCorrect(answers[i].Equals(correctAnswer));
        AnswerButtons[i].SetABCDController(this);
      }
    }
  }

  public void Correct() {
    GameplayMixedRoundController.Correct();
  }

  public void Wrong() {
    GameplayMixedRoundController.Wrong();
  }
}
