/*
 * Declares an empty component with no fields and no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class Deprecated_MainUIController : MonoBehaviour {

}
