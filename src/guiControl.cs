/// <summary>
/// Sizes a texture against the 1280 design width: after buttoncalculations a texture's width is
/// Screen.width / ydashval and its height Screen.width / zval (see the four helpers in Levels).
/// </summary>
public static class guiControl {

	public static float ydashval;
	public static float zval;

	public static void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
	{
		float xval = buttonwidth/buttonheight;
		float xdashval = buttonwidth*minscreen/pageres;
		ydashval = minscreen/xdashval;
		zval = xval * ydashval;
	}
}
