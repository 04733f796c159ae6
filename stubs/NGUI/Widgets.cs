// Stand-in for NGUI's widgets: a size, a colour, a kept aspect ratio, and a label's text or a
// sprite's name. There is no atlas, so MakePixelPerfect keeps the size.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }

	public AspectRatioSource keepAspectRatio;
	public Color color = new Color(1, 1, 1);
	int mWidth = 100;
	int mHeight = 100;

	public float aspectRatio { get { return 1f * mWidth / mHeight; } }

	// While the aspect ratio is kept, setting one side sets the other from it.
	public int width
	{
		get { return mWidth; }
		set
		{
			if (keepAspectRatio != AspectRatioSource.Free) mHeight = (int)Math.Round(value / aspectRatio);
			mWidth = value;
		}
	}

	public int height
	{
		get { return mHeight; }
		set
		{
			if (keepAspectRatio != AspectRatioSource.Free) mWidth = (int)Math.Round(value * aspectRatio);
			mHeight = value;
		}
	}

	public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public string text;
}

public class UISprite : UIWidget
{
	public string spriteName;
}
