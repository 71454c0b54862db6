/*
 * One level entry on the mixed level list. Setup compares the category's required points with the
 * points earned and shows either a locked state with the remaining count or an unlocked state. A
 * click opens the level through MixedLevelChoiceController only when it is unlocked, and otherwise
 * plays the locked sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class MixedLevelButton : MonoBehaviour {
  public GameObject button;
  public Text nameText;
  public Text unlockedText;
  public Image buttonImage;
  private Category category;
  private MixedLevelChoiceController levelChoiceController;
  private bool unlocked;

	// Use this for initialization
	void Start () {
    // Found at Start, so the MixedLevelChoiceController must be active by then.
    levelChoiceController = GameObject.FindObjectOfType<MixedLevelChoiceController>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

  public void Setup(Category category, Category parentCategory, int categoryPoints, bool leftPos) {
    this.category = category;
    nameText.text = category.name;
    // With 50 needed and 30 earned this gives 20, shown as "20 points\nto unlock"; zero or less
    // means unlocked.
    int pointsToUnlock = category.categoryPointsNeeded - categoryPoints;
    Image[] icons = GetComponentsInChildren<Image>();
    Sprite sprite;
    unlocked = false;
    Color color = Color.black;
    // Black stays as the tint if the hex string does not parse.
    ColorUtility.TryParseHtmlString("#212121", out color);
    if (pointsToUnlock > 0) {
      unlocked = false;
      nameText.color = new Color(1f, 1f, 1f, 0.5f);
      unlockedText.text = pointsToUnlock + " points\nto unlock";
      // Locked entries draw their icons at half opacity.
      color.a = 0.5f;
      sprite = Resources.Load<Sprite>("category-images/level-locked");
    } else {
      unlocked = true;
      unlockedText.text = "unlocked";
      sprite = Resources.Load<Sprite>("category-images/level-unlocked");
    }
    foreach (Image icon in icons) {
      // Every child Image except the main button image takes the tint.
      if (!icon.Equals(buttonImage)) {
        icon.color = color;
      }
    }
    buttonImage.sprite = sprite;
    // The button sits 130 units left or right of centre, so callers can alternate entries.
    button.GetComponent<RectTransform>().anchoredPosition = new Vector2(leftPos ? -130 : 130, 0);
  }

  public void HandleClick() {
    if  (unlocked) {
      GameObject.FindObjectOfType<SoundManager>().PlayMenuClickSound();
      levelChoiceController.OnClickLevel(category);
    } else {
      GameObject.FindObjectOfType<SoundManager>().PlayMenuLockedSound();
    }
  }

}
