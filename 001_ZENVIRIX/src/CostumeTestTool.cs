/*
 * Start finds a template row under ArmorPanel and hides it; NewItem clones it into the scroll
 * panel, shows the clone and sets its child Text to the given string.
 */
using UnityEngine;
using UnityEngine.UI;

public class CostumeTestTool : MonoBehaviour {


	Transform item;
	Transform panel ;
	// Use this for initialization
	void Start () {
		Transform root = transform.FindChild("ArmorPanel");
		
		panel = root.FindChild("ScrollRect/Panel");
		
		item = root.FindChild("ScrollRect/Item");
		item.gameObject.SetActive(false);
		
	}
	void NewItem(string val)
	{
		Transform newitem = Instantiate(item) as Transform;
		newitem.SetParent(panel);
		newitem.gameObject.SetActive(true);
		
		Text text = newitem.GetComponentInChildren<Text>();
		text.text = val;
	}
}
