/*
 * Renders preview models into a RenderTexture for UI display. Awake loads the PreviewCamera
 * prefab, finds its PreviewPoint child and prepares a camera that draws into the texture.
 * PreviewModelLink saves a model's parent and local transform and reparents it under that point;
 * PreviewModelUnLink restores them. Only one model is held at a time, so link and unlink calls
 * must be paired. PlayerPreviewLink and PlayerPreviewUnLink do the same for the vehicle with the
 * character attached, and keep a separate backup of the character's own transform.
 */
using UnityEngine;
using System.Collections.Generic;

public class PreviewCam : UnitySingleton<PreviewCam>
{
	[SerializeField]
	GameObject						rootObj;
	[SerializeField]
	Camera							cam;

	[SerializeField]
	RenderTexture					rt;

	int								width;
	int								height;

	[SerializeField]
	GameObject						TargetObj;
	List<GameObject>				PreviewPointList			= new List<GameObject>();
	
	Transform						cachTr;

	public int						cullMask;

	GameObject						ActivePoint					= null;
	GameObject						PrevieModel					= null;

	Vector3							backupPos					= Vector3.zero;
	Vector3							backupRot					= Vector3.zero;
	Vector3							backupScl					= Vector3.one;
	Transform						backupParentTr				= null;
	
	Vector3							characterBackupPos			= Vector3.zero;
	Vector3							characterBackupRot			= Vector3.zero;
	Vector3							characterBackupScl			= Vector3.one;
	Transform						characterBackupParentTr		= null;
	
	public RenderTexture RT
	{
		get { return rt; }
	}

	protected override void Awake()
	{
		base.Awake();
		
		// A duplicate singleton instance stops here without allocating anything.
		if (isAwakeDestroy)
		{
			return;
		}

		rootObj = GameObjectAllocator.Allocate("PreviewCamera", "newui.assetbundle");
		
		cachTr = rootObj.transform;
		// InitializeTransform resets the transform after reparenting, so the prefab's local
		// position is saved before it and put back afterward.
		Vector3 vec = cachTr.localPosition;
		cachTr.parent = gameObject.transform;
		UIManager.InitializeTransform(cachTr);
		cachTr.localPosition = vec;

		PreviewPointList.Add(cachTr.FindChild("PreviewPoint").gameObject);
		
		cam = rootObj.GetComponent<Camera>();
		if (cam == null)
		{
			// The fallback camera goes on this object. Its depth is one above the main camera so
			// it draws later. It sees only the Default layer, clears depth alone over a
			// transparent background, and projects orthographically.
			cam = gameObject.AddComponent<Camera>();
			if (Camera.main != null)
			{
				cam.depth = Camera.main.depth + 1;
			}
			else
			{
				cam.depth = MainSceneManager.CameraHandler.MainCamera.depth + 1;
			}
		
			cullMask = 1 << LayerMask.NameToLayer("Default");
			cam.cullingMask = cullMask;
		
			cam.backgroundColor = Color.clear;
			cam.clearFlags = CameraClearFlags.Depth;
			
			gameObject.name = "PreviewCamera";
			
			cam.orthographic = true;
		}

		// These start at half the camera's pixel size.
		width = (int)(cam.pixelWidth * 0.5f);
		height = (int)(cam.pixelHeight * 0.5f);
		
		ChangeRt();
	}

	public void ChangeRt()
	{
		if (rt != null)
		{
			// The previous texture is released before it is replaced, so its memory is not held.
			rt.Release();
		}

		// The texture is 512 by 512 in ARGB32 with a 16-bit depth buffer.
		rt = new RenderTexture(512, 512, 16, RenderTextureFormat.ARGB32);
		cam.targetTexture = rt;

		cam.enabled = false;
		cam.enabled = true;
	}

	public void ChangeRt(int w, int h)
	{
		width = w;
		height = h;
		
		ChangeRt();
	}

	public void SetTargetObj(GameObject target)
	{
	}

	public void PreviewModelLink(GameObject model)
	{
		if (ActivePoint == null)
		{
			// If no point has been chosen, the first preview point is used.
			ActivePoint = PreviewPointList[0];
		}

		if (model == null)
		{
			return;
		}
		
		// Relinking the same model returns early. Otherwise its backup would be overwritten with
		// the preview-point transform, and unlinking could not restore it.
		if (PrevieModel == model)
		{
			return;
		}
		
		// Any earlier model is restored before the new one is taken.
		PreviewModelUnLink();

		rootObj.SetActive(true);
		
		Transform tr = model.transform;
		
		backupParentTr = tr.parent;
		backupPos = tr.localPosition;
		backupRot = tr.localEulerAngles;
		backupScl = tr.localScale;

		tr.parent = ActivePoint.transform;
		UIManager.InitializeTransform(tr);
		
		PrevieModel = model;
	}

	public void PreviewModelUnLink()
	{
		if (PrevieModel == null)
		{
			return;
		}

		Transform tr = PrevieModel.transform;
		// The saved values are local, so they are reapplied after the original parent is restored.
		tr.parent = backupParentTr;
		tr.localPosition = backupPos;
		tr.localEulerAngles = backupRot;
		tr.localScale = backupScl;
		PrevieModel = null;
		
		rootObj.SetActive(false);
	}

	public void RTTextureLink(UITexture tex)
	{
		if (tex == null)
		{
			return;
		}
		
		float targetRatio = (float)Screen.width / Screen.height;
		
		// A new render texture is created before it is assigned, so every linked UITexture gets
		// the current one.
		ChangeRt(tex.width, tex.height);
		
		tex.mainTexture = PreviewCam.Instance.RT;
	}
	
	public void PlayerPreviewLink()
	{
		rootObj.SetActive(true);

		Transform tr = Singleton<ModelManager>.Instance.MyCharacter.SkeletalGameObject.transform;
		
		// The character's transform is saved before it is linked to the vehicle, and it is
		// restored in PlayerPreviewUnLink.
		characterBackupParentTr = tr.parent;
		characterBackupPos = tr.localPosition;
		characterBackupRot = tr.localEulerAngles;
		characterBackupScl = tr.localScale;
		
		Singleton<ModelManager>.Instance.MyVechicle.Link(Singleton<ModelManager>.Instance.MyCharacter);
		PreviewModelLink(Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject);

		
		Singleton<ModelManager>.Instance.MyVechicle.PlayAnimation("Idle", 0.0f);
		Singleton<ModelManager>.Instance.MyCharacter.PlayAnimation("Idle", 0.0f, null);
	}
	
	public void PlayerPreviewUnLink()
	{
		if (PrevieModel == null)
		{
			return;
		}

		// PreviewModelUnLink deactivates the root. The root is activated again for the restore and
		// animation calls, then deactivated at the end.
		PreviewModelUnLink();

		rootObj.SetActive(true);
		
		Singleton<ModelManager>.Instance.MyVechicle.Unlink();
		
		Transform tr = Singleton<ModelManager>.Instance.MyCharacter.SkeletalGameObject.transform;
		
		tr.parent = characterBackupParentTr;
		tr.localPosition = characterBackupPos;
		tr.localEulerAngles = characterBackupRot;
		tr.localScale = characterBackupScl;
		
		Singleton<ModelManager>.Instance.MyVechicle.PlayAnimation("Idle", 0.0f);
		Singleton<ModelManager>.Instance.MyCharacter.PlayAnimation("StandBranch", 0.0f, null);
		
		rootObj.SetActive(false);
	}
}
