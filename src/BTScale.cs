/*
 * Each frame, sizes its own RectTransform to realwidth by realheight, scaled by the smaller of two
 * ratios: parent width over 1032 and parent height over 600.
 */
using UnityEngine;
using UnityEngine.UI.Extensions;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class BTScale : MonoBehaviour {
	public RectTransform parentsize;
	public float realwidth;
	public float realheight;
	void Update () {
		float SpWidth = (parentsize.rect.width / 1032);
		float SpHeight = (parentsize.rect.height / 600);
		float ratio=0;
		// For example, a 2064 by 900 parent gives ratios of 2 and 1.5, so 1.5 is used.
		if(SpWidth<SpHeight)
			ratio=SpWidth;
		else
			ratio=SpHeight;
		gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(realwidth*ratio, realheight*ratio);
	}
}
