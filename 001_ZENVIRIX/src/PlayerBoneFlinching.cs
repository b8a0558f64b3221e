using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Adds a decaying offset on top of the animated pose in LateUpdate so bones visibly flinch when
/// hit.
/// </summary>
public class PlayerBoneFlinching : MonoBehaviour
{
	public bool ShowBoneNameTag = false;//본 구조 체크할때 해당 값을 true로 변경할것

	public bool UseOnWeakPoint		= true;		// weakpattern에서 사용
	public bool UseOnSkillCancel	= true;		// skillcancelpattern에서 사용
	public bool UseOnParts			= true;		// partsDestory에서 사용
	public bool UseOnBody			= true;		// bodyDestory에서 사용


	public float FlinchingAmount	= 1.0f;		// 피격시 더해지는 값(기본 계산값)
	public float FlinchingSpeed		= 5.0f;		// 보간값으로 곱해짐
	public Vector3 HeadMoveAngle	= new Vector3(0, 20, 60);	//피격시 추가되는 값, 애니메이션 값 위에 더해줌
	public Vector3 TailMoveAngle	= new Vector3(0, 20, 60);	//피격시 추가되는 값, 애니메이션 값 위에 더해줌
	public Vector3 PositionMoveRoot	= new Vector3(-1, 2, 1);	//피격시 추가되는 값, 애니메이션 값 위에 더해줌


	public Vector3[] PositionMoveFromRootByDist;//피격시 추가되는 값, 애니메이션 값 위에 더해줌, PositionMoveRoot을 기준으로 루트본으로부터 다음본 까지의 거리에 곱해짐

	private int flinchSign = 0;
	private TreeGroup treeGroup = new TreeGroup();
	private PlayerCollider playerColliderComp;
	private MonsterColliderData[] colliderData;

	private List<WeightNodeInfo<Transform>> listWeightNode;
	private Vector3 hitDirection = Vector3.zero;
	private Vector3 RandomRot = Vector3.zero;

	private bool bFlinching;
	private Transform targetBoneTr;
	private float tempAmount = 0.0f;

	private bool bSpineToPelvis;


	public List<WeightNodeInfo<Transform>> ListWeightNode { get { return listWeightNode; } }

	void Start()
	{
		playerColliderComp = GetComponent<PlayerCollider>();
		if (playerColliderComp == null)
			return;

		colliderData = playerColliderComp.colliders;

		treeGroup.SetRootBone(transform);
		treeGroup.BuildingBoneTree(transform);
		treeGroup.DebugTraceTree();
		
		// By default the weighted bone list is built from the root bone;
		// DoBoneFlinchingByTransform replaces it with bones around the hit bone.
		listWeightNode = treeGroup.FindBonesByImpact(treeGroup.RootTreeNode.Value);
		ShowBoneNameTag = false;
	}

	/// <summary>
	/// 특정 콜라이더 피격시 보정처리
	/// contextcontroller에서 hp받으면 colider를 hp로 index 찾아 보정처리
	/// 활 피격하면 HitPoint.Body
	/// 부수기 피격하면 HitPoint.Weak
	/// </summary>
	/// <param name="colliderIndex"></param>
	public void DoBoneFlinchingByIndex(int colliderIndex)
	{
		Collider findCollider = playerColliderComp.FindColliderByIndex(colliderIndex);
		if (findCollider == null)
			return;

		// The flinch targets the collider's parent bone. tempAmount starts at 0, so LateUpdate
		// applies one frame and then stops.
		targetBoneTr = findCollider.transform.parent;

		bFlinching = true;
		flinchSign = 1;
		tempAmount = 0;
	}

	public void DoBoneFlinchingByTransform(Transform targetTr, Vector3 hitDir)
	{
		if (targetTr == null)
			return;

		targetBoneTr = targetTr.parent;
		hitDirection = hitDir;

		listWeightNode = treeGroup.FindBonesByImpact(targetBoneTr);

		bFlinching = true;
		flinchSign = 1;
		tempAmount = 0;
	}


	public void DoBoneFlinchingFromRootBone(HitType hittype)
	{
		switch (hittype)
		{
			case HitType.Weak: if (UseOnWeakPoint == false) return; break;
			case HitType.SkillCancel: if (UseOnSkillCancel == false) return; break;
			case HitType.DestroyParts: if (UseOnParts == false) return; break;
			default: if (UseOnBody == false) return; break;
		}

			bFlinching = true;
		// Starts at FlinchingAmount and decays by FlinchingSpeed per second; with 1.0 and 5.0 the
		// flinch lasts about 0.2 s.
		this.tempAmount = FlinchingAmount;
	}

	/// <summary>
	/// This runs in LateUpdate so the offsets are added after the Animator has written the pose for
	/// this frame.
	/// </summary>
	void LateUpdate()
	{
		if(bFlinching)
		{
			if (listWeightNode == null || listWeightNode.Count <= 0)
				return;

			foreach (WeightNodeInfo<Transform> node in listWeightNode)
			{
				float weightDepth = 1.0f;

				// Bones are matched by name: pelvis moves, head and tail rotate, and other bones
				// move by the PositionMoveFromRootByDist entry for their distance.
				if (node.Value.ToString().Contains("_Bip001 Pelvis"))
				{
					node.Value.position += (PositionMoveRoot * tempAmount);
				}
				else if (node.Value.ToString().Contains("_Bip001 Head"))
				{
					node.Value.eulerAngles += (HeadMoveAngle * tempAmount);
				}
				else if (node.Value.ToString().Contains("_Bip001 Tail"))
				{
					node.Value.eulerAngles += (TailMoveAngle * tempAmount);
				}
				else
				{
					// The first bone whose distance has no entry in the array ends the loop, so
					// later nodes get no offset this frame.
					if (node.Dist >= PositionMoveFromRootByDist.Length)
						break;

					node.Value.position += (PositionMoveFromRootByDist[node.Dist] * tempAmount * weightDepth);
				}
			}


			tempAmount -= Time.deltaTime * FlinchingSpeed;
			if (tempAmount < 0)
				bFlinching = false;
		}
	}
}
