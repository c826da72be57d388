// Stand-in for the iGUI asset's texture animation of an image (iGUI.iGUITextureAnimation): only its play state.
namespace iGUI
{
	public class iGUITextureAnimation
	{
		public bool playing { get; private set; }

		public void playFromStart()
		{
			playing = true;
		}

		public void stop()
		{
			playing = false;
		}
	}
}
