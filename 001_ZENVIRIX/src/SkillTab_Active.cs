/*
 * Unity component holding no fields or logic, only an empty constructor.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillTab_Active : MonoBehaviour
{
	public SkillTab_Active()
	{
	}
}
