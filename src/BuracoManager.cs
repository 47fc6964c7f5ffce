/*
 * Declares an empty component with no fields and no behavior.
 */
using UnityEngine;

public class BuracoManager : MonoBehaviour {

}
