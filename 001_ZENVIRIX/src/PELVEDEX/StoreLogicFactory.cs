using UnityEngine;
using ZENVIRIXClientLogic;

namespace Pelvedex
{
	/// <summary>
	/// Holds no members or behaviour.
	/// </summary>
	public class StoreLogicFactory : MonoBehaviour
	{

	}
}
