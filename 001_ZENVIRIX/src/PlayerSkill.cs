/*
 * Inspector-filled array of skill projectile data, on an object that must also carry an
 * AnimationSystem.
 */
using UnityEngine;

[RequireComponent(typeof(AnimationSystem))]
public class PlayerSkill : MonoBehaviour
{
    public MonsterSkillProjectileData[] skills;
}
