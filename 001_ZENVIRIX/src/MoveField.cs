/*
 * A scene singleton that adds no members to UnitySingleton<MoveField>.
 */
using UnityEngine;

public class MoveField : UnitySingleton<MoveField> {

}
