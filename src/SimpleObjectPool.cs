using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out copies of prefab, reusing the ones given back.
/// </summary>
public class SimpleObjectPool : MonoBehaviour {
  public GameObject prefab;
  private Stack<GameObject> inactiveInstances = new Stack<GameObject>();

  public GameObject GetObject() {
    GameObject spawnedGameObject = inactiveInstances.Count > 0 ? inactiveInstances.Pop() : Instantiate(prefab);
    spawnedGameObject.SetActive(true);
    return spawnedGameObject;
  }

  public void ReturnObject(GameObject toReturn) {
    toReturn.SetActive(false);
    inactiveInstances.Push(toReturn);
  }
}
