// Stand-in for the NGUI add-on's widgets: a label's text and a progress bar or scroll bar whose
// value setter calls its change handlers with UIProgressBar.current set, as NGUI's onChange does.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;
	public List<Action> onChange = new List<Action>();
	float mValue;

	public float value
	{
		get { return mValue; }
		set
		{
			mValue = value;
			UIProgressBar previous = current;
			current = this;
			foreach (Action handler in onChange)
			{
				handler();
			}
			current = previous;
		}
	}
}

public class UIScrollBar : UIProgressBar
{
}
