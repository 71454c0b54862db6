/// <summary>
/// A topic of categories.json; a topic's subcategories are its levels.
/// </summary>
[System.Serializable]
public class Category
{
    public string id;
    public string name;
    public int categoryPointsNeeded;
    public Category[] categories;
}
