/*
 * Passes a quest's result to the quest system stored in inst.
 */
using UnityEngine;

public class BaseQuest : MonoBehaviour
{
    public void Completed(bool result)
    {
        GTAQuestSystem.inst.QuestCompleted(this, result);
    }
}
