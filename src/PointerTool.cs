/*
 * Turns mouse events on the drawing area into selecting, moving and resizing its areas. A press
 * sets selectMode, which stays until release. Pressing a handle of any area resizes it. Pressing
 * inside an area moves the selection. Pressing empty paper starts a selection box. Moves then act
 * on that mode, and release finishes it.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Selects areas, moves the selected ones, resizes one by a handle, or selects the areas that a
/// box dragged on empty paper touches.
/// </summary>
public class PointerTool : DrawTool
{
	private enum SelectionMode
	{
		None,
		NetSelection,	// box on empty paper
		Move,
		Size
	}

	private SelectionMode selectMode = SelectionMode.None;
	private RectObject resizedObject;
	private int resizedObjectHandle;
	/// <summary>
	/// startPoint anchors the selection box. lastPoint is the previous mouse position, so each move
	/// applies only the step since the last event.
	/// </summary>
	private Point startPoint;
	private Point lastPoint;

	public override void OnMouseDown(AreaManager.DrawingArea drawArea, MouseEventArgs e)
	{
		RectObjectList list = drawArea.RectObjList;

		selectMode = SelectionMode.None;
		startPoint = e.Location;
		lastPoint = e.Location;

		// Handles first: their boxes reach outside the areas. Index 0 is the topmost area.
		for (int i = 0; i < list.RectList.Count; i++)
		{
			RectObject obj = list.RectList[i];
			int handle = obj.HitTest(e.Location);
			if (handle > 0)
			{
				selectMode = SelectionMode.Size;
				resizedObject = obj;
				resizedObjectHandle = handle;
				break;
			}
		}

		// Reached only when no handle was hit. Pressing an area that is already selected keeps the
		// whole selection, so all selected areas move together.
		if (selectMode == SelectionMode.None)
		{
			for (int i = 0; i < list.RectList.Count; i++)
			{
				RectObject obj = list.RectList[i];
				if (obj.HitTest(e.Location) == 0)
				{
					if (!obj.Selected)
					{
						list.UnselectAll();
						obj.Selected = true;
					}
					selectMode = SelectionMode.Move;
					break;
				}
			}
		}

		if (selectMode == SelectionMode.None)
		{
			list.UnselectAll();
			selectMode = SelectionMode.NetSelection;
		}

		drawArea.Refresh();
	}

	public override void OnMouseMove(AreaManager.DrawingArea drawArea, MouseEventArgs e)
	{
		// With no button down, only the cursor changes: it takes the cursor of the first handle
		// under the pointer, or the default cursor if there is none.
		if (e.Button == MouseButtons.None)
		{
			Cursor cursor = Cursors.Default;
			foreach (RectObject obj in drawArea.RectObjList.RectList)
			{
				int handle = obj.HitTest(e.Location);
				if (handle > 0)
				{
					cursor = obj.GetHandleCursor(handle);
					break;
				}
			}
			drawArea.Cursor = cursor;
			return;
		}

		if (selectMode == SelectionMode.Size)
		{
			resizedObject.MoveHandleTo(e.Location, resizedObjectHandle);
			drawArea.Refresh();
		}
		else if (selectMode == SelectionMode.Move)
		{
			foreach (RectObject obj in drawArea.RectObjList.RectList)
				if (obj.Selected)
					obj.Move(e.X - lastPoint.X, e.Y - lastPoint.Y);
			drawArea.Refresh();
		}

		lastPoint = e.Location;
	}

	public override void OnMouseUp(AreaManager.DrawingArea drawArea, MouseEventArgs e)
	{
		if (selectMode == SelectionMode.Size)
		{
			// A handle can be dragged past the opposite edge. Normalize at release turns the
			// result back into an ordinary rectangle.
			resizedObject.Normalize();
			resizedObject = null;
		}
		else if (selectMode == SelectionMode.NetSelection)
		{
			// The box runs from press to release and is normalized, so a drag up and to the left
			// selects the same areas as one down and to the right.
			drawArea.RectObjList.SelectInRectangle(RectObject.GetNormalizedRectangle(startPoint, e.Location));
		}

		selectMode = SelectionMode.None;
		drawArea.Refresh();
	}
}
