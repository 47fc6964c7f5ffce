/*
 * Turns on every MotoManager listed in disparadores when an object tagged "Player" enters this
 * trigger, and turns them all off when it leaves.
 */
using UnityEngine;

public class AtivarCarros_BARREIRA : MonoBehaviour
{
    public MotoManager[] disparadores;
    MotoManager _manager;

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            foreach (MotoManager s in disparadores)
            {
                s.enabled = true;
            }
        }
    }
    /// <summary>
    /// No count is kept, so any Player-tagged collider leaving disables the list, even if another
    /// one is still inside.
    /// </summary>
    void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            foreach (MotoManager s in disparadores)
            {
                s.enabled = false;
            }
        }
    }
}
