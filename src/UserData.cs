using System.Collections.Generic;

/// <summary>
/// Saved progress in userData.dat; a field left null keeps the default on load.
/// </summary>
[System.Serializable]
public class UserData
{
    public Dictionary<string, int> categoryPoints;
    public Dictionary<string, List<string>> categoryQuestionsAsked;
    public int? credits;
    public bool? showAds;
    public int? showRatePopupCounter;
}
