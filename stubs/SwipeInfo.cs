// Stand-in for the swipe gesture kit's event argument (iGUICode_World.OnSwipe reads its angle).
public class SwipeInfo
{
	public float angle;
}
