/*
 * Image-based button control: three hidden picture boxes only hold the normal, hover and disabled
 * images, and the control's own BackgroundImage is swapped among them. Mouse enter shows the hover
 * image, or a contrast-boosted copy of the normal image when no hover image is set and the normal
 * image is not PNG. Mouse leave and Enabled changes call UpdateBackground to restore the normal or
 * disabled image. The Paint handler draws an optional border and the caption text over whichever
 * image is current.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace IIS7;

public class UcBtn : UserControl
{
	private PictureBox PictureBox1;

	private ToolTip ToolTip1;

	private PictureBox PictureBox2;

	private PictureBox PictureBox3;

	private Color borderColor = Color.White;

	private int borderWidth = 0;

	private string textString = "";

	private ContentAlignment textAlign = ContentAlignment.BottomCenter;

	private int textOffsetX = 0;

	private int textOffsetY = 0;

	private IContainer components = null;

	public event EventHandler uMouseClick;

	/// <summary>
	/// The tooltip is registered on the control itself, not on the hidden picture boxes.
	/// </summary>
	public string ToolTipText
	{
		get
		{
			return ToolTip1.GetToolTip(this);
		}
		set
		{
			ToolTip1.SetToolTip(this, value);
		}
	}

	public Color BorderColor
	{
		get
		{
			return borderColor;
		}
		set
		{
			// Refresh repaints at once, so the border and text drawn in base_Paint follow the new
			// value.
			borderColor = value;
			Refresh();
		}
	}

	public int BorderWidth
	{
		get
		{
			return borderWidth;
		}
		set
		{
			borderWidth = value;
			Refresh();
		}
	}

	public string TextString
	{
		get
		{
			return textString;
		}
		set
		{
			textString = value;
			Refresh();
		}
	}

	public ContentAlignment TextAlign
	{
		get
		{
			return textAlign;
		}
		set
		{
			textAlign = value;
			Refresh();
		}
	}

	public Image ImageOrg
	{
		get
		{
			return PictureBox1.BackgroundImage;
		}
		set
		{
			// UpdateBackground copies the stored image onto the visible background, so setting an
			// image takes effect straight away.
			PictureBox1.BackgroundImage = value;
			UpdateBackground();
		}
	}

	public Image ImageOver
	{
		get
		{
			return PictureBox2.BackgroundImage;
		}
		set
		{
			PictureBox2.BackgroundImage = value;
			UpdateBackground();
		}
	}

	public Image ImageDisable
	{
		get
		{
			return PictureBox3.BackgroundImage;
		}
		set
		{
			PictureBox3.BackgroundImage = value;
			UpdateBackground();
		}
	}

	public int TextOffsetX
	{
		get
		{
			return textOffsetX;
		}
		set
		{
			textOffsetX = value;
			Refresh();
		}
	}

	public int TextOffsetY
	{
		get
		{
			return textOffsetY;
		}
		set
		{
			textOffsetY = value;
			Refresh();
		}
	}

	/// <summary>
	/// The handlers are attached after InitializeComponent so that the picture boxes already exist
	/// when they run.
	/// </summary>
	public UcBtn()
	{
		InitializeComponent();
		base.EnabledChanged += base_EnabledChanged;
		Paint += base_Paint;
		MouseEnter += base_MouseEnter;
		MouseLeave += base_MouseLeave;
	}

	private void base_Paint(object sender, PaintEventArgs e)
	{
		if (BorderWidth > 0)
		{
			int penWidth = BorderWidth;
			// The rectangle is inset by half the pen width so that the centred stroke stays inside
			// the control; a width of 4 gives (2, 2, Width-4, Height-4).
			Rectangle rect = new Rectangle(penWidth / 2, penWidth / 2, Width - penWidth, Height - penWidth);
			using Pen pen = new Pen(BorderColor, penWidth);
			e.Graphics.DrawRectangle(pen, rect);
		}
		float scale = e.Graphics.DpiX / 96f;
		// Text that is empty or only whitespace draws nothing, although the border is still drawn.
		if (TextString.Trim() == "")
		{
			return;
		}
		using Font font = new Font(Font.FontFamily, Font.Size / scale);
		string text = TextString;
		int offsetX = TextOffsetX;
		SizeF size = e.Graphics.MeasureString(text, font);
		// Horizontal centring is the default; for example Width 49, text width 20 and offset 0
		// give x = 14.5. Left and right alignments override it below.
		float x = (Width - size.Width) / 2f + offsetX;
		if (TextAlign == ContentAlignment.BottomLeft || TextAlign == ContentAlignment.MiddleLeft || TextAlign == ContentAlignment.TopLeft)
		{
			x = offsetX;
		}
		if (TextAlign == ContentAlignment.BottomRight || TextAlign == ContentAlignment.MiddleRight || TextAlign == ContentAlignment.TopRight)
		{
			x = Width - size.Width + offsetX;
		}
		int offsetY = TextOffsetY;
		// Bottom alignment is the default for y; the Top and Middle groups override it.
		float y = Height - size.Height + offsetY;
		if (TextAlign == ContentAlignment.TopCenter || TextAlign == ContentAlignment.TopLeft || TextAlign == ContentAlignment.TopRight)
		{
			y = offsetY;
		}
		if (TextAlign == ContentAlignment.MiddleCenter || TextAlign == ContentAlignment.MiddleRight || TextAlign == ContentAlignment.MiddleLeft)
		{
			y = (Height - size.Height) / 2f + offsetY;
		}
		using SolidBrush brush = new SolidBrush(ForeColor);
		e.Graphics.DrawString(text, font, brush, x, y);
	}

	private void base_MouseEnter(object sender, EventArgs e)
	{
		if (!Enabled)
		{
			return;
		}
		// Any exception from reading the images or building the contrast copy is swallowed, which
		// leaves the current background unchanged.
		try
		{
			if (PictureBox2.BackgroundImage != null)
			{
				BackgroundImage = PictureBox2.BackgroundImage;
			}
			else if (PictureBox1.BackgroundImage != null && PictureBox1.BackgroundImage.RawFormat.Guid != ImageFormat.Png.Guid)
			{
				// With degree 30 the factor is 1.69, so a channel of 200 becomes about 250.
				BackgroundImage = KiContrast(PictureBox1.BackgroundImage, 30);
			}
		}
		catch
		{
		}
	}

	private void base_MouseLeave(object sender, EventArgs e)
	{
		UpdateBackground();
	}

	private void base_EnabledChanged(object sender, EventArgs e)
	{
		UpdateBackground();
	}

	/// <summary>
	/// Returns a new bitmap with degree, clamped to ±255, added to each colour byte and capped to
	/// 0..255. It returns null for null input or on any exception.
	/// </summary>
	public static unsafe Bitmap KiLighten(Image img, int degree)
	{
		if (img == null)
		{
			return null;
		}
		Bitmap bitmap = new Bitmap(img);
		if (degree < -255)
		{
			degree = -255;
		}
		if (degree > 255)
		{
			degree = 255;
		}
		try
		{
			int width = bitmap.Width;
			int height = bitmap.Height;
			BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			byte* p = (byte*)(void*)data.Scan0;
			// Stride can include padding past width*3 bytes, so the pointer skips this offset at
			// the end of each row.
			int offset = data.Stride - width * 3;
			for (int row = 0; row < height; row++)
			{
				for (int col = 0; col < width; col++)
				{
					for (int i = 0; i < 3; i++)
					{
						// All three bytes are handled the same way, so the BGR byte order of the
						// locked data does not matter.
						if (img.RawFormat == ImageFormat.Png && p[i] == 0)
						{
							continue;
						}
						int value = p[i] + degree;
						if (degree < 0)
						{
							p[i] = (byte)Math.Max(0, value);
						}
						if (degree > 0)
						{
							p[i] = (byte)Math.Min(255, value);
						}
					}
					p += 3;
				}
				p += offset;
			}
			bitmap.UnlockBits(data);
			return bitmap;
		}
		catch
		{
			return null;
		}
	}

	/// <summary>
	/// Returns a new bitmap whose bytes are stretched around mid-grey by ((100+degree)/100)^2, with
	/// degree clamped to ±100. A degree of 0 leaves the bytes unchanged, and negative values
	/// flatten them toward grey.
	/// </summary>
	public static unsafe Bitmap KiContrast(Image img, int degree)
	{
		if (img == null)
		{
			return null;
		}
		Bitmap bitmap = new Bitmap(img);
		if (degree < -100)
		{
			degree = -100;
		}
		if (degree > 100)
		{
			degree = 100;
		}
		try
		{
			double pixel = 0d;
			double contrast = (100d + degree) / 100d;
			contrast *= contrast;
			int width = bitmap.Width;
			int height = bitmap.Height;
			BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			byte* p = (byte*)(void*)data.Scan0;
			int offset = data.Stride - width * 3;
			for (int row = 0; row < height; row++)
			{
				for (int col = 0; col < width; col++)
				{
					for (int i = 0; i < 3; i++)
					{
						pixel = ((p[i] / 255d - 0.5) * contrast + 0.5) * 255d;
						if (pixel < 0d)
						{
							pixel = 0d;
						}
						if (pixel > 255d)
						{
							pixel = 255d;
						}
						p[i] = (byte)pixel;
					}
					p += 3;
				}
				p += offset;
			}
			bitmap.UnlockBits(data);
			return bitmap;
		}
		catch
		{
			return null;
		}
	}

	/// <summary>
	/// A disabled control shows the disabled image even if it is null, which leaves no image.
	/// </summary>
	private void UpdateBackground()
	{
		if (!Enabled)
		{
			BackgroundImage = PictureBox3.BackgroundImage;
			return;
		}
		BackgroundImage = PictureBox1.BackgroundImage;
		BackgroundImageLayout = ImageLayout.Stretch;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new Container();
		PictureBox1 = new PictureBox();
		ToolTip1 = new ToolTip(components);
		PictureBox2 = new PictureBox();
		PictureBox3 = new PictureBox();
		((ISupportInitialize)PictureBox1).BeginInit();
		((ISupportInitialize)PictureBox2).BeginInit();
		((ISupportInitialize)PictureBox3).BeginInit();
		SuspendLayout();
		PictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
		PictureBox1.Location = new Point(41, 5);
		PictureBox1.Margin = new Padding(4);
		PictureBox1.Name = StringTable.StringLookup.GetText2(36176);
		PictureBox1.Size = new Size(24, 18);
		PictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
		PictureBox1.TabIndex = 0;
		PictureBox1.TabStop = false;
		PictureBox1.Visible = false;
		PictureBox2.Location = new Point(14, 6);
		PictureBox2.Name = StringTable.StringLookup.GetText2(36208);
		PictureBox2.Size = new Size(23, 14);
		PictureBox2.TabIndex = 1;
		PictureBox2.TabStop = false;
		PictureBox2.Visible = false;
		PictureBox3.Location = new Point(0, 6);
		PictureBox3.Name = StringTable.StringLookup.GetText2(36242);
		PictureBox3.Size = new Size(23, 12);
		PictureBox3.TabIndex = 2;
		PictureBox3.TabStop = false;
		PictureBox3.Visible = false;
		AutoScaleMode = AutoScaleMode.None;
		BackColor = Color.Transparent;
		BackgroundImageLayout = ImageLayout.Stretch;
		Controls.Add(PictureBox3);
		Controls.Add(PictureBox2);
		Controls.Add(PictureBox1);
		Margin = new Padding(4);
		Name = StringTable.StringLookup.GetText2(36274);
		Size = new Size(49, 27);
		((ISupportInitialize)PictureBox1).EndInit();
		((ISupportInitialize)PictureBox2).EndInit();
		((ISupportInitialize)PictureBox3).EndInit();
		ResumeLayout(false);
	}
}
