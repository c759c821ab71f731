/*
 * Hides the gloves object once this character's health falls to half or less.
 */
using UnityEngine;

public class ControllerGloves : MonoBehaviour {

    public GameObject gloves;
    private CharLife currLife;
	void Start ()
    {
        currLife = GetComponent<CharLife>();
	}
	
	void FixedUpdate ()
    {
		if (currLife)
        {
            // With MaxHealth 100, gloves hide at currentHealth 50 or below.
            if (currLife.currentHealth <= currLife.MaxHealth * 0.5)
            {
                gloves.SetActive(false);
            }
        }
	}
}
