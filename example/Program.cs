using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AreaManager;

// A host form with the control on it, loaded with two areas given in paper units.
static class Program
{
	[STAThread]
	static void Main()
	{
		Form form = new Form();
		form.Text = "AreaManager example";
		form.ClientSize = new System.Drawing.Size(540, 300);
		AreaManagerControl areaManager = new AreaManagerControl();
		form.Controls.Add(areaManager);

		AreaManagerInfo info = new AreaManagerInfo();
		info.PaperWidth = 1006;
		info.PaperHeight = 640;
		info.Areas = new List<AreaInfo>();
		info.Areas.Add(new AreaInfo { left = 40, top = 40, width = 400, height = 200 });
		info.Areas.Add(new AreaInfo { left = 520, top = 320, width = 360, height = 240 });
		// The combos are filled when the control loads, so the areas go in after that.
		areaManager.Load += delegate { areaManager.InitAreaManager(info); };

		Application.Run(form);
	}
}
