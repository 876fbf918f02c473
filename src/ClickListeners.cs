/*
 * An empty component the horse carries; it adds no behaviour.
 */
using UnityEngine;

public class ClickListeners : MonoBehaviour {
}
