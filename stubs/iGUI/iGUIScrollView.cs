// Stand-in for the iGUI asset's scroll view (iGUI.iGUIScrollView).
namespace iGUI
{
	public class iGUIScrollView : iGUIElement
	{
		public float verticalScrollPosition;

		// A new element of type T inside the view.
		public T addElement<T>() where T : iGUIElement, new()
		{
			return new T();
		}

		public void setVerticalScrollPosition(float position)
		{
			verticalScrollPosition = position;
		}
	}
}
