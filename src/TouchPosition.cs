using UnityEngine;

/// <summary>
/// Screen touch areas; the explicit values 0 to 8 keep stored numbers stable if entries are
/// reordered.
/// </summary>
public enum TouchPosition{
	Top=0x00,
	Middle=0x01,
	Bottom=0x02,
	TopLeft=0x03,
	TopRight=0x04,
	MiddleLeft=0x05,
	MiddleRight=0x06,
	BottomLeft=0x07,
	BottomRight=0x08
};
