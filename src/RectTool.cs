using System.Windows.Forms;

/// <summary>
/// Draws a new area from the point where the left button goes down to the point where it comes up.
/// </summary>
public class RectTool : DrawTool
{
	// The area being drawn, null while no button is down.
	private RectObject newObject;

	/// <summary>
	/// Adds the object as the newest one and selects it. The others stay as they are.
	/// </summary>
	public override void AddNewObject(AreaManager.DrawingArea drawArea, RectObject rectObj)
	{
		drawArea.RectObjList.Add(rectObj);
		rectObj.Selected = true;
	}

	public override void OnMouseDown(AreaManager.DrawingArea drawArea, MouseEventArgs e)
	{
		drawArea.RectObjList.UnselectAll();
		newObject = new RectObject(e.X, e.Y, 0, 0, drawArea.Undefined, drawArea.Portrait,
			drawArea.PageWidth, drawArea.PageHeight);
		AddNewObject(drawArea, newObject);
		drawArea.Refresh();
	}

	public override void OnMouseMove(AreaManager.DrawingArea drawArea, MouseEventArgs e)
	{
		if (e.Button != MouseButtons.Left || newObject == null)
			return;

		// Handle 5 is the lower right corner.
		newObject.MoveHandleTo(e.Location, 5);
		drawArea.Refresh();
	}

	/// <summary>
	/// A press with no drag leaves an empty area, which is removed again.
	/// </summary>
	public override void OnMouseUp(AreaManager.DrawingArea drawArea, MouseEventArgs e)
	{
		if (newObject == null)
			return;

		newObject.Normalize();
		if (newObject.rectangle.Width == 0 || newObject.rectangle.Height == 0)
			drawArea.RectObjList.DeleteLastAddedObject();
		newObject = null;
		drawArea.Refresh();
	}
}
