/*
 * Completes the current quest once this character's health drops to half or less, then removes the
 * character.
 */
using UnityEngine;

public class ControllerHealth : MonoBehaviour {

    private CharLife currLife;
    private bool questComplete;
    void Start()
    {
        currLife = GetComponent<CharLife>();
    }

    void FixedUpdate()
    {
        // Destroy takes effect only after the current step, so this flag keeps later physics steps
        // from completing the quest again.
        if (questComplete)
        {
            return;
        }
        if (currLife)
        {
            if (currLife.currentHealth <= currLife.MaxHealth * 0.5)
            {
                questComplete = true;
                GTAQuestSystem.inst.CurrentQuest.Completed(true);
                Destroy(gameObject);
            }
        }
    }
}
