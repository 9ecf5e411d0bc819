/*
 * Drives an Animator: each frame it sends Speed as a float parameter, and SetTrigger fires a
 * trigger named after an enum value.
 */
using UnityEngine;

public class AnimationTestScript : MonoBehaviour {
    public float Speed;

    private Animator anim;

    public void SetTrigger(TriggerType type)
    {
        // TriggerType.Jump becomes "Jump", so the Animator's parameter names must match the enum
        // names.
        anim.SetTrigger(type.ToString());
    }

    public enum TriggerType
    {
        Move,
        Jump,
        Hit,
        Crouch
    }

    // Use this for initialization
    private void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    private void Update () {
        anim.SetFloat("Speed", Speed);
    }
}
