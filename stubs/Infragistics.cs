// Stand-in for the Infragistics WinForms control suite, which no package registry here serves.
// It holds only the members that AreaManagerControl calls: an UltraButton is a plain Button
// that shows the image of its Appearance.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum HAlign
	{
		Default,
		Left,
		Center,
		Right
	}

	public enum DefaultableBoolean
	{
		Default,
		True,
		False
	}

	public class Appearance
	{
		public object Image;
		public HAlign ImageHAlign;
	}
}

namespace Infragistics.Win.Misc
{
	public class UltraButton : Button
	{
		public bool UseAppStyling;

		public Infragistics.Win.Appearance Appearance
		{
			set
			{
				Image = value.Image as Image;
				if (value.ImageHAlign == HAlign.Left)
					ImageAlign = ContentAlignment.MiddleLeft;
				else if (value.ImageHAlign == HAlign.Right)
					ImageAlign = ContentAlignment.MiddleRight;
				else
					ImageAlign = ContentAlignment.MiddleCenter;
			}
		}

		public DefaultableBoolean UseFlatMode
		{
			set { FlatStyle = (value == DefaultableBoolean.True) ? FlatStyle.Flat : FlatStyle.Standard; }
		}
	}
}
