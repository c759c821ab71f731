/*
 * At start, calls ShowBandits on the static ControllerDeadBandit instance.
 */
using UnityEngine;

public class ShowBandits : MonoBehaviour
{
    void Start()
    {
        ControllerDeadBandit.Instance.ShowBandits();
    }

    
}
