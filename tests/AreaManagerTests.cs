/*
 * Drives the control through its public methods, its combos, its toolstrip and mouse events on the
 * drawing area, then checks the areas, labels, cursors and pixels. Paper of 1006 by 640 units
 * loads as a 251 by 160 drawing area, so area coordinates are quarter scale. The newest area is at
 * index 0.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AreaManager;
using Xunit;

// Each test puts the control on a shown form, as a host does, and works it through its public
// methods, its combos, its toolstrip and mouse events on the drawing area.
public class AreaManagerTests : IDisposable
{
	readonly Form form = new Form();
	readonly AreaManagerControl control = new AreaManagerControl();
	readonly DrawingArea area;

	public AreaManagerTests()
	{
		form.ClientSize = new Size(540, 300);
		form.Controls.Add(control);
		// Showing the form raises the control's Load event, which fills the combos and sets the
		// defaults the first test checks.
		form.Show();
		Application.DoEvents();
		area = Find<DrawingArea>("drawingArea1");
	}

	public void Dispose()
	{
		form.Dispose();
	}

	T Find<T>(string name) where T : Control
	{
		// Searches all descendants. Single throws unless exactly one control has the name.
		return (T)control.Controls.Find(name, true).Single();
	}

	string Label(string name)
	{
		// The labels change on idle, so idle is raised before reading.
		Application.RaiseIdle(EventArgs.Empty);
		return Find<Label>(name).Text;
	}

	void ClickTool(string toolTip)
	{
		Find<ToolStrip>("toolStripDrawTools").Items.Cast<ToolStripItem>()
			.Single(i => i.ToolTipText == toolTip).PerformClick();
	}

	void Mouse(string what, int x, int y, MouseButtons button = MouseButtons.Left)
	{
		// Calls the protected OnMouseDown, OnMouseMove or OnMouseUp through reflection, so the
		// drawing area's handlers run without real input.
		typeof(Control).GetMethod("OnMouse" + what, BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(area, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
	}

	void Click(int x, int y)
	{
		Mouse("Down", x, y);
		Mouse("Up", x, y);
	}

	void Drag(int x1, int y1, int x2, int y2)
	{
		Mouse("Down", x1, y1);
		// The midpoint move makes a drag take two steps, which exercises the per-step deltas of
		// moving and resizing.
		Mouse("Move", (x1 + x2) / 2, (y1 + y2) / 2);
		Mouse("Move", x2, y2);
		Mouse("Up", x2, y2);
	}

	List<Rectangle> Areas()
	{
		return area.RectObjList.RectList.Select(o => o.rectangle).ToList();
	}

	Color Pixel(int x, int y)
	{
		using (Bitmap bmp = new Bitmap(area.Width, area.Height))
		{
			area.DrawToBitmap(bmp, new Rectangle(0, 0, area.Width, area.Height));
			// DrawToBitmap renders what the area paints, so colours can be checked at drawing-area
			// coordinates.
			return bmp.GetPixel(x, y);
		}
	}

	/// <summary>
	/// Takes groups of left, top, width and height in paper units.
	/// </summary>
	void Load(int orientation, params int[] ltwh)
	{
		AreaManagerInfo info = new AreaManagerInfo();
		info.Orientation = orientation;
		info.PaperWidth = 1006;
		info.PaperHeight = 640;
		info.Areas = new List<AreaInfo>();
		for (int i = 0; i < ltwh.Length; i += 4)
			info.Areas.Add(new AreaInfo { left = ltwh[i], top = ltwh[i + 1], width = ltwh[i + 2], height = ltwh[i + 3] });
		control.InitAreaManager(info);
	}

	[Fact]
	public void LoadFillsCombosFromStringTableAndShowsZero()
	{
		ComboBox orientation = Find<ComboBox>("cmbOrientation"), units = Find<ComboBox>("cmbUnits");
		Assert.Equal(new object[] { "Landscape", "Portrait" }, orientation.Items.Cast<object>());
		Assert.Equal(new object[] { "Inches", "mm" }, units.Items.Cast<object>());
		Assert.Equal("Landscape", orientation.Text);
		Assert.Equal("Inches", units.Text);
		Assert.Equal("0.00", Label("lblXDim"));
		Assert.Equal(DrawingArea.DrawToolType.Pointer, area.activeTool);
		Assert.Equal(new[] { "Select to move or resize area", "Select to draw area", "Select to delete selected area" },
			Find<ToolStrip>("toolStripDrawTools").Items.Cast<ToolStripItem>().Select(i => i.ToolTipText));
	}

	[Fact]
	public void InitAreaManagerLoadsAreasAtQuarterScaleUnselected()
	{
		Load(0, 40, 40, 400, 200, 520, 320, 360, 240);
		// Areas load in quarter-scale units, for example 40,40,400,200 becomes 10,10,100,50. The
		// area loaded last comes first in the list.
		Assert.Equal(new[] { new Rectangle(130, 80, 90, 60), new Rectangle(10, 10, 100, 50) }, Areas());
		Assert.DoesNotContain(area.RectObjList.RectList, o => o.Selected);
		Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), Pixel(50, 30).ToArgb());

		control.RestoreDefaults();
		Load(1, 40, 600, 200, 300);
		// Portrait swaps the paper to 160 by 251.
		Assert.Equal(new Size(160, 251), area.Size);
		Assert.Equal(new Size(160, 251), new Size(area.PageWidth, area.PageHeight));
		Assert.Equal(new Rectangle(10, 150, 50, 75), Areas().Single());
		Assert.True(area.RectObjList.RectList[0].Portrait);
	}

	[Fact]
	public void InitAreaManagerRefusesAnotherType()
	{
		// Any argument other than an AreaManagerInfo, here a Rectangle, must fail with
		// InvalidCastException.
		Assert.Throws<InvalidCastException>(() => control.InitAreaManager(new Rectangle()));
	}

	[Fact]
	public void OrientationTurnsPaperAndAreasAndBack()
	{
		Load(0, 40, 80, 400, 200);
		ComboBox orientation = Find<ComboBox>("cmbOrientation");
		orientation.SelectedIndex = 1;
		Assert.Equal(new Size(160, 251), area.Size);
		// Turning the paper swaps x with y and width with height: 10,20,100,50 becomes
		// 20,10,50,100. Turning it back restores the original.
		Assert.Equal(new Rectangle(20, 10, 50, 100), Areas().Single());
		orientation.SelectedIndex = 0;
		Assert.Equal(new Size(251, 160), area.Size);
		Assert.Equal(new Rectangle(10, 20, 100, 50), Areas().Single());
		Assert.False(area.RectObjList.RectList[0].Portrait);
	}

	[Fact]
	public void RestoreDefaultsClearsAreasAndResetsCombos()
	{
		Load(1, 40, 40, 400, 200);
		Find<ComboBox>("cmbUnits").SelectedIndex = 1;
		area.RectObjList.SelectAll();
		Assert.NotEqual("0.00", Label("lblXDim"));
		control.RestoreDefaults();
		Assert.Empty(Areas());
		Assert.Equal(new Size(251, 160), area.Size);
		Assert.Equal("Landscape", Find<ComboBox>("cmbOrientation").Text);
		Assert.Equal("Inches", Find<ComboBox>("cmbUnits").Text);
		// Read without raising idle, so RestoreDefaults must reset the label itself.
		Assert.Equal("0.00", Find<Label>("lblXDim").Text);
	}

	[Fact]
	public void RectToolDrawsFromPressToReleaseAndDropsAClick()
	{
		ClickTool("Select to draw area");
		Drag(20, 30, 60, 70);
		Drag(120, 100, 90, 80);
		// The second drag runs up and to the left, from 120,100 to 90,80, and is normalized to
		// 90,80,30,20. Only the newest area stays selected.
		Assert.Equal(new[] { new Rectangle(90, 80, 30, 20), new Rectangle(20, 30, 40, 40) }, Areas());
		Assert.True(area.RectObjList.RectList[0].Selected);
		Assert.False(area.RectObjList.RectList[1].Selected);

		// A press and release with no move gives an empty area, which is dropped again.
		Click(200, 20);
		Assert.Equal(2, Areas().Count);
	}

	[Fact]
	public void PointerSelectsMovesAndClearsSelection()
	{
		Load(0, 40, 40, 400, 200, 520, 320, 360, 240);
		ClickTool("Select to move or resize area");
		Click(20, 20);
		Assert.True(area.RectObjList.RectList[1].Selected);
		Assert.False(area.RectObjList.RectList[0].Selected);

		Drag(20, 20, 30, 25);
		// Each drag moves the area by the mouse step, here 10 right and 5 down.
		Assert.Equal(new Rectangle(20, 15, 100, 50), Areas()[1]);
		// Dragging 130 to the left stops at the paper edge, x 0, and the unselected area stays
		// where it is.
		Drag(30, 25, -100, 25);
		Assert.Equal(new Rectangle(0, 15, 100, 50), Areas()[1]);
		Assert.Equal(new Rectangle(130, 80, 90, 60), Areas()[0]);

		Click(200, 10);
		Assert.DoesNotContain(area.RectObjList.RectList, o => o.Selected);
	}

	[Fact]
	public void PointerResizesByHandleWithItsCursor()
	{
		Load(0, 40, 40, 400, 200);
		ClickTool("Select to move or resize area");
		Click(50, 30);
		Mouse("Move", 110, 60, MouseButtons.None);
		Assert.Equal(Cursors.SizeNWSE, area.Cursor);
		Mouse("Move", 60, 10, MouseButtons.None);
		Assert.Equal(Cursors.SizeNS, area.Cursor);
		Mouse("Move", 200, 100, MouseButtons.None);
		Assert.Equal(Cursors.Default, area.Cursor);

		// The drag starts on the lower right handle. The right edge stops at the paper width, 10
		// plus 241 is 251, and the bottom follows to 140.
		Drag(110, 60, 300, 140);
		Assert.Equal(new Rectangle(10, 10, 241, 130), Areas().Single());
		// The upper left handle is dragged below the bottom edge at 140. The top stops at the
		// paper height of 160, and after normalizing the area spans 140 to 160 and 60 to 251.
		Drag(10, 10, 60, 200);
		Assert.Equal(new Rectangle(60, 140, 191, 20), Areas().Single());
	}

	[Fact]
	public void PointerBoxSelectsTheAreasItTouches()
	{
		Load(0, 40, 40, 400, 200, 520, 320, 360, 240, 880, 40, 80, 80);
		ClickTool("Select to move or resize area");
		// The box runs from 100,50 to 240,150. It overlaps the middle area and the lower right
		// corner of the first one, but not the small area at y 10 to 30.
		Drag(240, 150, 100, 50);
		Assert.Equal(new[] { false, true, true }, area.RectObjList.RectList.Select(o => o.Selected));
		// Dragging one of the selected areas moves them all.
		Drag(150, 100, 150, 90);
		Assert.Equal(new[] { new Rectangle(220, 10, 20, 20), new Rectangle(130, 70, 90, 60), new Rectangle(10, 0, 100, 50) }, Areas());
	}

	[Fact]
	public void DeleteRemovesOnlySelectedAreas()
	{
		Load(0, 40, 40, 400, 200, 520, 320, 360, 240);
		ClickTool("Select to move or resize area");
		Click(150, 100);
		ClickTool("Select to delete selected area");
		Assert.Equal(new Rectangle(10, 10, 100, 50), Areas().Single());
	}

	[Fact]
	public void LabelsShowSelectedAreaInInchesAndMm()
	{
		Load(0, 40, 40, 300, 600);
		area.RectObjList.SelectAll();
		// The numbers fit 300 paper units to the inch: a width of 300 shows 1.00, an offset of 40
		// shows 0.13, and 40 in mm shows 3.39.
		Assert.Equal("1.00", Label("lblXDim"));
		Assert.Equal("2.00", Label("lblYDim"));
		Assert.Equal("0.13", Label("lblXOffset"));
		Find<ComboBox>("cmbUnits").SelectedIndex = 1;
		Assert.Equal("25.40", Label("lblXDim"));
		Assert.Equal("3.39", Label("lblYOffset"));
		area.RectObjList.UnselectAll();
		Assert.Equal("0.00", Label("lblYDim"));
		// Once its form is closed, idle no longer reaches the disposed control.
		Label xDim = Find<Label>("lblXDim");
		area.RectObjList.SelectAll();
		form.Dispose();
		Application.RaiseIdle(EventArgs.Empty);
		Assert.Equal("0.00", xDim.Text);
	}

	[Fact]
	public void DisableShowsCardPictureAndBlocksInput()
	{
		Load(0, 40, 40, 400, 200);
		Bitmap card = new Bitmap(20, 10);
		using (Graphics g = Graphics.FromImage(card))
		{
			g.FillRectangle(Brushes.Red, 0, 0, 10, 10);
			g.FillRectangle(Brushes.Blue, 10, 0, 10, 10);
		}

		// Disabling paints the areas white where they are black when enabled. Label() raises idle
		// so the change shows.
		control.DisableAreaManager(true);
		Label("lblXDim");
		Assert.False(area.Enabled);
		Assert.False(Find<ToolStrip>("toolStripDrawTools").Enabled);
		Assert.False(Find<ComboBox>("cmbOrientation").Enabled || Find<ComboBox>("cmbUnits").Enabled);
		Assert.Equal(Color.White.ToArgb(), Pixel(50, 30).ToArgb());

		control.SetMagStripe(true, card);
		// The card picture is red on its left half and blue on its right half. In portrait it is
		// turned, so red lands at the bottom and blue at the top.
		Assert.Equal(Color.Red.ToArgb(), Pixel(20, 80).ToArgb());
		Find<ComboBox>("cmbOrientation").SelectedIndex = 1;
		Assert.Equal(Color.Red.ToArgb(), Pixel(80, 240).ToArgb());
		Assert.Equal(Color.Blue.ToArgb(), Pixel(80, 10).ToArgb());
		Bitmap smartCard = new Bitmap(10, 10);
		using (Graphics g = Graphics.FromImage(smartCard))
			g.Clear(Color.Lime);
		control.SetSmartCard(true, smartCard);
		// Switching on the smart card turns the mag stripe off.
		Assert.False(area.MagStripe);
		Assert.Equal(Color.Lime.ToArgb(), Pixel(80, 120).ToArgb());

		control.DisableAreaManager(false);
		Label("lblXDim");
		Assert.True(area.Enabled && Find<ToolStrip>("toolStripDrawTools").Enabled);
		Assert.Equal(Color.Black.ToArgb(), Pixel(30, 50).ToArgb());
	}

	[Fact]
	public void UndefinedPaintsBlackPaperAndWhiteAreas()
	{
		Load(0, 40, 40, 400, 200);
		// In undefined mode the paper is black and the areas are white, including an area drawn
		// afterwards.
		control.SetUndefined(true);
		ClickTool("Select to draw area");
		Drag(150, 100, 200, 140);
		Assert.Equal(Color.Black.ToArgb(), Pixel(130, 30).ToArgb());
		Assert.Equal(Color.White.ToArgb(), Pixel(50, 30).ToArgb());
		Assert.Equal(Color.White.ToArgb(), Pixel(175, 130).ToArgb());
	}
}
