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
		Center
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

		public DefaultableBoolean UseFlatMode;

		// A Button centres its image already, the only ImageHAlign the control sets.
		public Infragistics.Win.Appearance Appearance
		{
			set { Image = value.Image as Image; }
		}
	}
}
