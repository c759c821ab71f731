/*
 * Shows or hides targetGO by quest progress. One second after start, it retries every second until
 * the quest system instance exists, then subscribes to quest completion and applies the
 * thresholds, which are reapplied on each completed quest.
 */
using UnityEngine;

public class SpaceshipController : MonoBehaviour {

    public GameObject targetGO;
    public int enableOnQuest;
    public int disableOnQuest;


    void Start()
    {
        Invoke("Check",1.0f);
    }


    void Check()
    {
        if (GTAQuestSystem.inst == null)
        {
            Invoke("Check", 1.0f);
            return;
        }
        GTAQuestSystem.OnQuestCompleted += GTAQuestSystem_OnQuestCompleted;

        int progress = GTAQuestSystem.inst.GetProgress();
        // Both checks are strictly greater, and disable runs last: with enable 2 and disable 5,
        // progress 3 shows targetGO but 6 hides it.
        if (progress > enableOnQuest)
        {
            targetGO.SetActive(true);
        }
        if (progress > disableOnQuest)
        {
            targetGO.SetActive(false);
        }
    }


    void OnDestroy()
    {
        // Unsubscribing the static event drops the handler for this destroyed object.
        GTAQuestSystem.OnQuestCompleted -= GTAQuestSystem_OnQuestCompleted;
    }

    private void GTAQuestSystem_OnQuestCompleted(bool completed)
    {
        if (completed)
        {
            int progress = GTAQuestSystem.inst.GetProgress();
            if (progress > enableOnQuest)
            {
                targetGO.SetActive(true);
            }
            if (progress > disableOnQuest)
            {
                targetGO.SetActive(false);
            }
        }
    }


    void GTAQuestSystem_OnQuestStarted()
    {
        
    }
}
