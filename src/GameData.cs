/*
 * Serializable shape that JsonUtility fills from categories.json, with categories and questions
 * arrays.
 */
using UnityEngine;

[System.Serializable]
public class GameData
{
    public Category[] categories;
    public Question[] questions;
}
