using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace AreaManager
{
	/// <summary>
	/// Left-button mouse events go to the tool in tools that activeTool selects. Painting shows
	/// either the areas or, when Disabled, a card picture.
	/// </summary>
	public class DrawingArea : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The values index tools. NumberOfDrawTools equals the number of tools.
		/// </summary>
		public enum DrawToolType
		{
			Pointer,
			Rectangle,
			NumberOfDrawTools
		}

		public DrawToolType	activeTool;
		
		public readonly RectObjectList	RectObjList;

		public bool Undefined;
		public bool Disabled;
		public bool Portrait;
		public int PageWidth;
		public int PageHeight;
		public bool MagStripe;
		public bool SmartCard;

		public Image imgMagStripe;
		public Image imgSmartCard;
    
		public Image imgMagStripePort;
		public Image imgSmartCardPort;

		public DrawTool[]		tools;

		//
		// Required designer variable.
		//
		private System.ComponentModel.Container components = null;
		private Point ptStart;
		private Point ptEnd;
		private Rectangle SelectRect;
		private bool bMousePressed;

		// constructor 
		public DrawingArea(int PaperWidth, int PaperHeight)
		{
			RectObjList = new RectObjectList();
			bool initialized = false;
			
			try 
			{
				PageWidth = PaperWidth;
				PageHeight = PaperHeight;
				InitializeComponent();
				initialized = true;
			}
			finally 
			{
				if (!initialized)
					base.Dispose(true);
			}
		}

		/// <summary>
		///Clean up any resources being used.
		/// </summary>
		private void DisposeComponents()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		#region Component Designer generated code

		//
		//Required method for Designer support - do not modify
		//the contents of this method with the code editor.
		//
		private void InitializeComponent()
		{
			Portrait = false;
			Undefined = false;
			Disabled = false;
			MagStripe = false;
			SmartCard = false;

			imgMagStripe = null;
			imgSmartCard = null;

			this.SuspendLayout();
			activeTool = DrawingArea.DrawToolType.Rectangle;
			tools = new DrawTool[2];
			tools[0] = new PointerTool();
			tools[1] = new RectTool();
			bMousePressed = false;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "DrawingArea";
			this.Size = new System.Drawing.Size(237, 225);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DrawingArea_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawingArea_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DrawingArea_MouseUp);
			this.Paint += new PaintEventHandler(DrawingArea_Paint);
			this.ResumeLayout(false);
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			UpdateStyles();
		}
		#endregion
		//
		// This is a handler for the mouse move event.
		// Once we have established the active tool by
		// trapping the mouse down event, we farm
		// mouse move off to the delegated tool.
		//
		private void DrawingArea_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Moves with the right or middle button only reset the cursor. Left drags and plain
			// hovering reach the tool.
			if (e.Button != MouseButtons.Left && e.Button != MouseButtons.None)
				Cursor = Cursors.Default;
			else
				tools[(int)activeTool].OnMouseMove(this,e); 
		}

		//
		// This is a handler for the mouse down event. We
		// trap the mouse down so that when the user presses
		// the mouse just once over the drawing area, we 
		// can pass the event off to the tool delegate to
		// handle.
		//
		private void DrawingArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				tools[(int)activeTool].OnMouseDown(this,e);
			}
		}

		private void DrawingArea_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				tools[(int)activeTool].OnMouseUp(this,e);
			}			
		}

		//
		// This is a handler for the paint event. If this is called
		// we assume we are re-drawing an exposed area of the window.
		//
		private void DrawingArea_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			SolidBrush brush;
			Image cardImage;

			if (Disabled)
			{
				if (SmartCard)
				{
					if (Portrait)
						cardImage = imgSmartCardPort;
					else
						cardImage = imgSmartCard;

					e.Graphics.DrawImage(cardImage, this.ClientRectangle);
				}
				else if (MagStripe)
				{
					if (Portrait)
						cardImage = imgMagStripePort;
					else
						cardImage = imgMagStripe;

					e.Graphics.DrawImage(cardImage, this.ClientRectangle);
				}
				else
				{
					brush = new SolidBrush(Color.White);
					e.Graphics.FillRectangle(brush, this.ClientRectangle);
					brush.Dispose();
				}
			}
			else
			{
			    // An undefined surface gets a black background under the areas.
			    if (Undefined)
			    {
				   brush = new SolidBrush(Color.Black);
			    }
			    else
			    {
				   brush = new SolidBrush(Color.White);
			    }

				e.Graphics.FillRectangle(brush, this.ClientRectangle);
				brush.Dispose();

				RectObjList.Draw(e.Graphics);
			}
		}

		/// <summary>
		/// Only the surface's own size changes. Existing areas keep their page size until rotated.
		/// </summary>
		public void SetPaperSize(int PaperWidth, int PaperHeight)
		{
			PageWidth = PaperWidth;
			PageHeight = PaperHeight;
		}

		public int GetPaperWidth()
		{
			return PageWidth;
		}

		public int GetPaperHeight()
		{
			return PageHeight;
		}

		/// <summary>
		/// The base Dispose sits in finally so it still runs if disposing components throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeComponents();
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
				base.Dispose(disposing);
		}
	}
}
