using System.Collections.Generic;

namespace AreaManager
{
	/// <summary>
	/// One saved area, in paper units.
	/// </summary>
	public struct AreaInfo
	{
		public int left;
		public int top;
		public int width;
		public int height;
	}

	/// <summary>
	/// What InitAreaManager loads: Orientation 0 landscape, 1 portrait; Units 0 inches, 1 mm.
	/// </summary>
	public struct AreaManagerInfo
	{
		public int Orientation;
		public int Units;
		public int PaperWidth;
		public int PaperHeight;
		public List<AreaInfo> Areas;
	}
}
