/*
 * Static UI helpers. They pool EventDelegate lists, compute a slider rate from system variables,
 * convert a player's equipment into a NetLookInfo, and map an atlas sprite onto a four-vertex
 * quad. Pooled lists go out through CreateEventDelegateList and return through
 * FreeEventDelegateList, which blanks each entry but keeps it. AssignDelegateTarget then fills
 * entries in order, and StripUnusedEventDelegate trims blank entries from the end. The pool is one
 * static queue shared by all callers.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIUtility
{
	/// <summary>
	/// EventDelegate 캐싱 리스트
	/// </summary>
	private static Queue<List<EventDelegate>> eventDelegatePool = new Queue<List<EventDelegate>>();

	/// <summary>
	/// EventDelegate의 List를 만들어서 반환한다.	/// 
	/// </summary>
	/// <returns>delegateList</returns>
	public static List<EventDelegate> CreateEventDelegateList()
	{
		List<EventDelegate> delegateList = null;
		// A dequeued list keeps its earlier count of blanked entries, while a new list starts
		// empty.
		if (eventDelegatePool.Count > 0)
		{
			delegateList = eventDelegatePool.Dequeue();
		}
		else
		{
			delegateList = new List<EventDelegate>();
		}

		return delegateList;
	}

	public static float GetScrollRate(float value, string sliderMinCode, string sliderMaxCode)
	{
		// A value of 0 returns 0 without reading the limits, even when the minimum is not 0.
		if(value == 0)
			return 0;
		
		var sliderMin = l_SystemVariable.GetData<int>(sliderMinCode);
		var sliderMax = l_SystemVariable.GetData<int>(sliderMaxCode);

		var scrollVar = value - sliderMin;
		var scrollMaxVar = sliderMax - sliderMin;

		// For example, a value of 15 with a minimum of 10 and a maximum of 20 gives 5 / 10 = 0.5.
		var scrollRate = scrollVar / scrollMaxVar;
		
		return scrollRate;
	}

	/// <summary>
	/// Items are applied in list order, so a later item in the same slot overwrites an earlier one.
	/// Fields that are still 0 afterward get defaults for the player's body type. Non-zero values
	/// already in info survive unless an item replaces them.
	/// </summary>
	public static void ConvertNetLookinfo(vt_PlayerCostume costume, vt_Player player, List<vt_PlayerItem> playerItem, ref NetLookInfo info)
	{
		foreach (vt_PlayerItem pi in playerItem)
		{
			l_Item item = l_Item.List.Find(e => e.Id == pi.ItemId);
			switch (item.MainCategory)
			{
				// Costume items fill their slot whatever the costume record holds.
				case ItemMainCategory.Costume:
					switch (item.SubCategory)
					{
						case ItemSubCategory.Helmet:
							info.helmet = item.Id;
							break;
						case ItemSubCategory.Chest:
							info.chest = item.Id;
							break;
						case ItemSubCategory.Arm:
							info.arms = item.Id;
							break;
						case ItemSubCategory.Boots:
							info.boots = item.Id;
							break;
					}
					break;
				case ItemMainCategory.Vehicle:
					info.vehicle = item.Id;
					break;
				case ItemMainCategory.Weapon:
					info.weapon = item.Id;
					break;
				// Items in other categories fill helmet, chest, arms or boots only when the
				// matching costume slot is 0. A face item is always applied.
				default:
					switch (item.SubCategory)
					{
						case ItemSubCategory.Helmet:
							if (costume.CostumeHelmet == 0L)
							{
								info.helmet = item.Id;
							}
							break;
						case ItemSubCategory.Face:
							info.face = item.Id;
							break;
						case ItemSubCategory.Chest:
							if (costume.CostumeChest == 0L)
							{
								info.chest = item.Id;
							}
							break;
						case ItemSubCategory.Arm:
							if (costume.CostumeArms == 0L)
							{
								info.arms = item.Id;
							}
							break;
						case ItemSubCategory.Boots:
							if (costume.CostumeBoots == 0L)
							{
								info.boots = item.Id;
							}
							break;
					}
					break;
			}
		}

		if (info.face == 0)
		{
			info.face = player.Face;
			if (info.face == 0)
			{
				info.face = l_Equip.GetBaseLookItemId(player.BodyType, EquipSlotType.Face);
			}
		}

		if (info.helmet == 0)
		{
			// An empty helmet slot falls back to the player's hair before the body-type default.
			info.helmet = player.Hair;
			if (info.helmet == 0)
			{
				info.helmet = l_Equip.GetBaseLookItemId(player.BodyType, EquipSlotType.CostumeHelmet);
			}
		}

		if (info.chest == 0)
		{
			info.chest = l_Equip.GetBaseLookItemId(player.BodyType, EquipSlotType.Chest);
		}

		if (info.arms == 0)
		{
			info.arms = l_Equip.GetBaseLookItemId(player.BodyType, EquipSlotType.Arms);
		}

		if (info.boots == 0)
		{
			info.boots = l_Equip.GetBaseLookItemId(player.BodyType, EquipSlotType.Boots);
		}

		if (info.vehicle == 0)
		{
			info.vehicle = l_Equip.GetBaseLookItemId(player.BodyType, EquipSlotType.Vehicle);
		}

		if (info.weapon == 0)
		{
			info.weapon = l_Equip.GetBaseLookItemId(player.BodyType, EquipSlotType.Weapon);
		}
	}

	/// <summary>
	/// EventDelegate의 List를 비워서 캐싱한다.
	/// </summary>
	/// <param name="eventDelegateList"></param>
	public static void FreeEventDelegateList(List<EventDelegate> eventDelegateList)
	{
		for (int i = 0; i < eventDelegateList.Count; i++)
		{
			// Each entry is left with a null target and an empty method name, which is the blank
			// state StripUnusedEventDelegate removes.
			eventDelegateList[i].target = null;
			eventDelegateList[i].methodName = string.Empty;
		}

		// Duplicates are not checked. Enqueuing the same list twice hands that one instance to two
		// later callers.
		eventDelegatePool.Enqueue(eventDelegateList);
	}

	/// <summary>
	/// target과 methodName의 EventDelegate를 만들어준다.
	/// </summary>
	/// <param name="target"></param>
	/// <param name="methodName"></param>
	/// <returns></returns>
	public static List<EventDelegate> CreateEventDelegate(MonoBehaviour target, string methodName)
	{
		// This list is always new and never taken from the pool.
		List<EventDelegate> delegateList = new List<EventDelegate>();
		EventDelegate temp = new EventDelegate();
		temp.target = target;
		temp.methodName = methodName;
		delegateList.Add(temp);

		return delegateList;
	}

	/// <summary>
	/// EvnetDelegate에 지정한 delegateList에 targets를 할당해준다.
	/// MonoBehaviour와 string이 순차적으로 반복되어 있어야한다.
	/// 예) AssignDelegateTarget(delegateList, target, methodName);
	/// </summary>
	/// <param name="delegateList"> target을 지정할 delegate</param>
	/// <param name="targets">'target, methodName'이 반복된 파라미터</param>
	public static void AssignDelegateTarget(List<EventDelegate> delegateList, params object[] targets)
	{
		// The targets array needs at most two values per entry. With 2 entries, up to 4 values are
		// accepted, and 5 or more return without changes.
		if (delegateList.Count * 2 < targets.Length)
		{
			return;
		}

		int targetIndex = 0;
		int delegateIndex = 0;
		while (targetIndex < targets.Length)
		{
			// Even indices are cast to MonoBehaviour and odd ones to string, so a value of the
			// wrong type throws. The entry index advances only after a method name.
			if (targetIndex % 2 == 0)
			{
				// target 할당
				delegateList[delegateIndex].target = (MonoBehaviour)targets[targetIndex]; 
			}
			else
			{
				// methodName 할당
				delegateList[delegateIndex].methodName = (string)targets[targetIndex];
				// For example, with 3 entries and the values (a, "OnA", b, "OnB"), entries 0 and 1
				// are filled and entry 2 is left as it was.
				delegateIndex++;
			}
			++targetIndex;
		}

		StripUnusedEventDelegate(delegateList);
	}

	/// <summary>
	/// 필요없는 EventDelegate 제거
	/// </summary>
	/// <param name="delegateList">삭제할 EventDelegate</param>
	public static void StripUnusedEventDelegate(List<EventDelegate> delegateList)
	{
		// The scan runs from the end and stops at the first entry in use, so blank entries in the
		// middle of the list are kept.
		for (int i = delegateList.Count - 1; i >= 0; --i)
		{
			if (delegateList[i].target == null && delegateList[i].methodName == string.Empty)
			{
				delegateList.RemoveAt(i);
			}
			else
			{
				break;
			}
		}
	}

	public static void ConvertSpriteTexToQuadUV(UISprite sprite, GameObject obj)
	{
		MeshFilter meshFilter = obj.GetComponent<MeshFilter>();
		if (meshFilter == null || obj.GetComponent<Renderer>() == null)
		{
			return;
		}

		// The mesh and material are only used if the object has both a MeshFilter and a Renderer.
		Material mat = obj.GetComponent<Renderer>().material;
		Mesh mesh = meshFilter.mesh;

		if (mesh == null || mat == null)
		{
			return;
		}

		// The overload replaces mat with the sprite's material even if the mesh is not a quad, so
		// that material is still assigned here.
		ConvertSpriteTexToQuadUV(sprite, ref mat, ref mesh);

		// 적용
		obj.GetComponent<Renderer>().material = mat;
	}

	public static void ConvertSpriteTexToQuadUV(UISprite sprite, ref Material mat, ref Mesh mesh)
	{
		UISpriteData uvData = sprite.GetAtlasSprite();

		Rect uvCoords = new Rect(uvData.x, uvData.y, uvData.width, uvData.height);
		mat = sprite.material;
		// The sprite's pixel rectangle in the atlas is converted to normalized texture
		// coordinates.
		uvCoords = NGUIMath.ConvertToTexCoords(uvCoords, mat.mainTexture.width, mat.mainTexture.height);

		// Vertices and UVs are only written for a mesh with exactly 4 vertices.
		if (mesh.vertexCount != 4)
		{
			return;
		}

		Vector3[] vertices = new Vector3[4];
		vertices[0] = new Vector3(0.5f, 0.5f, 0f);
		vertices[1] = new Vector3(-0.5f, -0.5f, 0f);
		vertices[2] = new Vector3(0.5f, -0.5f, 0f);
		vertices[3] = new Vector3(-0.5f, 0.5f, 0f);

		// aspact multiple
		float width = vertices[0].x - vertices[1].x;
		float height = vertices[0].y - vertices[1].y;
		// The longer side of the sprite stays at 1 unit and the shorter side shrinks to match. A
		// sprite 100 wide and 50 high gives 0.5 × 0.5 = 0.25, so the y values become ±0.25 and the
		// quad is 1 by 0.5.
		float scaledValue = uvData.height / (float)uvData.width;
		if (scaledValue > 1)
		{
			// For a tall sprite, the ratio is inverted. A sprite 50 wide and 100 high gives 0.25,
			// so the x values become ±0.25.
			scaledValue = uvData.width / (float)uvData.height;
			scaledValue *= 0.5f;
			
			float centerX = vertices[1].x + (width * 0.5f);
			width = height * scaledValue;
			vertices[0].x = centerX + width;
			vertices[1].x = centerX - width;
			vertices[2].x = centerX + width;
			vertices[3].x = centerX - width;
		}
		else
		{
			scaledValue *= 0.5f;
			
			float centerY = vertices[1].y + (height * 0.5f);
			height = width * scaledValue;
			vertices[0].y = centerY + height;
			vertices[1].y = centerY - height;
			vertices[2].y = centerY - height;
			vertices[3].y = centerY + height;
		}


		Vector2[] uvs = new Vector2[4];
		// Vertices on the +x side take xMin and those on the -x side take xMax, so the image is
		// mirrored horizontally across the quad.
		uvs[0] = new Vector2(uvCoords.xMin, uvCoords.yMax);
		uvs[1] = new Vector2(uvCoords.xMax, uvCoords.yMin);
		uvs[2] = new Vector2(uvCoords.xMin, uvCoords.yMin);
		uvs[3] = new Vector2(uvCoords.xMax, uvCoords.yMax);

		mesh.vertices = vertices;
		mesh.uv = uvs;
	}

}
