/*
 * Test scene that equips up to three object pairs and gives each group an on-screen toggle to show
 * or hide it. Awake finds the HNVN, HSVS and HBVB groups by name and runs Init only for those it
 * finds. Start leaves HNVN shown and hides the other two.
 */
using UnityEngine;

public class TestHNVNScene : MonoBehaviour {
	public GameObject hn, vn, hs, vs, hb, vb;
	public BillboardCamera bill;
	GameObject hnvn, hsvs, hbvb;
	
	bool hnvnVisible, hsvsVisible, hbvbVisible;
	
	void Awake() {
		hnvn = GameObject.Find("HNVN");
		hsvs = GameObject.Find("HSVS");
		hbvb = GameObject.Find("HBVB");
		
		if(hnvn) {
			Init(hn, vn);
		}
		
		if(hsvs) {
			Init(hs, vs);
		}
		
		if(hbvb) {
			Init(hb, vb);
		}
	}
	
	void Init(GameObject hngo, GameObject vngo) {
		PlayerSaddle saddle = vngo.GetComponent<PlayerSaddle>();
		
		// Links the saddle directly to the first object's transform. The second object's name
		// prefix then picks the vehicle prefab, and the first object's prefix picks the armor
		// prefabs.
		saddle.LinkedPoint.Link(hngo.transform);
		
		PartsAttachment vnpa = vngo.GetComponentInChildren<PartsAttachment>();
		
		string riderHN = hngo.name.Split('_')[0];
		string riderVN = vngo.name.Split('_')[0];
		
		EquipItem(vnpa, string.Format("Assets/AssetBundles/Vehicle{0}/A005/{1}_A005.prefab", riderVN, riderVN));
		
		PartsAttachment[] parts = hngo.GetComponentsInChildren<PartsAttachment>();
		
		foreach(PartsAttachment hnpa in parts) {
			string partRoot = string.Format("Assets/AssetBundles/Armor{0}/E050/{1}", riderHN, riderHN);
			switch(hnpa.PartsType) {
				case CharacterPartsType.ARMS:
					EquipItem(hnpa, partRoot + "_E050_Arms.prefab");
					break;
				case CharacterPartsType.BODY:
					EquipItem(hnpa, partRoot + "_E050_Body.prefab");
					break;
				case CharacterPartsType.LEGS:
					EquipItem(hnpa, partRoot + "_E050_Boots.prefab");
					break;
				case CharacterPartsType.HEAD:
					EquipItem(hnpa, partRoot + "_E050_Hair.prefab");
					break;
				case CharacterPartsType.FACE:
					EquipItem(hnpa, partRoot + "_Face01.prefab");
					break;
				case CharacterPartsType.BOW:
					EquipItem(hnpa, "Assets/AssetBundles/Weapon01/Bow/Bow_LAR040.prefab");
					break;
			}
		}
	}
	
	void Start() {
		hnvnVisible = true;
		
		hsvs.SetActive(false);
		hbvb.SetActive(false);
	}
	
	void OnGUI() {
		// Toggle returns the new state on each GUI pass. Showing calls SetActive(true) on every
		// pass, while hiding calls SetActive(false) only on the pass where the flag changes from
		// true to false.
		if(GUILayout.Toggle(hnvnVisible, "HNVN")) {
			hnvn.SetActive(true);
			hnvnVisible = true;
		} else {
			if(hnvnVisible) {
				hnvn.SetActive(false);
			}
			
			hnvnVisible = false;
		}
		
		if(GUILayout.Toggle(hsvsVisible, "HSVS")) {
			hsvs.SetActive(true);
			hsvsVisible = true;
		} else {
			if(hsvsVisible) {
				hsvs.SetActive(false);
			}
			
			hsvsVisible = false;
		}
		
		if(GUILayout.Toggle(hbvbVisible, "HBVB")) {
			hbvb.SetActive(true);
			hbvbVisible = true;
		} else {
			if(hbvbVisible) {
				hbvb.SetActive(false);
			}
			
			hbvbVisible = false;
		}
	}
	
	void FixedUpdate() {
		// Turns one degree per physics step around the vertical axis through FacingCamera.
		bill.transform.RotateAround(bill.FacingCamera.position, Vector3.up, 1f);
	}
	
	void EquipItem(PartsAttachment vnpa, string path) {
	}
}
