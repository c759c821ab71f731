/*
 * Holds a character's health, which is refilled to MaxHealth when Start runs.
 */
using UnityEngine;

public class CharLife : MonoBehaviour
{
    public float MaxHealth;
    public float currentHealth;

    void Start()
    {
        currentHealth = MaxHealth;
    }
}
