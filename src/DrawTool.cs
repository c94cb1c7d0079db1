using System.Windows.Forms;

/// <summary>
/// Base for drawing tools. Every hook does nothing, so a tool overrides only the events it handles.
/// </summary>
public class DrawTool
{
	/// <summary>
	/// Constructor.
	/// </summary>
	public DrawTool()
	{
	}

	/// <summary>
	/// This function will add a new object to the drawing area.
	/// </summary>
	/// <param name="drawArea">The drawing area to add to.</param>
	/// <param name="rectObj">The object definition.</param>
	public virtual void AddNewObject(AreaManager.DrawingArea drawArea, RectObject rectObj)
	{

	}
	public virtual void OnMouseUp(AreaManager.DrawingArea drawArea, MouseEventArgs e)
	{

	}

	public virtual void OnMouseDown(AreaManager.DrawingArea drawArea, MouseEventArgs e)
	{

	}

	public virtual void OnMouseMove(AreaManager.DrawingArea drawArea, MouseEventArgs e)
	{

	}

}
