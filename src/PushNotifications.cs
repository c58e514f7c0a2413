/*
 * Has only an empty Start, so adding it changes nothing.
 */
using UnityEngine;

public class PushNotifications : MonoBehaviour {

	void Start () {	

	}
}
