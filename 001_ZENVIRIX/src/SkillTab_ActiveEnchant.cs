/*
 * Unity component holding no fields or logic, only an empty constructor.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillTab_ActiveEnchant : MonoBehaviour
{
	public SkillTab_ActiveEnchant()
	{
	}
}
