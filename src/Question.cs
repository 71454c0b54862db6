using System.Collections.Generic;

/// <summary>
/// A question of any kind as the game uses it; category is the id of the level it belongs to.
/// </summary>
public class Question
{
    public string type;
    public string category;
    public string answerType;
    public string uuid;
    public Dictionary<string, object> properties;
    public Answer answer;
}
