/*
 * Makes an arrow wobble after it sticks into a target by feeding shader parameters each frame.
 * Start derives a fixed force direction from the two pivot transforms and picks a random phase
 * offset. OnHitArrow rolls the arrow about its own axis and sets shakeAttenuation to 1. Update
 * then lets it decay toward 0 while it rotates localRotation. It also pushes the pivot, direction,
 * offset, scale factor and rotation matrix to the renderer's material. Nothing updates while the
 * game is paused.
 */
using UnityEngine;

public class ArrowHitAnim : MonoBehaviour
{
	public Transform animPivot;
	public Transform pivotFromDir;
	public Transform localRotation;
	[Range(0.0f, 1.0f)]
	public float arrowElasticity = 0.5f;
	[Range(0.0f, 2.0f)]
	public float shakeSpeed = 0.5f;

	[Range(0.0f, 2.0f)]
	public float shakeScale = 0.5f;
	[Range(0.0f, 2.0f)]
	public float shakeAttenuationSpeed = 0.5f;

	public float limitAngle = 35.0f;

	[Range(0.0f, 1.0f)]
	public float scale = 0.5f;
	public float shakeAttenuation;
	public bool testUnityTool;

	Vector3 forceDir;
	Vector3 vertexPosOffsetDir;
	float frequencyRandOffset;
	MeshRenderer meshRenderer;
	void Start()
	{
		Vector3 srcRotationDir = animPivot.localPosition - pivotFromDir.localPosition;
		forceDir = Vector3.Normalize(srcRotationDir);
		meshRenderer = this.transform.GetComponent<MeshRenderer>();
		// Random phase, so arrows that hit at the same moment do not shake in step.
		frequencyRandOffset = Zenrobex.FLRandom.Instance.Rangef(0.00001f, 10000.0f);
	}

	public void OnHitArrow()
	{
		int randValue = Zenrobex.FLRandom.Instance.Range(-3, 2);
		// A roll of 0 becomes 3, so the arrow is always turned by a nonzero multiple of 22.5
		// degrees.
		if (randValue == 0)
		{
			randValue = 3;
		}
		float angle_offset = 22.5f * randValue;
		this.transform.Rotate(0, 0, angle_offset, Space.Self);
		shakeAttenuation = 1f;
	}


	public float GetShakeFrequency()
	{
		// A slow product of cosines plus a small fast cosine gives an irregular oscillation that
		// stays within about ±0.52.
		float angle = (Time.time + frequencyRandOffset) * shakeSpeed;

		return (
			(Mathf.Cos(angle * Mathf.PI) * Mathf.Cos(angle * Mathf.PI)) * Mathf.Cos(angle * Mathf.PI * 3.0f) * Mathf.Cos(angle * Mathf.PI * 5.0f) * 0.5f + //큰진동
			Mathf.Cos(angle * Mathf.PI * 25.0f) * 0.02f
		);
	}

	public float GetShakeAnim()
	{
		
		// Squaring the attenuation makes the shake die away faster than linearly. Lower elasticity
		// gives a larger shake, so arrowElasticity must stay above 0.
		return (
			GetShakeFrequency() * Mathf.Pow(shakeAttenuation, 2) * (1 / arrowElasticity)
		);
	}

	public float GetShakeScaleFactor()
	{
		return shakeScale * 0.03f * shakeAttenuation * Mathf.Cos(Time.time * 100 * shakeSpeed);
	}

	
	void Update()
	{
		if (UnitySingleton<GamePauseControl>.Instance.isPause)
		{
			return;
		}
		if (meshRenderer != null && meshRenderer.material != null && meshRenderer.material.shader != null)
		{

			float dirCameraWithArrow = Mathf.Acos(Vector3.Dot(MainCamera.Instance.transform.forward, -forceDir)) * Mathf.Rad2Deg;
			// Rotation builds up around the force axis every frame, and the matrix below carries
			// it to the shader.
			localRotation.Rotate(-forceDir, GetShakeAnim(), Space.Self);
			Matrix4x4 shakeRotation;
			shakeRotation = new Matrix4x4();
			shakeRotation.SetTRS( Vector3.zero,
				localRotation.localRotation,
				Vector3.one);
			
				
				
			Vector3 shakeOffsetDir = new Vector3((Mathf.Cos(Time.time) * 2), (Mathf.Sin(Time.time) * 2), 0);
			

			if (shakeAttenuation > 0.0f)
			{
				// Linear decay: at speed 0.5 a full shake starting from 1 lasts about 2 seconds.
				// Once the value drops to 0 or below, the next frame clamps it to 0.
				shakeAttenuation -= Time.deltaTime * shakeAttenuationSpeed;
			}
			else
			{
				shakeAttenuation = 0.0f;
			}
			
			if (!testUnityTool)
			{
			}


			meshRenderer.material.SetVector(ShaderPropertyIDs._shakePivotPos, animPivot.localPosition);
			meshRenderer.material.SetVector(ShaderPropertyIDs._forceDir, forceDir);
			meshRenderer.material.SetVector(ShaderPropertyIDs._shakeOffsetDir, shakeOffsetDir);
			meshRenderer.material.SetFloat(ShaderPropertyIDs._shakeScaleFactor, GetShakeScaleFactor());
			meshRenderer.material.SetMatrix(ShaderPropertyIDs._matShake, shakeRotation);
		}

	}
}
