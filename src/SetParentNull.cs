/*
 * Detaches this object to the scene root when Set is called.
 */
using UnityEngine;

public class SetParentNull : MonoBehaviour {
    public void Set()
    {
        transform.SetParent(null);
    }
}
