/*
 * Serializable pairing of a slot result with its preview sprite.
 */
using UnityEngine;

[System.Serializable]
public class SlotMachineRewardItem {
	public SlotMachineChoises type;
	public Sprite previewImage;
}
