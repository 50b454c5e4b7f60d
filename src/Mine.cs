/*
 * Blinks a mine by swapping its material between the first two shared mine materials every half
 * second.
 */
using UnityEngine;
using static SharedObjects;

public class Mine : MonoBehaviour {
	int num;
	private Objs sharaObj = new Objs();
	void Start () {
		InvokeRepeating("ChangeMat", 0f, 0.5f);
	}
	
	void ChangeMat(){
		if (num == 0){
			num++;
		} else {
			num = 0;
		}
		renderer.material = sharaObj.GetMinesMaterial()[num];
	}
}
