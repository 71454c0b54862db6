using UnityEngine;

public class CategoryButton : MonoBehaviour {
  public string CategoryId;
  private CategoryChoiceController categoryChoiceController;

	// Use this for initialization
	void Start () {
    // Found in Start, so a tap before Start would hit a null controller.
    categoryChoiceController = GameObject.FindObjectOfType<CategoryChoiceController>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

  public void HandleClick() {
    categoryChoiceController.OnClickCategory(CategoryId);
  }
}
