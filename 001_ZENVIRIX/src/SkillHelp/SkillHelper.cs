/*
 * MonoBehaviour in the SkillHelp namespace with only an empty constructor.
 */
using UnityEngine;

namespace SkillHelp
{
	public class SkillHelper : MonoBehaviour
    {
		public SkillHelper()
		{
		}
	}
}
