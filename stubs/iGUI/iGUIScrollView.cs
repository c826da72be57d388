// Stand-in for the iGUI asset's scroll view (iGUI.iGUIScrollView).
namespace iGUI
{
	public class iGUIScrollView : iGUIElement
	{
		// A new element of type T inside the view.
		public T addElement<T>() where T : iGUIElement, new()
		{
			return new T();
		}

		// Scrolling only changes the drawing: nothing to keep.
		public void setVerticalScrollPosition(float position)
		{
		}
	}
}
