/*
 * Turns on the MotoManager of any trigger collider tagged "GerarCarros" while this object overlaps
 * it, and turns it off when the overlap ends.
 */
using UnityEngine;

public class AtivarCarros : MonoBehaviour {

    MotoManager _manager;

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "GerarCarros")
        {
            // The manager is looked up on the touched collider each time, so the field only holds
            // the last one found.
            _manager = collision.GetComponent(typeof(MotoManager)) as MotoManager;
            _manager.enabled = true;
        }
    }
    void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject.tag == "GerarCarros")
        {
            _manager = collision.GetComponent(typeof(MotoManager)) as MotoManager;
            _manager.enabled = false;
        }
    }
}
