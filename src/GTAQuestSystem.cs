/*
 * Tracks a chain of quests in order, with progress indexing the quest now in play. A report
 * advances progress only when it comes from that quest with a true result.
 */
using System;
using UnityEngine;

public class GTAQuestSystem : MonoBehaviour
{
    public static GTAQuestSystem inst;
    public static event Action<bool> OnQuestCompleted;

    public BaseQuest[] quests;
    private int progress;

    public BaseQuest CurrentQuest => progress < quests.Length ? quests[progress] : null;

    private void Awake()
    {
        inst = this;
    }

    public int GetProgress() => progress;

    public void QuestCompleted(BaseQuest quest, bool result)
    {
        // Reports from any other quest are dropped silently, and a false result notifies listeners
        // without advancing. Once every quest is done, CurrentQuest is null, so no report matches.
        if (quest == CurrentQuest)
        {
            progress += result ? 1 : 0;
            OnQuestCompleted?.Invoke(result);
        }
    }
}
