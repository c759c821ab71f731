/*
 * Destroys this GameObject destroyTime seconds after the quest system reports a completed quest,
 * listening for that event only while enabled.
 */
using GoTuneAdventure.Analytics;
using Star.Core;
using UnityEngine;


public class IsQuestCompleteThenDestroyGO : MonoBehaviour
{
    [SerializeField]
    private float destroyTime;


    void OnEnable()
    {
        GTAQuestSystem.OnQuestCompleted += QuestComplete;
    }

    void OnDisable()
    {
        GTAQuestSystem.OnQuestCompleted -= QuestComplete;
    }

    private void QuestComplete(bool result)
    {
        // Runs whether result is true or false; with destroyTime zero, Unity destroys the object
        // at the end of the current frame.
        Destroy(gameObject, destroyTime);
    }

}
