/*
 * Hosts a PlotInner that draws a Log, with a horizontal scrollbar below it and a toolbar of zoom,
 * open, logging and CSV export buttons above. The scrollbar and PlotInner.HPosition are kept in
 * step in both directions, and hUpdateFromMouse keeps a position set from code from being fed
 * back. EnableLogging follows the Logger singleton's flag through the handler the constructor
 * subscribes. Each change of that flag raises EnableLogChanged and swaps the Play/Stop icon.
 * Starting logging or opening a file replaces the displayed Log.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TCSConfigurator.Logic;

namespace TCSConfigurator.UI
{
	public class Plot : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.HScrollBar hScrollBar1;
		private PlotInner plotInner1;
		private System.Windows.Forms.Panel graphControls;
		private System.Windows.Forms.Button buttonZoomOut;
		private System.Windows.Forms.Button buttonZoomIn;
		private System.Windows.Forms.Button buttonOpenLog;
		private System.Windows.Forms.Button buttonEnableLogging;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label labelLogPath;
		private System.Windows.Forms.TextBox textBoxLogPath;
		private System.Windows.Forms.Button buttonCSV;
		bool enableLogging = false;
		/// <summary>
		/// The setter acts only on a real change. Turning logging on resets the scrollbar to 0
		/// before raising EnableLogChanged and updating the icon.
		/// </summary>
		public bool EnableLogging
		{
			get { return enableLogging; }
			set
			{
				if (enableLogging != value)
				{
					if (value)
					{
						this.hScrollBar1.Value = 0;
					}

					enableLogging = value;

					if (EnableLogChanged != null)
					{
						EnableLogChanged(this, EventArgs.Empty);
					}

					SetIcon();
				}
			}
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public Log Log
		{
			get { return plotInner1.CurrentLog; }
			set
			{
				plotInner1.CurrentLog = value;
			}
		}

		/// <summary>
		/// False while the scrollbar is set from code, so a Scroll event raised by that is skipped
		/// instead of pushed back into plotInner1.
		/// </summary>
		private bool hUpdateFromMouse = true;

		public Plot()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The field already starts false, so the setter's guard makes this call do nothing.
			// The icon keeps the designer's index 0.
			EnableLogging = false;

			Logger.Instance.EnableLoggingChanged += new System.EventHandler(Instance_EnableLoggingChanged);
		}

		private void Instance_EnableLoggingChanged(object sender, EventArgs e)
		{
			// If logging was on before this change, frames still queued in the Logger are dropped.
			// The lock guards frameQueue against other users of the queue. The local flag is then
			// copied from the Logger.
			if (enableLogging)
			{
				lock (Logger.Instance.frameQueue)
				{
					Logger.Instance.frameQueue.Clear();
				}
			}
			EnableLogging = Logger.Instance.EnableLogging;
		}

		private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
		{
			if (hUpdateFromMouse)
			{
				this.plotInner1.HPosition = e.NewValue;
			}
			else
			{
				hUpdateFromMouse = true;
			}
		}

		private void buttonMin_Click(object sender, EventArgs e)
		{
			// Zoom out doubles TimeBase and zoom in halves it, so 4 becomes 8 or 2.
			this.plotInner1.TimeBase *= 2;
		}

		private void buttonPlus_Click(object sender, EventArgs e)
		{
			this.plotInner1.TimeBase /= 2;
		}

		private void plotInner1_HPositionChanged(object sender, EventArgs e)
		{
			this.hUpdateFromMouse = false;

			// The position is clamped into the scrollbar's Minimum to Maximum range first, because
			// assigning a Value outside that range throws ArgumentOutOfRangeException.
			if (this.plotInner1.HPosition < this.hScrollBar1.Minimum) this.hScrollBar1.Value = this.hScrollBar1.Minimum;
			else if (this.plotInner1.HPosition > this.hScrollBar1.Maximum) this.hScrollBar1.Value = this.hScrollBar1.Maximum;
			else this.hScrollBar1.Value = this.plotInner1.HPosition;
			// Setting Value raises no Scroll event, so the user's next scroll must not be skipped.
			this.hUpdateFromMouse = true;

			// update the log path if it has been set
			if (textBoxLogPath.Text != Logger.Instance.LogPath)
			{
				textBoxLogPath.Text = TCSConfigurator.Logic.Logger.Instance.LogPath;
			}
		}

		public event EventHandler EnableLogChanged;

		private void buttonEnableLogging_Click(object sender, EventArgs e)
		{
			// Starting logging begins with a fresh empty Log. Stopping keeps the current log on
			// screen.
			if (!EnableLogging)
			{
				Log = new Log();
			}
			EnableLogging = !EnableLogging;
		}

		private void SetIcon()
		{
			buttonEnableLogging.ImageIndex = (EnableLogging ? 1 : 0);
		}

		internal void ScaleHBar(float timeBase)
		{
			if (this.Log != null)
			{
				// HSteps is capped at Int32.MaxValue before the cast. SmallChange is at least
				// PlotMSDivider and LargeChange is 16 times SmallChange, so a timeBase of 4 gives
				// 16 and 256, and 100 gives 100 and 1600.
				this.hScrollBar1.Maximum = (int)Math.Min(this.plotInner1.HSteps, Int32.MaxValue);
				this.hScrollBar1.SmallChange = (int)Math.Max(timeBase, PlotMSDivider);
				this.hScrollBar1.LargeChange = this.hScrollBar1.SmallChange * PlotMSDivider;
			}
		}

		private void buttonOpenLog_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog ofd = new OpenFileDialog())
			{
				ofd.Multiselect = false;
				ofd.InitialDirectory = Common.GetFullPath("Logs");
				if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// Live logging is switched off before the chosen file becomes the displayed
					// Log.
					EnableLogging = false;
					Log = new Log(ofd.FileName);
					textBoxLogPath.Text = ofd.FileName;
				}
			}
		}

		private void buttonCSV_Click(object sender, EventArgs e)
		{
			if (this.Log != null)
			{
				// The export path prefers the log's own LogPath and falls back to the Logger's,
				// with ".csv" appended to the whole name, so "run.log" becomes "run.log.csv". If
				// both paths are empty, nothing is written.
				if (!String.IsNullOrEmpty(this.Log.LogPath) || !String.IsNullOrEmpty(Logger.Instance.LogPath))
				{
					string filename = String.IsNullOrEmpty(this.Log.LogPath) ? Logger.Instance.LogPath : this.Log.LogPath;
					filename = filename + ".csv";
					CSVWriter.WriteCSV(Log, filename);
					MessageBoxEx.Show(this, "File exported to " + filename, "Export to CSV", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Plot));
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			this.graphControls = new System.Windows.Forms.Panel();
			this.buttonCSV = new System.Windows.Forms.Button();
			this.labelLogPath = new System.Windows.Forms.Label();
			this.textBoxLogPath = new System.Windows.Forms.TextBox();
			this.buttonEnableLogging = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.buttonOpenLog = new System.Windows.Forms.Button();
			this.buttonZoomIn = new System.Windows.Forms.Button();
			this.buttonZoomOut = new System.Windows.Forms.Button();
			this.plotInner1 = new TCSConfigurator.UI.PlotInner();
			this.graphControls.SuspendLayout();
			this.SuspendLayout();
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.hScrollBar1.Location = new System.Drawing.Point(0, 559);
			this.hScrollBar1.Maximum = 1000;
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Size = new System.Drawing.Size(946, 17);
			this.hScrollBar1.TabIndex = 0;
			this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
			// 
			// graphControls
			// 
			this.graphControls.Controls.Add(this.buttonCSV);
			this.graphControls.Controls.Add(this.labelLogPath);
			this.graphControls.Controls.Add(this.textBoxLogPath);
			this.graphControls.Controls.Add(this.buttonEnableLogging);
			this.graphControls.Controls.Add(this.buttonOpenLog);
			this.graphControls.Controls.Add(this.buttonZoomIn);
			this.graphControls.Controls.Add(this.buttonZoomOut);
			this.graphControls.Dock = System.Windows.Forms.DockStyle.Top;
			this.graphControls.Location = new System.Drawing.Point(0, 0);
			this.graphControls.Name = "graphControls";
			this.graphControls.Size = new System.Drawing.Size(946, 35);
			this.graphControls.TabIndex = 2;
			// 
			// buttonCSV
			// 
			this.buttonCSV.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.buttonCSV.Image = ((System.Drawing.Image)(resources.GetObject("buttonCSV.Image")));
			this.buttonCSV.Location = new System.Drawing.Point(170, 0);
			this.buttonCSV.Name = "buttonCSV";
			this.buttonCSV.Size = new System.Drawing.Size(36, 36);
			this.buttonCSV.TabIndex = 8;
			this.buttonCSV.UseVisualStyleBackColor = true;
			this.buttonCSV.Click += new System.EventHandler(this.buttonCSV_Click);
			// 
			// labelLogPath
			// 
			this.labelLogPath.AutoSize = true;
			this.labelLogPath.Location = new System.Drawing.Point(218, 12);
			this.labelLogPath.Name = "labelLogPath";
			this.labelLogPath.Size = new System.Drawing.Size(53, 13);
			this.labelLogPath.TabIndex = 7;
			this.labelLogPath.Text = "Log Path:";
			// 
			// textBoxLogPath
			// 
			this.textBoxLogPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxLogPath.Location = new System.Drawing.Point(277, 9);
			this.textBoxLogPath.Name = "textBoxLogPath";
			this.textBoxLogPath.ReadOnly = true;
			this.textBoxLogPath.Size = new System.Drawing.Size(666, 20);
			this.textBoxLogPath.TabIndex = 6;
			// 
			// buttonEnableLogging
			// 
			this.buttonEnableLogging.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.buttonEnableLogging.ImageIndex = 0;
			this.buttonEnableLogging.ImageList = this.imageList1;
			this.buttonEnableLogging.Location = new System.Drawing.Point(128, 0);
			this.buttonEnableLogging.Name = "buttonEnableLogging";
			this.buttonEnableLogging.Size = new System.Drawing.Size(36, 36);
			this.buttonEnableLogging.TabIndex = 5;
			this.buttonEnableLogging.UseVisualStyleBackColor = true;
			this.buttonEnableLogging.Click += new System.EventHandler(this.buttonEnableLogging_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Play.png");
			this.imageList1.Images.SetKeyName(1, "Stop.png");
			// 
			// buttonOpenLog
			// 
			this.buttonOpenLog.BackgroundImage = global::TCSConfigurator.Properties.Resources.Folder;
			this.buttonOpenLog.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.buttonOpenLog.Location = new System.Drawing.Point(86, 0);
			this.buttonOpenLog.Name = "buttonOpenLog";
			this.buttonOpenLog.Size = new System.Drawing.Size(36, 36);
			this.buttonOpenLog.TabIndex = 4;
			this.buttonOpenLog.UseVisualStyleBackColor = true;
			this.buttonOpenLog.Click += new System.EventHandler(this.buttonOpenLog_Click);
			// 
			// buttonZoomIn
			// 
			this.buttonZoomIn.BackgroundImage = global::TCSConfigurator.Properties.Resources.ZoomIn;
			this.buttonZoomIn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.buttonZoomIn.Location = new System.Drawing.Point(44, 0);
			this.buttonZoomIn.Name = "buttonZoomIn";
			this.buttonZoomIn.Size = new System.Drawing.Size(36, 36);
			this.buttonZoomIn.TabIndex = 3;
			this.buttonZoomIn.UseVisualStyleBackColor = true;
			this.buttonZoomIn.Click += new System.EventHandler(this.buttonPlus_Click);
			// 
			// buttonZoomOut
			// 
			this.buttonZoomOut.BackgroundImage = global::TCSConfigurator.Properties.Resources.ZoomOut;
			this.buttonZoomOut.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.buttonZoomOut.Location = new System.Drawing.Point(2, 0);
			this.buttonZoomOut.Name = "buttonZoomOut";
			this.buttonZoomOut.Size = new System.Drawing.Size(36, 36);
			this.buttonZoomOut.TabIndex = 0;
			this.buttonZoomOut.UseVisualStyleBackColor = true;
			this.buttonZoomOut.Click += new System.EventHandler(this.buttonMin_Click);
			// 
			// plotInner1
			// 
			this.plotInner1.CurrentLog = null;
			this.plotInner1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.plotInner1.HPosition = 0;
			this.plotInner1.Location = new System.Drawing.Point(0, 35);
			this.plotInner1.Margin = new System.Windows.Forms.Padding(4);
			this.plotInner1.Name = "plotInner1";
			this.plotInner1.Size = new System.Drawing.Size(946, 524);
			this.plotInner1.TabIndex = 1;
			this.plotInner1.TimeBase = 1;
			this.plotInner1.HPositionChanged += new System.EventHandler(this.plotInner1_HPositionChanged);
			// 
			// Plot
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.plotInner1);
			this.Controls.Add(this.hScrollBar1);
			this.Controls.Add(this.graphControls);
			this.Name = "Plot";
			this.Size = new System.Drawing.Size(946, 576);
			this.graphControls.ResumeLayout(false);
			this.graphControls.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Lower bound for the scrollbar's SmallChange and the multiplier that turns it into
		/// LargeChange in ScaleHBar.
		/// </summary>
		public static readonly int PlotMSDivider = 16;
	}
}
