/*
 * Animates a bonus pickup: it bobs around its starting height with a random phase for each
 * instance, spins about the up axis, and removes itself after DestroyTime.
 */
using UnityEngine;

public class RotateBox : MonoBehaviour {

    public int BonusType;


	public float DestroyTime=3f;

	float originalPosition;

	public float height=0.2f;
	public int speed=5;

	public float SpinSpeed = 90.0f;
	float Phase;
	private Transform thisTrans;

	

	void Start()
	{
		Phase = Random.value;
		originalPosition = transform.position.y;
		thisTrans = transform;
		
		
		Invoke("DestroyBonus", DestroyTime);
	}

	void LateUpdate()
	{
		Vector3 newPosition = thisTrans.position;
		// A height of 0.2 gives a swing of ±0.1.
		newPosition.y = originalPosition + Mathf.Sin((Time.time + Phase) * speed) * height / 2;
		thisTrans.position = newPosition;
		thisTrans.Rotate(Vector3.up, SpinSpeed * Time.deltaTime);
	}
	
	void DestroyBonus()
	{
		Destroy(gameObject);
	}
}
