/*
 * Declares a singleton class that has no members or behavior of its own.
 */
using UnityEngine;
using Thrift.Protocol;
using Thrift.Transport;

public class BattlePingCheck : Singleton<BattlePingCheck>
{

}
