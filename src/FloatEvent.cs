/*
 * A float UnityEvent, serializable so handlers can be assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class FloatEvent : UnityEvent<float> {
}
