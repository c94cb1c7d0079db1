/*
 * A WinForms user control for viewing and editing rectangular areas on a sheet drawn at reduced
 * scale. InitAreaManager unboxes an AreaManagerInfo, sets orientation, units and paper size,
 * divides each area's coordinates by Scale and adds them to the DrawingArea. The orientation combo
 * later swaps paper width and height and rotates the existing rectangles to match. The Load
 * handler fills both combos and hooks UpdateControls to Application.Idle; from then on it syncs
 * enabled state from DisableControls and shows the first selected rectangle's size and offset in
 * inches or millimetres.
 */
using System;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Soap;

namespace AreaManager
{
public partial class AreaManagerControl : UserControl
{
	// Required designer variable.
	private System.ComponentModel.Container components = null;

/// <summary>
/// Scale divides full-size paper units into on-screen pixels and is set to 4 in
/// InitializeComponent, Load and RestoreDefaults; SelOrientation and SelUnits are combo indices (0
/// landscape, 1 portrait; 0 inches, 1 mm, by the order Load adds the items).
/// </summary>
protected int SelOrientation, SelUnits, Scale;
/// <summary>
/// Full-size paper, 1006 by 640 by default; with integer division by Scale 4 this gives 251 by 160,
/// the drawing area's designed size.
/// </summary>
protected int PaperWidth, PaperHeight;
protected bool DisableControls = false;
protected bool UndefinedArea = false;

    private Infragistics.Win.Misc.UltraButton btnSelect;
    private Infragistics.Win.Misc.UltraButton btnAddRect;
    private DrawingArea drawingArea1;
    private Infragistics.Win.Misc.UltraButton btnDelete;
    private Infragistics.Win.Misc.UltraButton btnRotate;
    private System.Windows.Forms.ComboBox cmbOrientation;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ComboBox cmbUnits;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.ToolStrip toolStripDrawTools;
    private System.Windows.Forms.ToolStripButton toolStripBtnPointer;
    private System.Windows.Forms.ToolStripButton toolStripBtnAddRect;
    private System.Windows.Forms.ToolStripButton toolStripBtnDelRect;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label lblXDim;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label lblXOffset;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label lblYDim;
    private System.Windows.Forms.Label lblYOffset;

	/// <summary>
	/// areaInfo must be a boxed AreaManagerInfo or the cast throws. Areas are appended to the
	/// current rectangle list, which is not emptied here.
	/// </summary>
	public void InitAreaManager(ValueType areaInfo)
    {
		AreaManagerInfo amInfo = (AreaManagerInfo)areaInfo;
		// Changing SelectedIndex raises cmbOrientation_SelectedIndexChanged, which may resize the
		// surface and rotate existing rectangles before the explicit sizing below.
		cmbOrientation.SelectedIndex = amInfo.Orientation;
		SelOrientation = amInfo.Orientation;
		cmbUnits.SelectedIndex = amInfo.Units;
		SelUnits = amInfo.Units;
		PaperWidth = amInfo.PaperWidth;
		PaperHeight = amInfo.PaperHeight;

		int numAreas = amInfo.Areas.Count;
		// The control size uses the literals 1006 and 640 while the paper uses PaperWidth and
		// PaperHeight; portrait swaps both pairs, e.g. 160 by 251 at Scale 4.
		if(amInfo.Orientation == 0)
		{
			drawingArea1.Size = new Size(1006 / Scale, 640 / Scale);
			drawingArea1.SetPaperSize(PaperWidth / Scale, PaperHeight / Scale);
		}
		else
		{
			drawingArea1.Size = new Size(640 / Scale, 1006 / Scale);
			drawingArea1.SetPaperSize(PaperHeight / Scale, PaperWidth / Scale);
		}
		// Each coordinate is divided by Scale as a float, then truncated: a left of 402 becomes
		// 100.5 and then 100.
		for(int i=0; i < numAreas; ++i)
		{
			if(amInfo.Orientation == 0)
			{
				// SelOrientation equals amInfo.Orientation here, so portrait is false in this
				// branch and true in the other, where the paper bounds are also passed swapped.
				bool portrait = SelOrientation == 1;
				RectObject ro = new RectObject(
					(int) (amInfo.Areas[i].left     / (float) Scale),
					(int) (amInfo.Areas[i].top      / (float) Scale),
					(int) (amInfo.Areas[i].width  / (float) Scale),
					(int) (amInfo.Areas[i].height / (float) Scale),
					UndefinedArea,portrait,PaperWidth / Scale,PaperHeight / Scale);
				drawingArea1.tools[1].AddNewObject(drawingArea1, ro);
			}
			else
			{
				bool portrait = SelOrientation == 1;
				RectObject ro = new RectObject(
					(int) (amInfo.Areas[i].left     / (float) Scale),
					(int) (amInfo.Areas[i].top      / (float) Scale),
					(int) (amInfo.Areas[i].width  / (float) Scale),
					(int) (amInfo.Areas[i].height / (float) Scale),
					UndefinedArea, portrait,PaperHeight / Scale, PaperWidth / Scale);
				drawingArea1.tools[1].AddNewObject(drawingArea1, ro);
			}
		}
		// No loaded area starts selected, so the readouts stay at 0.00 until the user picks one.
		drawingArea1.RectObjList.UnselectAll();
		drawingArea1.Refresh();
    }

	/// <summary>
	/// Setting the orientation index to 0 may rotate rectangles back to landscape before DeleteAll
	/// removes them; PaperWidth and PaperHeight are left unchanged.
	/// </summary>
	public void RestoreDefaults()
	{
		this.SelOrientation = 0;
		this.cmbOrientation.SelectedIndex = 0;
		this.Scale = 4;
		this.SelUnits = 0;
		this.cmbUnits.SelectedIndex = 0;
		this.drawingArea1.RectObjList.DeleteAll();
		this.lblYOffset.Text = "0.00";
		this.lblYDim.Text = "0.00";
		this.lblXOffset.Text = "0.00";
		this.lblXDim.Text = "0.00";
		drawingArea1.Refresh();
	}

	/// <summary>
	/// Only the flag is stored here; the toolbar and combos change on the next idle pass of
	/// UpdateControls.
	/// </summary>
	public void DisableAreaManager(bool bDisabled)
	{
		DisableControls = bDisabled;
		drawingArea1.Disabled = bDisabled;
		drawingArea1.Refresh();
	}

    /// <summary>
    /// The flag goes to the surface and to every existing rectangle, and UndefinedArea is also
    /// passed into rectangles that InitAreaManager creates later.
    /// </summary>
    public void SetUndefined(bool bUndefined)
    {
        UndefinedArea = bUndefined;
        drawingArea1.Undefined = bUndefined;
        drawingArea1.RectObjList.UndefineArea(UndefinedArea);
        drawingArea1.Refresh();
    }

    /// <summary>
    /// Enabling clears SmartCard, so at most one of the two is on. The image is cloned before
    /// RotateFlip, which changes an image in place, keeping the original for landscape and a
    /// 270-degree copy for portrait; a null image keeps the previous ones.
    /// </summary>
    public void SetMagStripe(bool bEnable, Image img)
    {
        if( bEnable )
        {
            drawingArea1.SmartCard = false;
            drawingArea1.MagStripe = true;
        }
        else
        {
            drawingArea1.MagStripe = false;
        }

        if( img != null )
		{
			drawingArea1.imgMagStripePort = (Image) img.Clone();
			drawingArea1.imgMagStripePort.RotateFlip(RotateFlipType.Rotate270FlipNone);
			drawingArea1.imgMagStripe = img;
		}
    }

    /// <summary>
    /// Mirrors SetMagStripe with the two roles swapped.
    /// </summary>
    public void SetSmartCard(bool bEnable, Image img)
    {
        if( bEnable )
        {
            drawingArea1.MagStripe = false;
            drawingArea1.SmartCard = true;
        }
        else
        {
            drawingArea1.SmartCard = false;
        }

        if( img != null )
		{
			drawingArea1.imgSmartCardPort = (Image) img.Clone();
			drawingArea1.imgSmartCardPort.RotateFlip(RotateFlipType.Rotate270FlipNone);
			drawingArea1.imgSmartCard = img;
		}
    }

	/// <summary>
	/// If InitializeComponent throws, the partly built control is disposed before the exception is
	/// rethrown.
	/// </summary>
	public AreaManagerControl()
	{
		try
		{
			// Required designer method.
			InitializeComponent();
		}
		catch
		{
			base.Dispose(true);
			throw;
		}
	}

	/// <summary>
	/// Application.Idle is static, so without this unhook the application keeps calling
	/// UpdateControls on a disposed control.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		try
		{
			// Clean up any resources being used.
			if (disposing)
			{
				Application.Idle -= new System.EventHandler(UpdateControls);
				if(components != null)
				{
					components.Dispose();
				}
			}
		}
		finally
		{
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Paper size and Scale are set first because the DrawingArea constructor takes them, here 251
	/// by 160.
	/// </summary>
	private void InitializeComponent()
	{
		this.PaperWidth  = 1006;
		this.PaperHeight = 640;
		this.Scale       = 4;
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreaManagerControl));
        Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
        this.btnSelect = new Infragistics.Win.Misc.UltraButton();
        this.btnAddRect = new Infragistics.Win.Misc.UltraButton();
        this.btnDelete = new Infragistics.Win.Misc.UltraButton();
        this.btnRotate = new Infragistics.Win.Misc.UltraButton();
        this.cmbOrientation = new System.Windows.Forms.ComboBox();
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.cmbUnits = new System.Windows.Forms.ComboBox();
        this.panel1 = new System.Windows.Forms.Panel();
        this.toolStripDrawTools = new System.Windows.Forms.ToolStrip();
        this.toolStripBtnPointer = new System.Windows.Forms.ToolStripButton();
        this.toolStripBtnAddRect = new System.Windows.Forms.ToolStripButton();
        this.toolStripBtnDelRect = new System.Windows.Forms.ToolStripButton();
        this.label3 = new System.Windows.Forms.Label();
        this.lblXDim = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.lblXOffset = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.label6 = new System.Windows.Forms.Label();
        this.lblYDim = new System.Windows.Forms.Label();
        this.lblYOffset = new System.Windows.Forms.Label();
        this.drawingArea1 = new DrawingArea(this.PaperWidth / this.Scale, this.PaperHeight / this.Scale);
        this.panel1.SuspendLayout();
        this.toolStripDrawTools.SuspendLayout();
        this.SuspendLayout();
        // 
        // btnSelect
        // 
        appearance1.Image = resources.GetObject("appearance1.Image");
        appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
        this.btnSelect.Appearance = appearance1;
        this.btnSelect.Location = new System.Drawing.Point(0, 214);
        this.btnSelect.Name = "btnSelect";
        this.btnSelect.Size = new System.Drawing.Size(30, 30);
        this.btnSelect.TabIndex = 4;
        this.btnSelect.UseAppStyling = false;
        this.btnSelect.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
        this.btnSelect.Visible = false;
        this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
        // 
        // btnAddRect
        // 
        appearance2.Image = resources.GetObject("appearance2.Image");
        appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
        this.btnAddRect.Appearance = appearance2;
        this.btnAddRect.Location = new System.Drawing.Point(0, 214);
        this.btnAddRect.Name = "btnAddRect";
        this.btnAddRect.Size = new System.Drawing.Size(30, 30);
        this.btnAddRect.TabIndex = 5;
        this.btnAddRect.UseAppStyling = false;
        this.btnAddRect.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
        this.btnAddRect.Visible = false;
        this.btnAddRect.Click += new System.EventHandler(this.btnAddRect_Click);
        // 
        // btnDelete
        // 
        appearance3.Image = resources.GetObject("appearance3.Image");
        appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
        this.btnDelete.Appearance = appearance3;
        this.btnDelete.Location = new System.Drawing.Point(3, 212);
        this.btnDelete.Name = "btnDelete";
        this.btnDelete.Size = new System.Drawing.Size(30, 30);
        this.btnDelete.TabIndex = 6;
        this.btnDelete.UseAppStyling = false;
        this.btnDelete.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
        this.btnDelete.Visible = false;
        this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
        // 
        // btnRotate
        // 
        this.btnRotate.Location = new System.Drawing.Point(0, 211);
        this.btnRotate.Name = "btnRotate";
        this.btnRotate.Size = new System.Drawing.Size(30, 30);
        this.btnRotate.TabIndex = 7;
        this.btnRotate.Text = "Rotate";
        this.btnRotate.UseAppStyling = false;
        this.btnRotate.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
        this.btnRotate.Visible = false;
        this.btnRotate.Click += new System.EventHandler(this.btnRotate_Click);
        // 
        // cmbOrientation
        // 
        this.cmbOrientation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbOrientation.FormattingEnabled = true;
        this.cmbOrientation.Location = new System.Drawing.Point(358, 3);
        this.cmbOrientation.Name = "cmbOrientation";
        this.cmbOrientation.Size = new System.Drawing.Size(80, 21);
        this.cmbOrientation.TabIndex = 0;
        this.cmbOrientation.SelectedIndexChanged += new System.EventHandler(this.cmbOrientation_SelectedIndexChanged);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(298, 6);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(58, 13);
        this.label1.TabIndex = 8;
        this.label1.Text = "Orientation";
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(298, 36);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(31, 13);
        this.label2.TabIndex = 9;
        this.label2.Text = "Units";
        // 
        // cmbUnits
        // 
        this.cmbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbUnits.FormattingEnabled = true;
        this.cmbUnits.Location = new System.Drawing.Point(358, 33);
        this.cmbUnits.Name = "cmbUnits";
        this.cmbUnits.Size = new System.Drawing.Size(80, 21);
        this.cmbUnits.TabIndex = 1;
        this.cmbUnits.SelectedIndexChanged += new System.EventHandler(this.cmbUnits_SelectedIndexChanged);
        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.toolStripDrawTools);
        this.panel1.Location = new System.Drawing.Point(3, 3);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(32, 160);
        this.panel1.TabIndex = 2;
        // 
        // toolStripDrawTools
        // 
        this.toolStripDrawTools.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStripDrawTools.ImageScalingSize = new System.Drawing.Size(24, 24);
        this.toolStripDrawTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtnPointer,
            this.toolStripBtnAddRect,
            this.toolStripBtnDelRect});
        this.toolStripDrawTools.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
        this.toolStripDrawTools.Location = new System.Drawing.Point(0, 0);
        this.toolStripDrawTools.Name = "toolStripDrawTools";
        this.toolStripDrawTools.Size = new System.Drawing.Size(32, 97);
        this.toolStripDrawTools.TabIndex = 14;
        this.toolStripDrawTools.Text = "toolStripDrawTool";
        // 
        // toolStripBtnPointer
        // 
        this.toolStripBtnPointer.AutoSize = false;
        this.toolStripBtnPointer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripBtnPointer.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnPointer.Image")));
        this.toolStripBtnPointer.ImageTransparentColor = System.Drawing.Color.Silver;
        this.toolStripBtnPointer.Name = "toolStripBtnPointer";
        this.toolStripBtnPointer.Size = new System.Drawing.Size(30, 30);
        this.toolStripBtnPointer.Text = "toolStripButton1";
        this.toolStripBtnPointer.ToolTipText = "Select to move or resize area";
        this.toolStripBtnPointer.Click += new System.EventHandler(this.toolStripBtnPointer_Click);
        // 
        // toolStripBtnAddRect
        // 
        this.toolStripBtnAddRect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripBtnAddRect.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnAddRect.Image")));
        this.toolStripBtnAddRect.ImageTransparentColor = System.Drawing.Color.Silver;
        this.toolStripBtnAddRect.Name = "toolStripBtnAddRect";
        this.toolStripBtnAddRect.Size = new System.Drawing.Size(30, 28);
        this.toolStripBtnAddRect.Text = "toolStripButton1";
        this.toolStripBtnAddRect.ToolTipText = "Select to draw area";
        this.toolStripBtnAddRect.Click += new System.EventHandler(this.toolStripBtnAddRect_Click);
        // 
        // toolStripBtnDelRect
        // 
        this.toolStripBtnDelRect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.toolStripBtnDelRect.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnDelRect.Image")));
        this.toolStripBtnDelRect.ImageTransparentColor = System.Drawing.Color.Silver;
        this.toolStripBtnDelRect.Name = "toolStripBtnDelRect";
        this.toolStripBtnDelRect.Size = new System.Drawing.Size(30, 28);
        this.toolStripBtnDelRect.Text = "toolStripButton1";
        this.toolStripBtnDelRect.ToolTipText = "Select to delete selected area";
        this.toolStripBtnDelRect.Click += new System.EventHandler(this.toolStripBtnDelRect_Click);
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(298, 76);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(64, 13);
        this.label3.TabIndex = 10;
        this.label3.Text = "X dimension";
        // 
        // lblXDim
        // 
        this.lblXDim.AutoSize = true;
        this.lblXDim.Location = new System.Drawing.Point(368, 76);
        this.lblXDim.Name = "lblXDim";
        this.lblXDim.Size = new System.Drawing.Size(35, 13);
        this.lblXDim.TabIndex = 11;
        this.lblXDim.Text = "label4";
        // 
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.Location = new System.Drawing.Point(298, 96);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(43, 13);
        this.label5.TabIndex = 12;
        this.label5.Text = "X offset";
        // 
        // lblXOffset
        // 
        this.lblXOffset.AutoSize = true;
        this.lblXOffset.Location = new System.Drawing.Point(368, 96);
        this.lblXOffset.Name = "lblXOffset";
        this.lblXOffset.Size = new System.Drawing.Size(35, 13);
        this.lblXOffset.TabIndex = 13;
        this.lblXOffset.Text = "label6";
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Location = new System.Drawing.Point(298, 136);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(64, 13);
        this.label4.TabIndex = 14;
        this.label4.Text = "Y dimension";
        // 
        // label6
        // 
        this.label6.AutoSize = true;
        this.label6.Location = new System.Drawing.Point(298, 156);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(43, 13);
        this.label6.TabIndex = 15;
        this.label6.Text = "Y offset";
        // 
        // lblYDim
        // 
        this.lblYDim.AutoSize = true;
        this.lblYDim.Location = new System.Drawing.Point(368, 136);
        this.lblYDim.Name = "lblYDim";
        this.lblYDim.Size = new System.Drawing.Size(35, 13);
        this.lblYDim.TabIndex = 16;
        this.lblYDim.Text = "label7";
        // 
        // lblYOffset
        // 
        this.lblYOffset.AutoSize = true;
        this.lblYOffset.Location = new System.Drawing.Point(368, 156);
        this.lblYOffset.Name = "lblYOffset";
        this.lblYOffset.Size = new System.Drawing.Size(35, 13);
        this.lblYOffset.TabIndex = 17;
        this.lblYOffset.Text = "label8";
        // 
        // drawingArea1
        // 
        this.drawingArea1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.drawingArea1.Location = new System.Drawing.Point(35, 3);
        this.drawingArea1.Name = "drawingArea1";
        this.drawingArea1.Size = new System.Drawing.Size(251, 160);
        this.drawingArea1.TabIndex = 3;
        // 
        // AreaManagerControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.lblYOffset);
        this.Controls.Add(this.lblYDim);
        this.Controls.Add(this.label6);
        this.Controls.Add(this.label4);
        this.Controls.Add(this.lblXOffset);
        this.Controls.Add(this.label5);
        this.Controls.Add(this.lblXDim);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.cmbUnits);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.cmbOrientation);
        this.Controls.Add(this.btnRotate);
        this.Controls.Add(this.btnDelete);
        this.Controls.Add(this.drawingArea1);
        this.Controls.Add(this.btnAddRect);
        this.Controls.Add(this.btnSelect);
        this.Name = "AreaManagerControl";
        this.Size = new System.Drawing.Size(440, 262);
        this.Load += new System.EventHandler(this.AreaManagerControl_Load);
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.toolStripDrawTools.ResumeLayout(false);
        this.toolStripDrawTools.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

	}

	/// <summary>
	/// btnSelect, btnAddRect and btnDelete are created hidden; the toolbar buttons below do the
	/// same work.
	/// </summary>
	private void btnSelect_Click(object sender, System.EventArgs e)
	{
		this.drawingArea1.activeTool = DrawingArea.DrawToolType.Pointer;
	}

	private void btnAddRect_Click(object sender, System.EventArgs e)
	{
		this.drawingArea1.activeTool = DrawingArea.DrawToolType.Rectangle;
	}

	private void btnDelete_Click(object sender, System.EventArgs e)
	{
		this.drawingArea1.RectObjList.DeleteSelection();
		this.drawingArea1.Refresh();
	}

	private void btnRotate_Click(object sender, System.EventArgs e)
	{
	
	}

	/// <summary>
	/// Item order fixes the index meanings that the rest of the control relies on.
	/// </summary>
	private void AreaManagerControl_Load(object sender, System.EventArgs e)
	{
		ResourceManager rm = new ResourceManager("AreaManager.StringTable", this.GetType().Assembly);
		
        this.DisableControls = false;

		this.drawingArea1.activeTool = DrawingArea.DrawToolType.Pointer;
		this.SelOrientation          = 0;
		this.SelUnits                = 0;		
		this.Scale                   = 4;
		this.PaperWidth              = 1006;
		this.PaperHeight             = 640;
		cmbOrientation.Items.Add(rm.GetString("landscape"));
		cmbOrientation.Items.Add(rm.GetString("portrait"));
		// With the paper already landscape, the orientation handler finds index 0 and changes
		// nothing.
		cmbOrientation.SelectedIndex = 0;
		this.cmbUnits.Items.Add(rm.GetString("inches"));
		this.cmbUnits.Items.Add(rm.GetString("mm"));

		this.cmbUnits.SelectedIndex = 0;
		this.SelOrientation = 0;
		this.SelUnits       = 0;		
		this.Scale          = 4;
		this.lblYOffset.Text = "0.00";
		this.lblYDim.Text    = "0.00";
		this.lblXOffset.Text = "0.00";
		this.lblXDim.Text    = "0.00";
		// UpdateControls then runs every time the message loop goes idle, until Dispose.
		Application.Idle += new System.EventHandler(UpdateControls);
	}
	
	/// <summary>
	/// The surface's current paper size shows how it is laid out, so reselecting the same
	/// orientation, or a size matching neither layout, does nothing. From landscape 251 by 160,
	/// index 1 swaps to 160 by 251 and rotates every rectangle.
	/// </summary>
	private void cmbOrientation_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		this.SelOrientation = cmbOrientation.SelectedIndex;
		Size paperSize = new Size(this.drawingArea1.GetPaperWidth(), this.drawingArea1.GetPaperHeight());
		if (paperSize.Equals(new Size(PaperWidth / Scale, PaperHeight / Scale)) &&
			this.SelOrientation == 1 )
		{
			this.drawingArea1.Portrait = true;
			this.drawingArea1.Size = new Size(640 / Scale, 1006 / Scale);
			this.drawingArea1.SetPaperSize(PaperHeight / Scale, PaperWidth / Scale);
			this.drawingArea1.RectObjList.RotatePortrait(PaperHeight / Scale, PaperWidth / Scale);
			this.drawingArea1.Refresh();
		}
		else if (paperSize.Equals(new Size(PaperHeight / Scale, PaperWidth / Scale)) &&
			this.SelOrientation == 0 )
		{
			this.drawingArea1.Portrait = false;
			this.drawingArea1.Size = new Size(1006 / Scale, 640 / Scale);
			this.drawingArea1.SetPaperSize(PaperWidth / Scale, PaperHeight / Scale);
			this.drawingArea1.RectObjList.RotateLandScape(PaperWidth / Scale, PaperHeight / this.Scale);
			this.drawingArea1.Refresh();
		}
	}

	/// <summary>
	/// The two tool buttons are kept exclusive by checking one and unchecking the other.
	/// </summary>
	private void toolStripBtnPointer_Click(object sender, System.EventArgs e)
	{
		this.drawingArea1.activeTool = DrawingArea.DrawToolType.Pointer;
		this.toolStripBtnAddRect.Checked = false;
		this.toolStripBtnPointer.Checked = true;
	}

	private void toolStripBtnAddRect_Click(object sender, System.EventArgs e)
	{
		this.drawingArea1.activeTool = DrawingArea.DrawToolType.Rectangle;
		this.toolStripBtnPointer.Checked = false;
		this.toolStripBtnAddRect.Checked = true;
	}

	private void toolStripBtnDelRect_Click(object sender, System.EventArgs e)
	{
		this.drawingArea1.RectObjList.DeleteSelection();
		this.drawingArea1.Refresh();
	}

	/// <summary>
	/// The readouts pick up the new units on the next idle pass.
	/// </summary>
	private void cmbUnits_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		this.SelUnits = cmbUnits.SelectedIndex;
	}

	/// <summary>
	/// Only the first selected rectangle is measured, after RectObject.GetNormalizedRectangle; with
	/// none selected, Rectangle.Empty shows 0.00 everywhere.
	/// </summary>
	private void UpdateControls(object sender, System.EventArgs e)
	{
		this.toolStripDrawTools.Enabled = !DisableControls;
		this.cmbOrientation.Enabled     = !DisableControls;
		this.cmbUnits.Enabled           = !DisableControls;
		this.drawingArea1.Enabled       = !DisableControls;

		Rectangle selRect = Rectangle.Empty;
		foreach (RectObject obj in drawingArea1.RectObjList.RectList)
		{
			if (obj.Selected)
			{
				selRect = RectObject.GetNormalizedRectangle(obj.rectangle);
				break;
			}
		}

		// One pixel is Scale printer dots, at 300 dots an inch.
		double factor = this.Scale / 300.0;
		// A width of 100 pixels at Scale 4 gives 100 × 4/300 = 1.33 inches, or × 25.4 = 33.87 mm.
		if (this.SelUnits == 1)
			factor *= 25.4;
		this.lblXDim.Text    = (selRect.Width * factor).ToString("0.00");
		this.lblYDim.Text    = (selRect.Height * factor).ToString("0.00");
		this.lblXOffset.Text = (selRect.X * factor).ToString("0.00");
		this.lblYOffset.Text = (selRect.Y * factor).ToString("0.00");
	}
}
}
