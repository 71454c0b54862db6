[System.Serializable]
public class PickEarliestQuestionList : QuestionList<PickEarliestQuestion>
{
}

[System.Serializable]
public class PickEarliestQuestion : LoadedQuestion
{
    public PickEarliestAnswer answer;
}

/// <summary>
/// correctAnswer is the text of the earlier event, event1 or event2.
/// </summary>
[System.Serializable]
public class PickEarliestAnswer
{
    public string event1;
    public string event2;
    public string correctAnswer;
}
