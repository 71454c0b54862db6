[System.Serializable]
public class ArrangeEventsQuestionList : QuestionList<ArrangeEventsQuestion>
{
}

[System.Serializable]
public class ArrangeEventsQuestion : LoadedQuestion
{
    public ArrangeEventsAnswer answer;
}

/// <summary>
/// The events in the right order, earliest first.
/// </summary>
[System.Serializable]
public class ArrangeEventsAnswer
{
    public string event1;
    public string event2;
    public string event3;
    public string event4;
}
