/*
 * Logs a message on every physics step while something stays inside its trigger.
 */
using UnityEngine;

public class Tower : MonoBehaviour
{
	private void OnTriggerStay()
	{
		print("Collision");
	}
}
