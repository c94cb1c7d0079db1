/*
 * Holds the rectangles in one list, newest at index 0, and applies drawing, selection, deletion
 * and rotation to all of them. Count is copied from the list after each add or removal, so it
 * stays in step only through these methods.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

    public class RectObjectList
    {
		public List<RectObject> RectList;
		public int Count;

		public RectObjectList()
		{
			RectList = new List<RectObject>();
			Count = 0;
		}

		public void Draw(Graphics g)
		{
			// Iterating from the end paints the newest object, at index 0, last and therefore on
			// top. Each tracker is painted right after its own object, so newer objects can cover
			// older trackers.
			for (int i = RectList.Count - 1; i >= 0; i--)
			{
				RectObject obj = RectList[i];
				obj.Draw(g);
				if (obj.Selected)
					obj.DrawTracker(g);
			}
		}

		public bool Clear()
		{
			bool returnValue = (RectList.Count > 0);
			RectList.Clear();
			Count = 0;
			return returnValue;
		}

		// I.e. subscript
		public RectObject op_Subscript(int index)
		{
			if (index >= 0 && index < RectList.Count)
				return RectList[index];
			return null;
		}

		public void Add(RectObject obj)
		{
			RectList.Insert(0, obj);
			Count = RectList.Count;
		}

		public void RemoveAt(int index)
		{
			RectList.RemoveAt(index);
			Count = RectList.Count;
		}

		public void DeleteLastAddedObject()
		{
			// Index 0 holds the newest object because Add inserts at the front.
			if (RectList.Count > 0)
				RectList.RemoveAt(0);
			Count = RectList.Count;
		}

		public void SelectInRectangle(Rectangle rectangle)
		{
			UnselectAll();
      for (int i = 0; i < RectList.Count; i++)
			{
				RectObject obj = RectList[i];
				if (obj.IntersectsWith(rectangle))
					obj.Selected = true;
			}
		}

		public void UnselectAll()
		{
			for (int i = 0; i < RectList.Count; i++)
			   RectList[i].Selected = false;
		}

		public void UndefineArea(bool bUndefine)
		{
			for (int i = 0; i < RectList.Count; i++)
			{
			   RectList[i].Undefined = bUndefine;
			}
		}

		public void SelectAll()
		{
			for (int i = 0; i < RectList.Count; i++)
			   RectList[i].Selected = true;
		}

		public bool DeleteSelection()
		{
			bool anyDeleted = false;
			// Walking backward means a removal never shifts an index still to be visited.
			for (int i = RectList.Count - 1; i >= 0; i--)
			   if (RectList[i].Selected)
			   {
				  RectList.RemoveAt(i);
				  anyDeleted = true;
			   }
			Count = RectList.Count;
			return anyDeleted;
		}

		public void DeleteAll()
		{
			RectList.Clear();
			Count = 0;
		}

		public void RotateLandScape(int PageWidth, int PageHeight)
		{
			RectObject aRect;

			for (int i = 0; i < RectList.Count; i++)
			{
				aRect = RectList[i];
				Rectangle currentRectangle;

				// Rectangle is a struct, so this is a copy that keeps the old values while X and Y
				// are overwritten. Without it, the next line would read the new X. The rectangle
				// is mirrored across its diagonal: (10, 20, 30, 5) becomes (20, 10, 5, 30).
				currentRectangle = aRect.rectangle;
				aRect.rectangle.X = currentRectangle.Y;
				aRect.rectangle.Y = currentRectangle.X;
				aRect.rectangle.Width = currentRectangle.Bottom - currentRectangle.Y;
				aRect.rectangle.Height = currentRectangle.Right - currentRectangle.X;
				aRect.Portrait = false;
				aRect.PageWidth = PageWidth;
				aRect.PageHeight = PageHeight;
			}
		}

		/// <summary>
		/// Applies the same transform as RotateLandScape and differs only in the Portrait flag it
		/// sets.
		/// </summary>
		public void RotatePortrait(int PageWidth, int PageHeight)
		{
			RectObject aRect;

			for (int i = 0; i < RectList.Count; i++)
			{
			   aRect = RectList[i];
				Rectangle currentRectangle;
				currentRectangle = aRect.rectangle;
				aRect.rectangle.Y = currentRectangle.X;
				aRect.rectangle.X = currentRectangle.Y;
				aRect.rectangle.Width = currentRectangle.Bottom - currentRectangle.Y;
				aRect.rectangle.Height = currentRectangle.Right - currentRectangle.X;
				aRect.Portrait = true;
				aRect.PageWidth = PageWidth;
				aRect.PageHeight = PageHeight;
			}
		}
    }
