/*
 * A NumericUpDown clipped to a rounded rectangle through a GDI region, which is rebuilt whenever
 * the size or Radius changes. After base painting it draws the Unit text in gray at the top-left
 * corner, unless the host executable is devenv.exe.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace TCSConfigurator.UI {
	public class RoundNumericUpDown: NumericUpDown {

		int radius = 5;
		string unit;
		Brush backBrush = new SolidBrush(Color.Gray);
		private IContainer components;

		[DllImport("gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
		private static extern IntPtr CreateRoundRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nWidthEllipse, int nHeightEllipse);

		[DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
		private static extern bool DeleteObject(IntPtr hObject);

		public RoundNumericUpDown() {
			InitializeComponent();
		}

		[DefaultValue(5)]
		public int Radius {
			get { return this.radius; }
			// Changing the radius rebuilds the clipping region immediately.
			set {
				this.radius = value;
				this.RecreateRegion();
			}
		}

		public string Unit {
			get {
				return unit;
			}

			set {
				unit = value;
			}
		}

		/// <summary>
		/// Detects the designer by the host executable path rather than by DesignMode.
		/// </summary>
		public static bool IsInDesignMode() {
			if (Application.ExecutablePath.IndexOf("devenv.exe", StringComparison.OrdinalIgnoreCase) > -1)
				return true;
			else
				return false;
		}
		/// <summary>
		/// Each corner arc is d by d, so the corner curve's diameter equals the radius value.
		/// </summary>
		private GraphicsPath GetRoundRectangle(Rectangle bounds, int radius) {
			float d = radius;
			GraphicsPath path = new GraphicsPath();

			// Mark the beginning of a figure:
			path.StartFigure();

			// Top-left corner
			path.AddArc(bounds.Left, bounds.Top, d, d, 180, 90);
			// Top-right corner
			path.AddArc(bounds.Right - d, bounds.Top, d, d, 270, 90);
			// Bottom-right corner
			path.AddArc(bounds.Right - d, bounds.Bottom - d, d, d, 0, 90);
			// Bottom-left corner
			path.AddArc(bounds.Left, bounds.Bottom - d, d, d, 90, 90);

			// Mark the end of the figure:
			path.CloseFigure();

			return path;
		}


		private void RecreateRegion() {
			Rectangle bounds = this.ClientRectangle;
			// Radius is passed as both the ellipse width and height of the corners. FromHrgn copies
			// the native region, which is then deleted.
			IntPtr hrgn = CreateRoundRectRgn(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom, this.Radius, this.radius);
			this.Region = Region.FromHrgn(hrgn);
			DeleteObject(hrgn);
			// Repaints so the control is redrawn within the new region.
			this.Invalidate();
		}

		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);
			this.RecreateRegion();

		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			if (!String.IsNullOrEmpty(this.unit) && !RoundNumericUpDown.IsInDesignMode()) {
				// A copy of the control font is used for each paint and disposed right after
				// drawing.
				using (var font = this.Font.Clone() as Font) {
					e.Graphics.DrawString(unit, font, backBrush, new PointF(this.ClientRectangle.Left, this.ClientRectangle.Top));
				}
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
	}
}
