using UnityEngine;

public static class UIWidgetHelper{
	/// <summary>
	/// Shrinks the widget to fit maxWidth by maxHeight while keeping its aspect ratio, and never
	/// enlarges it. Example: a 200x100 sprite fitted to 100x100 has aspect 2 &gt;= 1, so its width
	/// becomes 100 and its height follows to 50.
	/// </summary>
	public static void MakePixelPerfect(UIWidget widget, int maxWidth, int maxHeight)
	{
		// make the widget it's ideal size
		widget.keepAspectRatio = UIWidget.AspectRatioSource.Free;
		widget.MakePixelPerfect();
		
		// calculate the target aspect ratio
		float targetAspect = 1.0f * maxWidth / maxHeight;
		
		// if the aspect is greater then we've peaked on width
		if ( widget.aspectRatio >= targetAspect && widget.width > maxWidth )
		{
			// stretch by the width
			widget.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
			widget.width = maxWidth;
		}
		else if ( widget.aspectRatio < targetAspect && widget.height > maxHeight )
		{
			// strech by the height
			widget.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
			widget.height = maxHeight;
		}
	}
}
