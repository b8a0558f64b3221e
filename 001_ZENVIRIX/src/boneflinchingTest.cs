/*
 * Test component: releasing A adds flinchingAmount to every local Euler axis for one frame, then
 * subtracts it the next, returning to the start pose.
 */
using UnityEngine;

public class boneflinchingTest : MonoBehaviour
{	public float flinchingAmount = 10;
	public Vector3 Rot = new Vector3();
	float tempAmount = 0;

	bool bFlinch = false;

	int sign = 1;
	void Start()
	{
	}

	void Update()
	{
		if(Input.GetKeyUp(KeyCode.A))
		{
			this.tempAmount = this.flinchingAmount;
			this.bFlinch = true;

			sign = 1;
		}
	}

	void LateUpdate()
	{
		if(bFlinch)
		{
			Vector3 rot = transform.localEulerAngles;
			transform.localEulerAngles = new Vector3(rot.x + flinchingAmount * sign, 
			                                         rot.y + flinchingAmount * sign, 
			                                         rot.z + flinchingAmount * sign);

			// sign steps 1, -1, 0, so the flinch lasts exactly two LateUpdate calls.
			if(sign == 1)
				sign = -1;
			else if(sign == -1)
				sign = 0;

			if(sign == 0)
				bFlinch = false;
		}
	}
}
