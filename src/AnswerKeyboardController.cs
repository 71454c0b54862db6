/*
 * Builds a letter keyboard for a word answer and checks the word the player spells. Setup shows
 * the question and uppercases the answer. It turns on one slot per character, with spaces as slots
 * that take no letter. It then fills the letter buttons with the word's letters plus random
 * capitals, in shuffled order. Setup hands itself to each letter button. FillNextAnswerButton puts
 * a letter in the first empty slot, and once none is empty it rebuilds the word, marks every slot
 * and reports correct or wrong to the round controller.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Answer panel for image-guess questions: a slot per character of the word and letter buttons
/// holding its letters among random others; the word is checked once every slot is filled.
/// </summary>
public class AnswerKeyboardController : MonoBehaviour {
  const string Alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

  public GameplayMixedRoundController GameplayMixedRoundController;
  public Text QuestionText;
  public Image QuestionImage;
  public KeyboardAnswerButton[] AnswerButtons;
  public KeyboardAvailableButton[] AvailableButtons;
  private string word;

  public void Setup(Question question) {
    GameplayMixedRoundController.ShowQuestion(question, QuestionText, QuestionImage);
    word = ((string)question.answer.properties["correctAnswer"]).ToUpper();
    List<string> letters = new List<string>();
    for (int i = 0; i < AnswerButtons.Length; i++) {
      AnswerButtons[i].gameObject.SetActive(i < word.Length);
      if (i < word.Length) {
        AnswerButtons[i].ResetButton();
        AnswerButtons[i].SetFillable(word[i] != ' ');
        if (word[i] != ' ') {
          letters.Add(word[i].ToString());
        }
      }
    }
    // Random letters pad the list to one per letter button; for "ROME" and 12 buttons, 8 are
    // added.
    while (letters.Count < AvailableButtons.Length) {
      letters.Add(Alphabet[Random.Range(0, Alphabet.Length)].ToString());
    }
    GameplayMixedRoundController.Shuffle(letters);
    for (int i = 0; i < AvailableButtons.Length; i++) {
      AvailableButtons[i].Setup(letters[i]);
      AvailableButtons[i].SetAnswerKeyboard(this);
      AvailableButtons[i].ResetButton(0f);
    }
  }

  /// <summary>
  /// The first empty slot takes the letter; when none is left empty the word is checked.
  /// </summary>
  public void FillNextAnswerButton(KeyboardAvailableButton availableButton) {
    KeyboardAnswerButton emptyButton = FindEmptyAnswerButton();
    emptyButton.SetAvailableButton(availableButton);
    // A slot is still empty, so the word is incomplete and nothing is checked yet.
    if (FindEmptyAnswerButton() != null) {
      return;
    }
    string answer = string.Empty;
    for (int i = 0; i < word.Length; i++) {
      // Unfillable slots add a space so the rebuilt string lines up with word, as in "NEW YORK".
      answer += AnswerButtons[i].IsFillable() ? AnswerButtons[i].buttonText.text : " ";
    }
    bool correct = answer.Equals(word);
    for (int i = 0; i < word.Length; i++) {
      if (correct) {
        AnswerButtons[i].MarkAsCorrect();
      } else {
        AnswerButtons[i].MarkAsWrong();
      }
    }
    if (correct) {
      GameplayMixedRoundController.Correct();
    } else {
      GameplayMixedRoundController.Wrong();
    }
  }

  /// <summary>
  /// Scans only the first word.Length slots and returns null once every fillable one holds a letter
  /// button.
  /// </summary>
  KeyboardAnswerButton FindEmptyAnswerButton() {
    for (int i = 0; i < word.Length; i++) {
      if (AnswerButtons[i].IsFillable() && AnswerButtons[i].GetAvailableButton() == null) {
        return AnswerButtons[i];
      }
    }
    return null;
  }
}
