/*
 * Lays out a map as a grid of labels. The top row holds the X axis values, the left column holds
 * the Y axis values, and the remaining cells hold the Values array row by row. Each label is
 * tagged with its MapValue. Double-clicking a cell, or pressing Return on it, lays a TextBox over
 * that cell. Return writes the parsed signed byte back into the MapValue, while Escape or losing
 * focus drops the edit. A shared FocusedControl tracks one highlighted control by swapping its
 * back color. Arrow keys move that highlight by finding controls at pixel positions one cell away.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TCSConfigurator.Logic.Maps;

namespace TCSConfigurator.UI
{
	public class MapEdit : UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Cell size in pixels. It sets each label's size and also the grid coordinates, so the
		/// position lookups in the key handlers depend on these matching the layout.
		/// </summary>
		int width = 30;
		int height = 20;

		public MapEdit()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Values is read as rows of map.Size entries. A Size of zero makes the modulo in the cell
		/// placement throw DivideByZeroException.
		/// </summary>
		public void LoadMap(Logic.Maps.Map map)
		{
			for (int i = 0; i < map.X.Length; i++)
			{
				var lb = Create(map.X[i]);
				// Column 0 is left free for the Y headers, so X header i sits at column i+1; i=0
				// gives (30,0).
				lb.Location = new Point((i + 1) * width, 0);
				lb.BackColor = Color.LightGray;
				this.Controls.Add(lb);
			}

			for (int i = 0; i < map.Y.Length; i++)
			{
				var lb = Create(map.Y[i]);
				lb.Location = new Point(0, (i + 1) * height);
				lb.BackColor = Color.LightGray;
				this.Controls.Add(lb);
			}

			for (int i = 0; i < map.Values.Length; i++)
			{
				var lb = Create(map.Values[i]);
				// Example with Size 4 and i=5: column 5%4+1=2 and row 5/4+1=2 give location
				// (60,40).
				lb.Location = new Point((i % map.Size + 1) * width, (i / map.Size + 1) * height);
				this.Controls.Add(lb);
			}
		}

		private Label Create(MapValue mapVal)
		{
			// The Tag keeps the MapValue, so an edit writes through to the map object rather than
			// only to the label text.
			var lbl = new Label()
			{
				Width = width,
				Height = height,
				Tag = mapVal,
				Text = mapVal.Value.ToString(),
				TextAlign = ContentAlignment.MiddleCenter,
			};

			lbl.DoubleClick += Lb_DoubleClick;
			lbl.Click += Lb_Click;
			lbl.KeyDown += Lb_KeyDown;
			return lbl;
		}

		private void Lb_Click(object sender, EventArgs e)
		{
			var lb = sender as Label;
			focusedControl.FocusControl(lb);
		}

		private void Lb_KeyDown(object sender, KeyEventArgs e)
		{
			var lb = sender as Label;
			if (e.KeyCode == Keys.Return)
			{
				ShowEdit(lb);
			}
		}

		private void Lb_DoubleClick(object sender, EventArgs e)
		{
			var lb = sender as Label;
			ShowEdit(lb);
		}

		private void ShowEdit(Label lb)
		{
			var tb = new TextBox();
			tb.Location = lb.Location;
			tb.Text = lb.Text;
			tb.KeyDown += Tb_KeyDown;
			tb.LostFocus += Tb_LostFocus;
			tb.Width = lb.Width;
			tb.Height = lb.Height;
			// The box keeps its label in Tag so Tb_KeyDown knows which cell to update.
			// BringToFront then puts it above the label it covers.
			tb.Tag = lb;
			this.Controls.Add(tb);
			tb.SelectAll();
			tb.Focus();
			tb.BringToFront();
		}

		/// <summary>
		/// Losing focus removes the box without writing its text anywhere, so the cell keeps its
		/// old value.
		/// </summary>
		private void Tb_LostFocus(object sender, EventArgs e)
		{
			var tb = sender as TextBox;
			tb.KeyDown -= Tb_KeyDown;
			this.Controls.Remove(tb);
		}

		private void Tb_KeyDown(object sender, KeyEventArgs e)
		{
			var tb = sender as TextBox;
			if (e.KeyCode == Keys.Return)
			{
				var lb = tb.Tag as Label;
				UpdateLabelValue(lb, tb.Text);
				tb.KeyDown -= Tb_KeyDown;
				this.Controls.Remove(tb);
			}
			else if (e.KeyCode == Keys.Escape)
			{
				tb.KeyDown -= Tb_KeyDown;
				this.Controls.Remove(tb);
			}
		}

		private void UpdateLabelValue(Label l, string value)
		{
			// Stores the typed text when it is a signed byte, then shows the value the cell's
			// MapValue holds.
			sbyte typed;
			// TryParse accepts only -128 to 127. For input such as "200" or "abc" the MapValue is
			// left unchanged and the label is reset to the stored value.
			if (sbyte.TryParse(value, out typed))
				(l.Tag as MapValue).Value = typed;
			l.Text = (l.Tag as MapValue).Value.ToString();
		}

		private void MapEdit_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
			{
				// On the first arrow press with nothing highlighted, the pick is the control
				// containing (width, height), which is the top-left data cell.
				if (focusedControl.control == null)
				{
					var ctrl = FindControlByLocation(width, height);
					focusedControl.FocusControl(ctrl);
				}
			}
		}

		/// <summary>
		/// Returns the first control, in collection order, whose bounds contain the point, or null.
		/// Moving up from the header row, for example, asks for y=-20, matches nothing, and leaves
		/// the highlight where it is.
		/// </summary>
		Control FindControlByLocation(int x, int y)
		{
			foreach (Control c in this.Controls)
			{
				if (c.Bounds.Contains(x, y))
				{
					return c;
				}
			}
			return null;
		}

		/// <summary>
		/// Arrow keys reach the control here. Only Up and Down move the highlight, one cell height
		/// per press.
		/// </summary>
		private void MapEdit_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
			{
				if (focusedControl.control == null)
				{
					var ctrl = FindControlByLocation(width, height);
					focusedControl.FocusControl(ctrl);
				}
				else
				{
					if (e.KeyCode == Keys.Up)
					{
						var ctrl = FindControlByLocation(focusedControl.control.Location.X, focusedControl.control.Location.Y - height);
						if (ctrl != null)
						{
							focusedControl.FocusControl(ctrl);
						}
					}
					else if (e.KeyCode == Keys.Down)
					{
						var ctrl = FindControlByLocation(focusedControl.control.Location.X, focusedControl.control.Location.Y + height);
						if (ctrl != null)
						{
							focusedControl.FocusControl(ctrl);
						}
					}
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MapEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "MapEdit";
			this.Size = new System.Drawing.Size(560, 453);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MapEdit_KeyDown);
			this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.MapEdit_PreviewKeyDown);
			this.ResumeLayout(false);

		}
		#endregion

		private FocusedControl focusedControl = new FocusedControl();
		/// <summary>
		/// Holds one highlighted control and that control's original color. FocusControl restores
		/// the previous control before recoloring the new one.
		/// </summary>
		class FocusedControl
		{
			public Control control;
			public Color previousColor;

			public void FocusControl(Control c)
			{
				UnfocusControl(control);
				if (c != null)
				{
					// The color is saved before painting orange, so unfocusing restores LightGray
					// on headers and the default color on data cells.
					previousColor = c.BackColor;
					c.BackColor = Color.DarkOrange;
					control = c;
					c.Invalidate();
				}
			}

			public void UnfocusControl(Control c)
			{
				if (c != null)
				{
					c.BackColor = previousColor;
					c.Invalidate();
				}
			}
		}
	}
}
