/*
 * Turns an object's animator, physics, AI rig and child scripts on while it is inside a trigger
 * tagged EnableDisable, and off when it leaves. Awake caches the components once, and both
 * handlers act only while this component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using RAIN.Core;

public class PerformanceOptimization : MonoBehaviour
{
    AIRig rig;
    Animator anim;
    Rigidbody body;
    MonoBehaviour[] mono;
    Animation animate;

    void Awake()//guarantees findng components first before starting
    {
        if (GetComponentInChildren<AIRig>())
        { rig = GetComponentInChildren<AIRig>(); }

        if (GetComponent<Animator>())
        { anim = GetComponent<Animator>(); }

        if (GetComponent<Rigidbody>())
        { body = GetComponent<Rigidbody>(); }

        // The array is filled once here, so scripts added to children later are never toggled.
        mono = GetComponentsInChildren<MonoBehaviour>();
    }


    //function sets other scripts except this one
    void EnableScripts(bool value)
    {
        for (int i = 0; i < mono.Length; i++)
        {
            // Skipping this type keeps this component running, so the next trigger enter can
            // switch everything back on.
            if (mono[i].GetType() != typeof(PerformanceOptimization))
            {
                mono[i].enabled = value;
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.transform.CompareTag("EnableDisable") && this.enabled)
        {
            if (gameObject.CompareTag("Enemy"))
            { body.isKinematic = false; }
            if (anim)
            { anim.enabled = true; }

            EnableScripts(true);

            if (rig)
            { rig.enabled = true; }
        }

    }

    void OnTriggerExit(Collider col)
    {
        if (col.transform.CompareTag("EnableDisable") && this.enabled)
        {
            // A kinematic body is no longer moved by physics while the object is out of range.
            if (body)
            { body.isKinematic = true; }
            if (anim)
            { anim.enabled = false; }
            
            EnableScripts(false);

            if (rig)
            { rig.enabled = false; }
        }
    }
}
