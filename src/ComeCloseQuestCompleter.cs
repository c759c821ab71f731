/*
 * Completes the parent quest once the tagged player gets close to this object while its rigidbody
 * is nearly still. Awake finds the quest, and Start detaches the rigidbody's transform from its
 * parent and looks up the player. Update then checks distance and speed on every frame.
 */
using UnityEngine;
public class ComeCloseQuestCompleter : MonoBehaviour
{
    private Transform target;
    private Rigidbody targetRig;

    [SerializeField]
    private float comeCloseDistance;
    [SerializeField]
    private float vehicleSpeed;

    private Transform player;
    private BaseQuest quest;

    private void Awake()
    {
        quest = GetComponentInParent<BaseQuest>();
    }
    void Start ()
    {
        target = this.transform;
        targetRig = target.GetComponentInParent<Rigidbody>();
        // Moves the rigidbody's transform to the scene root.
        targetRig.GetComponent<Transform>().SetParent(null);

        var playerGO = GameObject.FindGameObjectWithTag("Player");
        if (playerGO != null)
        {
            player = playerGO.transform;
        }
    }
	
	void Update ()
    {
        // Without a "Player"-tagged object at Start, this never checks again.
        if (player == null)
        {
            return;
        }
        var dist = (target.position - player.position).magnitude;
        // With comeCloseDistance 5 and a player 3 units away, the speed test runs.
        if (dist < comeCloseDistance)
        {
            if (targetRig.velocity.magnitude < vehicleSpeed && quest != null)
            {
                // Completed(true) runs on each frame that both tests hold.
                quest.Completed(true);
            }
        }
	}
}
