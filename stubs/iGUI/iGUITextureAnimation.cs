// Stand-in for the iGUI asset's texture animation of an image (iGUI.iGUITextureAnimation). No drawing:
// playing and stopping change nothing that is kept.
namespace iGUI
{
	public class iGUITextureAnimation
	{
		public void playFromStart()
		{
		}

		public void stop()
		{
		}
	}
}
