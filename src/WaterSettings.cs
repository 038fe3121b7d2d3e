/*
 * Two enums; WaterQuality's explicit values order Low 0, Medium 1, High 2.
 */
using UnityEngine;

public enum ItemEffect
{
	Pulsing,
	Fade,
	None,

}


public enum WaterQuality {
	High = 2,
	Medium = 1,
	Low = 0,
}
