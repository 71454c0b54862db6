/*
 * Fills a pooled list of buttons with the image-type questions that belong to the current
 * category, returning any previous buttons to the pool first. SetupLevels runs from Start and
 * reads currentCategory.id, so SetCategory has to be called before this component starts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ImageLevelChoiceController : MonoBehaviour {
  public Text headingText;
  public SimpleObjectPool imageLevelButtonObjectPool;
  public Transform imageLevelButtonParent;
  private Category currentCategory;
  private List<GameObject> imageLevelButtonGameObjects = new List<GameObject>();

  // Use this for initialization
  void Start () {
    SetupLevels();
  }
	
	// Update is called once per frame
	void Update () {
		
	}

  private void SetupLevels() {
    this.ClearLevels();
    GameDataManager gameDataManager = GameObject.FindObjectOfType<GameDataManager>();
    List<Question> currentQuestions = gameDataManager.questions;
    for (int i = 0; i < currentQuestions.Count; i++) {
      // A question is listed only when its category equals the current category's id and its type
      // is "image".
      if (currentQuestions[i].category.Equals(currentCategory.id) && currentQuestions[i].type.Equals("image")) {
        GameObject levelButtonGameObject = imageLevelButtonObjectPool.GetObject();
        levelButtonGameObject.transform.SetParent(imageLevelButtonParent, false);
        imageLevelButtonGameObjects.Add(levelButtonGameObject);
        ImageLevelButton levelButton = levelButtonGameObject.GetComponent<ImageLevelButton>();
        levelButton.Setup(currentQuestions[i]);
      }
    }
  }

  /// <summary>
  /// Returns buttons one by one from the front until the list is empty, so each pooled object is
  /// handed back exactly once.
  /// </summary>
  private void ClearLevels() {
    while (imageLevelButtonGameObjects.Count > 0) {
      imageLevelButtonObjectPool.ReturnObject(imageLevelButtonGameObjects[0]);
      imageLevelButtonGameObjects.RemoveAt(0);
    }
  }

  /// <summary>
  /// Also sets the heading; the button list is built only by SetupLevels.
  /// </summary>
  public void SetCategory(Category category) {
    this.currentCategory = category;
    this.headingText.text = category.name;
  }
}
