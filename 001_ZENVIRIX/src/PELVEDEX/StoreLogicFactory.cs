/*
 * Empty MonoBehaviour with no members or behaviour.
 */
using UnityEngine;

namespace Pelvedex
{
	public class StoreLogicFactory : MonoBehaviour
	{

	}
}
