/*
 * Each public method writes one fixed inventory item name into the serialized Text label, with \n
 * splitting long names over two lines; the None method sets the label to empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITextInput : MonoBehaviour {
	
	[SerializeField] private Text text;

	public void InventoryItemNameNone(){
		text.text = "";
	}

	public void InventoryItemNameKey(){
		text.text = "Generic\nGolden Key";
	}

	public void InventoryItemNameShovel(){
		text.text = "Gravedigger";
	}
	
	public void InventoryItemNameFlute(){
		text.text = "Ancient Dream\nWhisperer";
	}

	public void InventoryItemNameKeyCard(){
		text.text = "Security Key B3";
	}

	public void InventoryItemNameControlPanel(){
		text.text = "Spaceship\nControl Panel";
	}
}
