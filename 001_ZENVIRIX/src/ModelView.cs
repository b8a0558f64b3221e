/*
 * Rotates a model about its vertical axis from horizontal drags. OnPress records the normalized
 * pointer x. FixedUpdate turns pointer movement into velocity while pressed and decays it after
 * release. ProcessJesuture adds velocity to the y angle.
 */
using UnityEngine;

public class ModelView : MonoBehaviour
{
	public Transform model;

	private bool mPressed;

	private Vector2 mousePos = new Vector2(0f, 0f);

	private float yAngle;

	public float velocity;

	public float resist = 1f;

	public float slideAngle = 20f;

	private void Start()
	{
	}

	/// <summary>
	/// When the pointer leaves, the stored pointer position resets to zero.
	/// </summary>
	private void OnHover(bool isOver)
	{
		if (!isOver)
		{
			this.mousePos = new Vector2(0f, 0f);
		}
	}

	private void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			this.mousePos.x = Mathf.Clamp01(Input.mousePosition.x / Screen.width);
			this.mousePos.y = Mathf.Clamp01(Input.mousePosition.y / Screen.height);
		}
		this.mPressed = isPressed;
	}

	private void FixedUpdate()
	{
		if (this.mPressed)
		{
			// Velocity is the horizontal offset from the previous step's pointer position, e.g. 0.6
			// then 0.5 gives 0.1, or 2 degrees per step at slideAngle 20.
			float cur = Mathf.Clamp01(Input.mousePosition.x / Screen.width);
			float delta = this.mousePos.x - cur;
			this.mousePos.x = cur;
			this.velocity = delta;
		}
		else if (this.velocity > 0f)
		{
			// After release, speed falls linearly by resist per second and stops at zero. For
			// example, 0.1 with resist 1 reaches zero after 0.1 s.
			this.velocity = Mathf.Max(0f, this.velocity - this.resist * Time.deltaTime);
		}
		else
		{
			this.velocity = Mathf.Min(0f, this.velocity + this.resist * Time.deltaTime);
		}
		this.ProcessJesuture();
	}

	/// <summary>
	/// Each step scales velocity by 1 minus 3 times the delta time (0.94 at 0.02 s) before adding
	/// velocity times slideAngle to the accumulated angle.
	/// </summary>
	private void ProcessJesuture()
	{
		if (this.model == null)
		{
			return;
		}
		this.velocity -= this.velocity * (Time.deltaTime * 3f);
		this.yAngle += this.velocity * this.slideAngle;
		Vector3 eulerAngles = new Vector3(0f, this.yAngle, 0f);
		this.model.transform.localRotation = Quaternion.Euler(eulerAngles);
	}
}
