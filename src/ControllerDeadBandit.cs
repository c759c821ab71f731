/*
 * Keeps one scene-wide controller that shows or hides a group of bandit objects. Awake records the
 * bandits root's direct children. HideBandits deactivates those children and then the root.
 * ShowBandits only reactivates the root.
 */
using System.Collections.Generic;
using UnityEngine;

public class ControllerDeadBandit : MonoBehaviour
{

    /// <summary>
    /// Only the first instance to run Awake keeps this; later ones destroy their own GameObject.
    /// </summary>
    public static ControllerDeadBandit Instance;
    public GameObject bandits;
    private List<GameObject> _gameObjects;
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            _gameObjects = new List<GameObject>();
            for (int i = 0; i < bandits.transform.childCount; i++)
            {
                // Only direct children present at Awake are recorded.
                _gameObjects.Add(bandits.transform.GetChild(i).gameObject);
            }
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void ShowBandits()
    {
        bandits.SetActive(true);
    }
    public void HideBandits()
    {
        for (int i = 0; i < _gameObjects.Count; i++)
        {
            // Unity's bool check skips entries whose objects have been destroyed.
            if (_gameObjects[i])
            {
                _gameObjects[i].SetActive(false);
            }
        }
        // Children hidden above stay inactive when ShowBandits later reactivates only the root.
        bandits.SetActive(false);
    }
}
