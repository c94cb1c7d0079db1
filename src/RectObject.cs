/*
 * Keeps one filled rectangle on a page of PageWidth by PageHeight and supplies what a drawing tool
 * needs to edit it: eight grab handles, hit testing, clamped moves and handle drags. Draw fills a
 * normalized copy of the rectangle, so a rectangle left with negative size by MoveHandleTo still
 * paints; Normalize makes that permanent. HitTest, DrawTracker, GetHandleRectangle and GetHandle
 * all work from the same handle numbering, 1 to 8 clockwise from the upper left.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class RectObject
{
	public int HandleCount;
	public bool Selected;
	public bool Undefined;
	public bool Portrait;
	public int PageWidth;
	public int PageHeight;

	public Color color;
	public int PenWidth;
	public Rectangle rectangle;


	public RectObject(int x, int y, int width, int height, bool bUndefined, bool bPortrait, int nPageWidth, int nPageHeight)
	{
		Undefined = bUndefined;
		Portrait = bPortrait;
		PageWidth = nPageWidth;
		PageHeight = nPageHeight;
		rectangle.X = x;
		rectangle.Y = y;
		rectangle.Width = width;
		rectangle.Height = height;
		HandleCount = 8;
		Selected = false;

		color = Color.Black;
		PenWidth = 2;
	}

	/// <summary>
	/// Leaves rectangle at its zero default and uses a fixed page size of 251 by 160.
	/// </summary>
	public RectObject()
	{
		HandleCount = 8;
		Selected = false;
		Undefined = false;
		PageWidth = 251;
		PageHeight = 160;

		color = Color.Black;
		PenWidth = 2;
	}

	public void Draw(Graphics g)
	{
		// Draw the rectangle

		SolidBrush rectBrush;

		// Undefined areas fill white and all others black.
		if (Undefined)		// I.e., NonColor
		{
			rectBrush = new SolidBrush(Color.White);
		}
		else
		{
			rectBrush = new SolidBrush(Color.Black);
		}

		g.FillRectangle(rectBrush, GetNormalizedRectangle(rectangle));
		rectBrush.Dispose();
	}

	public void DrawRectangle(int x, int y, int width, int height)
	{
		rectangle.X = x;
		rectangle.Y = y;
		rectangle.Width = width;
		rectangle.Height = height;
	}

	public void SetRectangle(int x, int y, int width, int height)
	{
		rectangle.X = x;
		rectangle.Y = y;
		rectangle.Width = width;
		rectangle.Height = height;
	}

	/// <summary>
	/// Clamps the move at the left and top edges but cancels it at the right and bottom. For
	/// example, X=5 with deltaX=-10 becomes deltaX=-5 and lands at X=0. With PageWidth 251, X=200,
	/// Width=40 and deltaX=15, the moved Right would be 255, so deltaX becomes 0 and the rectangle
	/// stays at X=200.
	/// </summary>
	public void Move(int deltaX, int deltaY)
	{
		Rectangle rect = rectangle;


		if (rect.X + deltaX <= 0)
		{
				deltaX = -rect.X;
		}

		if (rect.Y + deltaY <= 0)
		{
				deltaY = -rect.Y;
		}

		rect.X = rect.X + deltaX;
		rect.Y = rect.Y + deltaY;

		// The test uses the shifted copy, so a step that would put the edge at or past the page
		// limit is dropped entirely rather than shortened.
		if (rect.Right >= PageWidth)
		{
				deltaX = 0;
		}
		if (rect.Bottom >= PageHeight)
		{
				deltaY = 0;
		}

		rectangle.X = rectangle.X + deltaX;
		rectangle.Y = rectangle.Y + deltaY;
	}

	public Rectangle GetHandleRectangle(int handleNumber)
	{
		Point point = GetHandle(handleNumber);
		// Gives a 7 by 7 box centered on the handle point, covering three pixels on each side.
		return new Rectangle(point.X - 3, point.Y - 3, 7, 7);
	}

	public Point GetHandle(int handleNumber)
	{
		int x, y, xCenter, yCenter;

		// Integer division rounds the midpoint down, so a width of 9 puts the center handle at
		// X+4.
		xCenter = rectangle.X + rectangle.Width / 2;
		yCenter = rectangle.Y + rectangle.Height / 2;

		x = rectangle.X;
		y = rectangle.Y;

		// A number outside 1 to 8 matches no case and returns the upper-left corner.
		switch (handleNumber - 1)
		{
			case 0:		// UpperLeft
				x = rectangle.X;
				y = rectangle.Y;
				break;
			case 1:		// UpperCenter
				x = xCenter;
				y = rectangle.Y;
				break;
			case 2:		// UpperRight
				x = rectangle.Right;
				y = rectangle.Y;
				break;
			case 3:		// MiddleRight
				x = rectangle.Right;
				y = yCenter;
				break;
			case 4:		// LowerRight
				x = rectangle.Right;
				y = rectangle.Bottom;
				break;
			case 5:		// LowerCenter
				x = xCenter;
				y = rectangle.Bottom;
				break;
			case 6:		// LowerLeft
				x = rectangle.X;
				y = rectangle.Bottom;
				break;
			case 7:		// MiddleLeft
				x = rectangle.X;
				y = yCenter;
				break;
		}

		return new Point(x, y);
	}

	/// <summary>
	/// Returns a handle number 1 to 8, 0 for inside the body, or -1 for outside. Handles are
	/// tested only when selected, before the body and in number order. Their boxes reach 3 pixels
	/// outside the rectangle, so a point just outside can still hit a handle.
	/// </summary>
	public int HitTest(Point point)
	{
		int i;
		int Hit;

		if (Selected)
		{
			for (i = 1; i <= HandleCount; i++)
			{
				if (GetHandleRectangle(i).Contains( point ) )
				{
					return i;
				}
			}
		}

		Hit = 0;

		// Rectangle.Contains includes the left and top edges but not the right and bottom ones.
		if (!rectangle.Contains( point ))
		{
			Hit = -1;
		}

		return Hit;
	}

	public void DrawTracker(Graphics g)
	{
		int i;

		SolidBrush brush;

		// Handles are painted only for a selected object, over the filled body, using the same
		// boxes HitTest checks.
		if (Selected)
		{
			brush = new SolidBrush(Color.Blue);

			for (i = 1; i <= HandleCount; i++)
			{
				g.FillRectangle(brush, GetHandleRectangle(i));
			}
			brush.Dispose();
		}
	}

	public bool PointInObject(Point point)
	{
		return rectangle.Contains( point );
	}

	public bool IntersectsWith(Rectangle rectangle1)
	{
		return rectangle.IntersectsWith(rectangle1);
	}

	public void Normalize()
	{
		rectangle = GetNormalizedRectangle(rectangle);
	}

	public void MoveHandleTo(Point point, int handleNumber)
	{
		int left = rectangle.Left;
		int top = rectangle.Top;
		int right = rectangle.Right;
		int bottom = rectangle.Bottom;

		// The point is first clamped to the range 0 to PageWidth and 0 to PageHeight inclusive, so
		// an edge may sit exactly on the page limit.
		if (point.X < 0)
			point.X = 0;

		if (point.Y < 0)
			point.Y = 0;

		if (point.X >= PageWidth)
		point.X = PageWidth;

		if (point.Y >= PageHeight)
				point.Y = PageHeight;

		// Only the edges the handle controls are moved. Dragging past the opposite edge gives a
		// negative size: with X=10 and Width=20, dragging handle 8 to x=40 gives X=40 and
		// Width=-10. An unknown handle number rebuilds the rectangle unchanged.
		switch (handleNumber - 1)
		{
			case 0:		// UpperLeft

				if (point.X < 0)
					point.X = 0;

				if (point.Y < 0)
					point.Y = 0;

				left = point.X;
				top = point.Y;
				break;

			case 1:		// UpperCenter
				if (point.Y < 0)
					point.Y = 0;

				top = point.Y;
				break;

			case 2:		// UpperRight

				if (point.Y < 0)
					point.Y = 0;

				if (point.X >= PageWidth)
					point.X = PageWidth;

				right = point.X;
				top = point.Y;
				break;
			case 3:		// MiddleRight

				if (point.X >= PageWidth)
					point.X = PageWidth;

				right = point.X;
				break;

			case 4:		// LowerRight

				if (point.X >= PageWidth)
					point.X = PageWidth;

				if (point.Y >= PageHeight)
					point.Y = PageHeight;

				right = point.X;
				bottom = point.Y;
				break;

			case 5:		// LowerCenter
				if (point.Y >= PageHeight)
					point.Y = PageHeight;

				bottom = point.Y;
				break;

			case 6:		// LowerLeft
				if (point.X < 0)
					point.X = 0;

				if (point.Y >= PageHeight)
					point.Y = PageHeight;

				left = point.X;
				bottom = point.Y;
				break;

			case 7:		// MiddleLeft
				if (point.X < 0)
					point.X = 0;

				left = point.X;
				break;
		}
		rectangle.X = left;
		rectangle.Y = top;
		rectangle.Width = right - left;
		rectangle.Height = bottom - top;
	}

	public Cursor GetHandleCursor(int handleNumber)
	{
		// Opposite corners share a diagonal cursor and opposite side handles share a straight one.
		switch (handleNumber - 1)
		{
			case 0:		// UpperLeft
				return Cursors.SizeNWSE;
			case 1:		// UpperCenter
				return Cursors.SizeNS;
			case 2:		// UpperRight
				return Cursors.SizeNESW;
			case 3:		// MiddleRight
				return Cursors.SizeWE;
			case 4:		// LowerRight
				return Cursors.SizeNWSE;
			case 5:		// LowerCenter
				return Cursors.SizeNS;
			case 6:		// LowerLeft
				return Cursors.SizeNESW;
			case 7:		// MiddleLeft
				return Cursors.SizeWE;
			default:
				return Cursors.Default;
		}
	}

	/// <summary>
	/// Swaps edges so the width and height are never negative. X=40 with Width=-10 gives right=30,
	/// so the result is X=30 with Width=10.
	/// </summary>
	public static Rectangle GetNormalizedRectangle(Rectangle r)
	{
		int tmp;

		int bottom = r.Y + r.Height;
		int right = r.X + r.Width;

		int top = r.Y;
		int left = r.X;

		if (right < left)
		{
			tmp = right;
			right = left;
			left = tmp;
		}

		if (bottom < top)
		{
			tmp = bottom;
			bottom = top;
			top = tmp;
		}

		return new Rectangle(left, top, right-left, bottom-top);
	}

	/// <summary>
	/// Either point may be any corner, for example the drag start and current position.
	/// </summary>
	public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
	{
		int tmp;
		int right,  bottom;
		int left, top;

		bottom = p2.Y;
		right = p2.X;

		top = p1.Y;
		left = p1.X;

		if (right < left)
		{
			tmp = right;
			right = left;
			left = tmp;
		}

		if (bottom < top)
		{
			tmp = bottom;
			bottom = top;
			top = tmp;
		}

		return new Rectangle(left, top, right-left, bottom-top);
	}

	public static Rectangle GetNormalizedRectangle(int x1, int y1, int x2, int y2)
	{
		int tmp;

		if (x2 < x1)
		{
			tmp = x2;
			x2 = x1;
			x1 = tmp;
		}

		if (y2 < y1)
		{
			tmp = y2;
			y2 = y1;
			y1 = tmp;
		}

		return new Rectangle(x1, y1, x2-x1, y2-y1);
	}
}
