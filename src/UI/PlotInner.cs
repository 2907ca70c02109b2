/*
 * Draws logged channels as scaled line charts against time, with a dashed grid, a time-axis strip,
 * a pointer line and a clickable legend. A 50 ms timer moves frames the Logger has queued into the
 * current Log under a lock, asks a parent Plot to rescale its scroll bar, and jumps the view to
 * the newest frame while logging is enabled. The visible window runs from StartTimeFrame, derived
 * from HPosition, for VisibleTimeFrame, derived from width and TimeBase. Dragging and the mouse
 * wheel change these. Hovering picks the frame whose values the legend shows, and legend clicks
 * toggle channels and save their visibility.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using TCSConfigurator.Logic;

namespace TCSConfigurator.UI {
	public class PlotInner : UserControl {

		#region stuff

		/// <summary>
		/// Monospace, so the 16-character padding in legend strings lines every value up in one
		/// column.
		/// </summary>
		private static FontFamily fontFamily = FontFamily.GenericMonospace;

		private IContainer components;
		private System.Windows.Forms.Timer timerRedraw;

		Brush dottedBrush = new HatchBrush(HatchStyle.DottedGrid, Color.Gray);
		Brush blackBrush = new SolidBrush(Color.Black);
		/// <summary>
		/// Built in the constructor from dottedBrush, then given a 5-on/3-off dash and a light gray
		/// color.
		/// </summary>
		Pen dashedPen;

		Font axeFont = new Font( fontFamily, 8, FontStyle.Bold);
		Point mouseLocation = Point.Empty;

		Font legendFont = new Font( fontFamily, 9, FontStyle.Regular);
		Font legendFontStrikeout = new Font( fontFamily, 9, FontStyle.Strikeout);
		Font legendFontSmall = new Font( fontFamily, 8, FontStyle.Regular);
		/// <summary>
		/// Frame under the pointer; its values fill the legend, and while it is null every legend
		/// value reads 0.
		/// </summary>
		LogFrame highlightedFrame = null;
		Point lastMouseClick = Point.Empty;
		int lastVisibleFrameIndex;

		/// <summary>
		/// Height in pixels of the bottom strip reserved for time labels; GraphHeight is the
		/// control height minus this.
		/// </summary>
		int hAxeMargin = 20;
		int gridSpace = 20;
		/// <summary>
		/// Axis labels sit labelStep * bigGridSpace = 100 px apart, and each one advances by
		/// labelStep * TimeBase, i.e. 0.8 label units per 100 px at TimeBase 8.
		/// </summary>
		float labelStep = 0.1f;
		/// <summary>
		/// Also divides VisibleTimeFrame; at 1000 it cancels the factor of 1000 there, so one pixel
		/// spans TimeBase time units.
		/// </summary>
		int bigGridSpace = 1000;
		bool designMode = true;
		/// <summary>
		/// Legend width and height only ever grow in DrawLegend, to fit the widest measured string
		/// and the rows drawn.
		/// </summary>
		int legendWidth = 180;
		int legendHeight = 200;
		int stringHeight = 12;
		float timeBase = 1;

		/// <summary>
		/// Array order matters: index i is legend row i and position i of the saved visibility
		/// list. channelId is matched against ChannelDataFormat values in GetRawLogValue, and max
		/// is the value plotted at the top edge.
		/// </summary>
		GraphChannel[] channels = new GraphChannel[] {
			new GraphChannel() {
				color = Color.Red,
				max = 12000,
				min = 0,
				longName = "RPM",
				channelId = 0
			},
			new GraphChannel() {
				color = Color.FromArgb(255, 50, 50, 255),
				max = 360,
				min = 0,
				longName = "Front Left km/h",
				decimalPlaces = 1,
				channelId = 1
			},
			new GraphChannel() {  
				color = Color.FromArgb(255, 0, 0, 220),
				max = 360,
				min = 0,
				longName = "Front Right km/h",
				decimalPlaces = 1,
				channelId = 2
			},
			new GraphChannel() {
				color = Color.FromArgb(255, 0, 0, 180),
				max = 360,
				min = 0,
				longName = "Rear Left km/h",
				decimalPlaces = 1,
				channelId = 3
			},
			new GraphChannel() {  
				color = Color.FromArgb(255, 0, 0, 130),
				max = 360,
				min = 0,
				longName = "Rear Right km/h",
				decimalPlaces = 1,
				channelId = 4
			},
			new GraphChannel() {
				color = Color.Green,
				max = 100,
				min = 0,
				longName = "Torque red. %",
				penWidth = 2,
				channelId = 5
			},
			new GraphChannel() {  
				color = Color.IndianRed,
				max = 50,
				min = 0,
				longName = "Pulse ms",
				decimalPlaces = 1,
				channelId = 6
			},
			new GraphChannel() {
				color = Color.HotPink,
				max = 6,
				min = 0,
				longName = "Slip detected",
				penWidth = 2,
				channelId = 7,
				active = false
			},
			new GraphChannel() { 
				color = Color.Cyan,
				max = 6,
				min = 0,
				longName = "Clutch active",
				penWidth = 2,
				channelId = 9
			},
			new GraphChannel() {
				color = Color.DarkGreen,
				max = 6,
				min = 0,
				longName = "Ign retard",
				penWidth = 2,
				channelId = 23
			},
			new GraphChannel() {
				color = Color.Brown,
				max = 3,
				min = 1,
				longName = "Current slip",
				penWidth = 2,
				decimalPlaces = 2,
				channelId = 10
			},
			new GraphChannel() {
				color = Color.Orange,
				max = 3,
				min = 1,
				longName = "Target slip",
				penWidth = 2,
				decimalPlaces = 2,
				channelId = 12
			},
			new GraphChannel() {
				color = Color.DarkViolet,
				max = 18,
				min = 0,
				longName = "Pulse in",
				penWidth = 1,
				channelId = 8,
				active = false
			},
			new GraphChannel() {
				color = Color.DarkGoldenrod,
				max = 18,
				min = 0,
				longName = "Pulse out",
				penWidth = 1,
				channelId = 15,
				active = false
			},
			new GraphChannel() {
				color = Color.Red,
				max = 18,
				min = 0,
				longName = "Pulse cut",
				penWidth = 1,
				channelId = 21,
				active = false
			},
			new GraphChannel() {
				color = Color.Black,
				max = 7,
				min = 1,
				longName = "Preset",
				penWidth = 2,
				decimalPlaces = 0,
				channelId = 16,
				active = false
			},
			new GraphChannel() {
				color = Color.Blue,
				max = 600,
				min = 0,
				longName = "PID P",
				penWidth = 2,
				decimalPlaces = 0,
				channelId = 17,
				active = false
			},
			new GraphChannel() {
				color = Color.LightGreen,
				max = 600,
				min = 0,
				longName = "PID I",
				penWidth = 2,
				decimalPlaces = 0,
				channelId = 18,
				active = false
			},
			new GraphChannel() {
				color = Color.Orange,
				max = 600,
				min = 0,
				longName = "PID D",
				penWidth = 2,
				decimalPlaces = 0,
				channelId = 19,
				active = false
			},
			new GraphChannel() {
				color = Color.Violet,
				max = 600,
				min = 0,
				longName = "PID Output",
				penWidth = 2,
				decimalPlaces = 0,
				channelId = 20,
				active = false
			},
			new GraphChannel() {
				color = Color.Tan,
				max = 5,
				min = 0,
				longName = "ABS Ref voltage",
				penWidth = 2,
				decimalPlaces = 2,
				channelId = 11,
				active = false
			},
			new GraphChannel() {
				color = Color.Black,
				max = 0,
				min = 0,
				longName = "Time s",
				penWidth = 2,
				chartVisible = false,
				decimalPlaces = 3,
				channelId = 13
			},
			new GraphChannel() {
				color = Color.Black,
				max = 20,
				min = 0,
				longName = "Acc. [m/s²]",
				penWidth = 2,
				chartVisible = true,
				decimalPlaces = 2,
				channelId = 24
			}
		};

		public PlotInner()
		{
			// Creates and enables the redraw timer, so ticks can start as soon as the control is
			// running.
			InitializeComponent();
			this.dashedPen = new Pen(dottedBrush);
			this.dashedPen.DashPattern = new float[] { 5, 3 };
			this.dashedPen.Color = Color.LightGray;
			// Goes through the setter, which clamps and repaints.
			this.TimeBase = 1;
			// At design time OnPaint only does base painting, so no log or Logger access happens
			// in the designer.
			this.designMode = LicenseManager.UsageMode == LicenseUsageMode.Designtime;
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.PlotInner_MouseWheel);

			// Runs last so saved visibility overrides the active defaults in the channel table.
			this.ReadChannelConfig();
		}

		/// <summary>
		/// Loads and sets channel active/inactive state from the saved channel visibility config.
		/// </summary>
		private void ReadChannelConfig()
		{
			var v = GraphChannelVisibility.Load();
			// Bounded by both lengths: saved entries beyond the table are ignored, and channels
			// beyond the saved list keep their defaults.
			for (int i = 0; i < v.channelVisibility.Count && i < this.channels.Length; i++)
			{
				this.channels[i].active = v.channelVisibility[i];
			}
		}

		/// <summary>
		/// Saves channel active/inactive state to the channel visibility config.
		/// </summary>
		private void WriteChannelConfig()
		{
			// Saves every channel's active flag in array order, the same order ReadChannelConfig
			// reads back.
			var v = new GraphChannelVisibility() {
				channelVisibility = this.channels.Select(c => c.active).ToList()
			};
			v.Save();
		}

		/// <summary>
		/// Binary search for the frame nearest a time, assuming frames are sorted by
		/// RelativeTimeFrame ascending. Example with times [0,10,20,30] and time 17: mid 1 gives
		/// lo=1, mid 2 gives hi=2, the loop stops, and 20 (index 2) is closest. Times outside the
		/// log map to index 0 or Count-1.
		/// </summary>
		private int FindIndexByTime(double time)
		{
			// An empty log yields 0, which callers must not index; GetFrameFromX rejects it with
			// its bounds check.
			if (log.Count == 0) return 0;
			int lo = 0;
			int hi = log.Count - 1;
			int mid = (lo + hi) / 2;

			// Stops once lo and hi are adjacent or equal, so a one-frame log skips the loop and
			// returns 0.
			while (mid != hi && ( hi - lo) > 1)
			{
				if (log[mid].RelativeTimeFrame > time)
				{
					hi = mid;
				}
				else
				if (log[mid].RelativeTimeFrame < time)
				{
					lo = mid;
				}
				else
				{
					return mid;
				}
				mid = (lo + hi) / 2;
			}

			double df1 = Math.Abs(log[lo].RelativeTimeFrame - time);
			double df2 = Math.Abs(log[mid].RelativeTimeFrame - time);
			double df3 = Math.Abs(log[hi].RelativeTimeFrame - time);

			// Picks the nearest of the remaining candidates; on a tie lo wins, then mid.
			double min = Math.Min(df1, Math.Min(df2, df3));
			if (df1 == min) return lo;
			if (df2 == min) return mid;
			if (df3 == min) return hi;
			return mid;

		}

		private void ProcessLogFrames()
		{
			// Holds the queue's lock while draining, so other code locking the same queue waits
			// until every queued frame is in the log.
			lock (Logger.Instance.frameQueue)
			{
				while(Logger.Instance.frameQueue.Count > 0)
				{
					log.AddFrame( Logger.Instance.frameQueue.Dequeue() );
				}
			}
		}

		
		/// <summary>
		/// Wheel up halves TimeBase, showing less time per pixel; wheel down doubles it. The setter
		/// clamps both.
		/// </summary>
		private void PlotInner_MouseWheel(object sender, MouseEventArgs e) {
			if (e.Delta > 0) {
				this.TimeBase /= 2;
			} else if (e.Delta < 0) {
				this.TimeBase *= 2;
			} 
		}

		/// <summary>
		/// paint graphs on panel.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			if (designMode) { base.OnPaint(e); return; }

			// Order is layering: grid, then lines over it, then the white axis strip covering the
			// bottom, then pointer, then legend on top. Any exception ends the paint silently,
			// leaving whatever was already drawn.
			try {
				DrawBase(e);
				DrawLines(e);
				DrawHorizontalAxe(e);
				DrawPointer(e);
				DrawLegend(e);

			}catch(Exception)
			{

			}
		}

		private void DrawLines(PaintEventArgs e)
		{
			if (this.CurrentLog != null && this.CurrentLog.Count > 0) {

				// One point list per channel, index-aligned with channels, so each channel is
				// drawn as its own polyline.
				var points = new List<List<Point>>();

				for (int i = 0; i < channels.Length; i++) {
					points.Add(new List<Point>());
				}

				var PlotHeight = GraphHeight;
				var startTime = StartTimeFrame;
				var endTime = EndTimeFrame;
				long lastRelativeTimeFrame = -1;
				// The upper bound is recomputed each pass and uses the nearest frame to the end
				// time, so the range can include frames just outside the window.
				for (int loop = FindIndexByTime(StartTimeFrame); loop <= FindIndexByTime(EndTimeFrame); loop++) 
				{
					LogFrame frame = log[loop];

					// Drops the nearest-index frames that fall outside the window.
					if (frame.RelativeTimeFrame < startTime || frame.RelativeTimeFrame > endTime) continue;
					
					lastVisibleFrameIndex = loop;

					int x = GetX(frame);
					int y;

					// check timebase -> only one element per logger.INTERVAL per channel
					if (frame.RelativeTimeFrame - lastRelativeTimeFrame < this.TimeBase) continue;

					for (int i = 0; i < channels.Length; i++)
					{
						if (!channels[i].chartVisible || !channels[i].active) continue;
						float f = GetLogValue(channels[i], frame); 

						// Maps 0 to the baseline and max to the top. Example: RPM 6000 with max
						// 12000 and PlotHeight 300 gives y = 150. Values above max land above the
						// top edge.
						y = PlotHeight - (int)(f / channels[i].max * PlotHeight);
						
						Point p = new System.Drawing.Point(x, y);
						points[i].Add(p);
					}

					lastRelativeTimeFrame = frame.RelativeTimeFrame;	
				}

				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

				for (int i = 0; i < channels.Length; i++) {
					// Graphics.DrawLines needs at least two points, so channels with zero or one
					// visible point are skipped.
					if (points[i].Count > 1)
						e.Graphics.DrawLines(channels[i].Pen, points[i].ToArray());
				}
			}
		}



		/// <summary>
		/// draws dashed grid
		/// </summary>
		private void DrawBase(PaintEventArgs e) {
			// Splits the graph height into 16 equal bands.
			for (float i = 0; i < GraphHeight; i += GraphHeight / 16f) {
				e.Graphics.DrawLine(dashedPen, 0, i, e.ClipRectangle.Width, i);
			}

			// Vertical lines every gridSpace pixels across the clip rectangle.
			for (int space = 0; space < e.ClipRectangle.Width; space += gridSpace)
				e.Graphics.DrawLine(dashedPen, space, 0, space, GraphHeight);
		}

		private void DrawHorizontalAxe(PaintEventArgs e) {
			// Covers any grid or line drawn into the bottom margin before the labels go on.
			e.Graphics.FillRectangle(Brushes.White, 0, e.ClipRectangle.Height - hAxeMargin, e.ClipRectangle.Width, hAxeMargin);

			// The label value is the window start divided by 1000 and printed with three decimals.
			double start = StartTimeFrame / 1000;

			for (float space = 0; space < e.ClipRectangle.Width; space += labelStep * bigGridSpace) {
				var s = start.ToString("0.000"); 
				// Shifts left 5 px per character to roughly center the label on its tick, so the
				// first label is partly cut off at the left edge.
				int x = (int)(space - s.Length * 5);
				e.Graphics.DrawString(s,
					axeFont,
					Brushes.Black,
					x,
					e.ClipRectangle.Height - hAxeMargin
				);
				start += labelStep * TimeBase;
			}
		}

		private void DrawPointer(PaintEventArgs e) {
			// Drawn only while a pointer position is recorded and inside the width; MouseMove and
			// MouseLeave clear it to Point.Empty.
			if (mouseLocation != Point.Empty && mouseLocation.X >= 0 && mouseLocation.X <= this.Width) {
				e.Graphics.DrawLine(Pens.Black, mouseLocation.X, 0, mouseLocation.X, GraphHeight);
			}
		}

		/// <summary>
		/// Background area of the legend, sized from the width and height reached by earlier
		/// paints.
		/// </summary>
		private Rectangle legendRectangle;
		
		private void DrawLegend(PaintEventArgs e) {
			// Kept so a height change during this paint can be detected below.
			int oldLegendHeight = this.legendHeight;

			this.legendRectangle.X = this.Width - legendWidth;
			this.legendRectangle.Y = 0;
			this.legendRectangle.Width = this.legendWidth;
			this.legendRectangle.Height = this.legendHeight;
			e.Graphics.FillRectangle(Brushes.WhiteSmoke, this.legendRectangle);
			for (int i = 0; i < channels.Length; i++) {
				string s = GetChannelString(channels[i]);
				var size = e.Graphics.MeasureString(s, legendFont);
				legendWidth = (int)Math.Max(legendWidth, size.Width);
				stringHeight = (int)Math.Max(stringHeight, size.Height);
				// Bounds recorded here are what PlotInner_MouseClick hit-tests against, so a row
				// only becomes clickable after it has been painted once.
				channels[i].bounds.X = this.Width - legendWidth;
				channels[i].bounds.Y =  i * stringHeight;
				channels[i].bounds.Width = (int)size.Width;
				channels[i].bounds.Height = (int)size.Height;
				e.Graphics.DrawString(s, 
					channels[i].active?legendFont:legendFontStrikeout, 
					channels[i].Brush,
					channels[i].bounds.X,
					channels[i].bounds.Y
				);

				// Grows the legend to reach three row heights below this row's top, leaving room
				// under the last row for the hint line.
				this.legendHeight = Math.Max((int)(channels[i].bounds.Y  + 3 * size.Height), this.legendHeight);
				
			}

			GraphChannel lastChannel = channels.Last();
			e.Graphics.DrawString("click to toggle channel", legendFontSmall, blackBrush, lastChannel.bounds.X, (lastChannel.bounds.Y + lastChannel.bounds.Height));

			// resize was needed
			if (oldLegendHeight != this.legendHeight) {
				this.Invalidate();
			}
		}

		/// <summary>
		/// not used anymore!
		/// </summary>
		private void DrawYLegend(PaintEventArgs e) {
			int max = 4;
			int loopMax = max;
			for (int i = 0; i <= GraphHeight; i += GraphHeight / max) {
				e.Graphics.DrawString(((channels[0].max / max) * loopMax).ToString(), legendFont, channels[0].Brush, 0, i);
				e.Graphics.DrawString(((channels[1].max / max) * loopMax).ToString(), legendFont, channels[1].Brush, 45, i);
				e.Graphics.DrawString(((channels[5].max / max) * loopMax).ToString(), legendFont, channels[5].Brush, 75, i);
				loopMax--;
			}
		}

		/// <summary>
		/// Gets a display-ready name and value of the channel
		/// </summary>
		private string GetChannelString(GraphChannel channel)
		{
			// Names are left-aligned in 16 characters before the value.
			string s = "";
			float f = 0;

			// if no highlithed frame is hovered over the log, empty value
			if (highlightedFrame != null) { 
				f = GetRawLogValue(channel, highlightedFrame);
				// These bitmask channels show the raw value as 8 binary digits, e.g. 5 becomes
				// "00000101", while the graph plots their bit count through GetLogValue.
				if (channel.channelId == (int)ChannelDataFormat.Injectors || channel.channelId == (int)ChannelDataFormat.Injection || channel.channelId == (int)ChannelDataFormat.InjectorsCut)
				{
					s = string.Format("{0,-16} {1}", channel.longName, System.Convert.ToString((int)f, 2).PadLeft(8, '0'));
				} else 
				if (channel.decimalPlaces == 1) { 
					s = string.Format("{0,-16} {1:0.0}", channel.longName, f);
				} else
				if (channel.decimalPlaces == 2) {
					s = string.Format("{0,-16} {1:0.00}", channel.longName, f );
				} else
				if (channel.decimalPlaces == 3) {
					s = string.Format("{0,-16} {1:0.000}", channel.longName, f);
				} else {
					s = string.Format("{0,-16} {1:0}", channel.longName, f);
				}
			} else {
				s = string.Format("{0,-16} {1:0}", channel.longName, 0);
			}

			return s;
		}

		/// <summary>
		///  GetRawLogValue() with additional logic for bit count conversion for injectors data
		/// </summary>
		private float GetLogValue(GraphChannel channel, LogFrame frame)
		{
			// Injector bitmasks are plotted as the number of set bits, e.g. 0b00001011 plots as 3.
			if (channel.channelId == (int)ChannelDataFormat.Injectors) {
				return CountBits(frame.InjectorsInput);
			} else
			if (channel.channelId == (int)ChannelDataFormat.Injection) {
				return CountBits(frame.InjectorsOutput);
			} else
			if (channel.channelId == (int)ChannelDataFormat.InjectorsCut) {
				return CountBits(frame.InjectorsCut);
			}
			return GetRawLogValue(channel, frame);

		}

		/// <summary>
		/// Returns the value of given <paramref name="channel"/> data at the specified <see cref="LogFrame"/>.
		/// </summary>
		private float GetRawLogValue(GraphChannel channel, LogFrame frame)
		{
		
			// Walks a chain of channelId comparisons and returns the frame field for the first
			// match. Any id with no match falls through to 0.
			if (channel.channelId == (int)ChannelDataFormat.RPM) 
				return frame.CurrentRPM; 
			else
			if (channel.channelId == (int)ChannelDataFormat.WheelFL) 
				return frame.WheelSpeedFL;
			else
			if (channel.channelId == (int)ChannelDataFormat.WheelFR) 
				return frame.WheelSpeedFR;
			else
			if (channel.channelId == (int)ChannelDataFormat.WheelRL) 
				return frame.WheelSpeedRL;
			else
			if (channel.channelId == (int)ChannelDataFormat.WheelRR) 
				return frame.WheelSpeedRR;
			else
			if (channel.channelId == (int)ChannelDataFormat.TorqueReduction) 
				return frame.TotalFuelCut;
			else
			if (channel.channelId == (int)ChannelDataFormat.InjPulseWidth) 
				return (float)frame.InjectionTime / 1000;
			else
			if (channel.channelId == (int)ChannelDataFormat.AntiSlipActive) 
				return frame.AntiSlipActive;
			else
			if (channel.channelId == (int)ChannelDataFormat.Injectors) 
				return frame.InjectorsInput;
			else
			if (channel.channelId == (int)ChannelDataFormat.ClutchPressed) 
				return frame.ClutchPressed;
			else
			if (channel.channelId == (int)ChannelDataFormat.MeasuredSlip) 
				return frame.CurrentSlip;
			else
			if (channel.channelId == (int)ChannelDataFormat.ABSRefVoltage) 
				return frame.ABSRefVoltage;
			else
			if (channel.channelId == (int)ChannelDataFormat.TargetSlip) 
				return frame.TargetSlip;
			else 
			if (channel.channelId == (int)ChannelDataFormat.Time) 
				return frame.RelativeTimeFrame / 1000f;
			else 
			if (channel.channelId == (int)ChannelDataFormat.SyncPerSecond)
			{
				if (CurrentLog == null) return 0;
				// An average over the whole log, frames times 1000 per LogLength, not a value of
				// this frame: 500 frames over a LogLength of 10000 gives 50.
				return (float)CurrentLog.Count * 1000 / CurrentLog.LogLength;
			}
			else
			if (channel.channelId == (int)ChannelDataFormat.Injection) 
				return frame.InjectorsOutput;
			else
			if (channel.channelId == (int)ChannelDataFormat.Preset)
				return frame.Preset;
			else
			if (channel.channelId == (int)ChannelDataFormat.PidP	)
				return frame.PidPTerm;
			else
			if (channel.channelId == (int)ChannelDataFormat.PidI	)
				return frame.PidITerm;
			else
			if (channel.channelId == (int)ChannelDataFormat.PidD	)
				return frame.PidDTerm;
			else
			if (channel.channelId == (int)ChannelDataFormat.PidOutput	)
				return frame.PidOutput;
			if (channel.channelId == (int)ChannelDataFormat.InjectorsCut	)
				return frame.InjectorsCut;
			if (channel.channelId == (int)ChannelDataFormat.IgnRetard	)
				return frame.IgnitionRetard;
			if (channel.channelId == (int)ChannelDataFormat.Acc)
				return frame.Acceleration;

			return 0;
			
		}

		/// <summary>
		/// Counts the set bits in the lower 8 bits of the integer.
		/// Used with injectors channel and logFrames
		/// </summary>
		private int CountBits(int value)
		{
			// Only bits 0 to 7 are tested, so 0x1FF counts as 8.
			int c = 0;
			if ((value & 1) == 1) c++;
			if ((value & 2) == 2) c++;
			if ((value & 4) == 4) c++;
			if ((value & 8) == 8) c++;
			if ((value & 16) == 16) c++;
			if ((value & 32) == 32) c++;
			if ((value & 64) == 64) c++;
			if ((value & 128) == 128) c++;
			return c;
		}

		/// <summary>
		/// Gets X coordinate for given time frame
		/// </summary>
		private int GetX(LogFrame frame) {
			// Guards the division when the width, and so the visible span, is zero.
			if (VisibleTimeFrame == 0) return 0;

			// Linear map from the window to pixels. Example: start 1000, visible 6400, width 800
			// and frame time 4200 give (3200 * 800) / 6400 = 400.
			return (int)(((frame.RelativeTimeFrame - StartTimeFrame) * (this.Width)) / VisibleTimeFrame);
		}

		/// <summary>
		/// Gets time value at given point on control
		/// </summary>
		private int GetTimeFromX(int x) {
			// a = x / width
			// b = VisibleTimeFrame
			// s = start time
			// b * a + s
			return (int)((x * 1d / this.Width) * VisibleTimeFrame + StartTimeFrame);
		}

		private LogFrame GetFrameFromX(int x) {

			// Inverse of GetX, truncated to a whole time value.
			int time = GetTimeFromX(x);
			if (this.CurrentLog == null) return null;
			int index = FindIndexByTime(time);

			// Catches the 0 that FindIndexByTime returns for an empty log.
			if (index > log.Count - 1) return null;


			return log[index];
		}

		#endregion
		#region properties



		private Log log;
		/// <summary>
		/// Assigning a log resets TimeBase to 8 and repaints, then clears the last visible index
		/// and the highlighted frame.
		/// </summary>
		public Log CurrentLog {
			get { return this.log; }
			set {
				this.log = value;
				this.TimeBase = 8;
				this.Refresh();
				this.lastVisibleFrameIndex = 0;
				highlightedFrame = null;
			}
		}

		int hPosition = 0;
		/// <summary>
		/// Scroll position in steps of 1/Plot.PlotMSDivider time unit; the setter repaints but does
		/// not raise HPositionChanged.
		/// </summary>
		public int HPosition {
			get { return hPosition; }
			set {
				hPosition = value;
				this.Refresh();
			}
		}

		/// <summary>
		/// Total step count for the log, LogLength * Plot.PlotMSDivider; 0 while there is no log or
		/// it is empty.
		/// </summary>
		public double HSteps {
			get {
				if (this.log == null || this.log.Count == 0) return 0;

				return (this.log.LogLength * Plot.PlotMSDivider);
			}
		}
		
		/// <summary>
		/// Time units per pixel, clamped to [1/Plot.PlotMSDivider, 32].
		/// </summary>
		public float TimeBase {
			get { 
				return this.timeBase; 
			}
			set {
				if (value < (1f / Plot.PlotMSDivider)) {
					this.timeBase = (1f / Plot.PlotMSDivider);
				} else if (value > 32) {
					this.timeBase = 32;
				} else {
					this.timeBase = value;
					// Only in-range values repaint here; a clamped value is stored without a
					// repaint.
					this.Refresh();
				}
			}
		}
		/// <summary>
		/// time frame, that fits into current visible portion
		/// </summary>
		private double VisibleTimeFrame {
			get {
				// Truncated to whole units. With bigGridSpace 1000 this is Width * TimeBase, e.g.
				// 800 px at TimeBase 8 gives 6400.
				return (long)(this.Width * this.TimeBase * 1000f / bigGridSpace);
			}
		}

		/// <summary>
		/// start time of a visible area
		/// </summary>
		private double StartTimeFrame {
			get {
				if (this.CurrentLog != null && HSteps > 0) {
					// Since HSteps is LogLength * PlotMSDivider, this reduces to HPosition /
					// Plot.PlotMSDivider.
					return ((double)CurrentLog.LogLength * HPosition) / HSteps;
				}

				return 0;
			}
		}

		private double EndTimeFrame {
			get {
				return StartTimeFrame + VisibleTimeFrame;
			}
		}
		#endregion
			
		int GraphHeight {
			get {
				return this.Height - hAxeMargin;
			}
		}

		public event EventHandler HPositionChanged;

		int prevMouseX = -1;
		/// <summary>
		/// A left-button drag scrolls the view; moving with no button updates the pointer and the
		/// highlighted frame. Other buttons only record the location.
		/// </summary>
		private void PlotInner_MouseMove(object sender, MouseEventArgs e) {
			int delta = 1;
			this.mouseLocation = e.Location;

			if (e.Button == MouseButtons.Left ) {

				if (prevMouseX != -1)
				{
					// Example: a 10 px drag left at timeBase 8 adds 80 * Plot.PlotMSDivider steps.
					// The field is written directly, so the HPosition setter's repaint is replaced
					// by the explicit Refresh below.
					int shift = prevMouseX - e.X;
					if (shift != 0) {
						// Dragging left moves forward in time. Each pixel moves TimeBase ms, which
						// is converted with Plot.PlotMSDivider into HPosition steps.
						this.hPosition += (int)((shift * this.timeBase) * Plot.PlotMSDivider);
						HPositionChanged(this, EventArgs.Empty);
						this.Refresh();
						prevMouseX = e.X;
					}

				} else
				{
					// The first move of a drag only sets the anchor; scrolling starts with the
					// next move.
					prevMouseX = e.X;
				}

			} else
			if(e.Button == MouseButtons.None)
			{
				// Releasing the button resets the anchor, so the next drag doesn't jump.
				prevMouseX = -1;
				// Within 1 px of any edge the pointer is treated as gone and no frame is picked.
				if (e.X < delta || e.X > this.Width - delta || e.Y < delta || e.Y > this.Height - delta) {
					mouseLocation = Point.Empty;
					this.Refresh();
					return;
				}

				highlightedFrame = GetFrameFromX(mouseLocation.X);
				this.Refresh();

			}
		}

		private void PlotInner_MouseClick(object sender, MouseEventArgs e) {
			if (e.Button == System.Windows.Forms.MouseButtons.Left) {
				lastMouseClick = e.Location;
			}

			// Any click inside the legend column toggles each row whose recorded vertical bounds
			// contain the click, then saves the visibility.
			if (e.X > this.Width - legendWidth) {
				for (int i = 0; i < channels.Length; i++) {
					if (e.Y >= channels[i].bounds.Y && e.Y <= channels[i].bounds.Bottom) {
						channels[i].active = !channels[i].active;
					}
				}
				this.WriteChannelConfig();
			}
		}

		long nextScrollTick = 0;
		/// <summary>
		/// scrolls to last logFrame, if there is any
		/// frame
		/// </summary>
		public void ScrollToLastFrame() {

			if (nextScrollTick < Logic.Common.TickCount) {
				if (this.CurrentLog != null && this.CurrentLog.Count > 0) {
					if (mouseLocation == Point.Empty) { 
						this.highlightedFrame = CurrentLog.Last();
					} else {
						this.highlightedFrame = GetFrameFromX(mouseLocation.X);
					}

					this.HPosition = (int)Math.Max(0, (this.HSteps - this.VisibleTimeFrame * Plot.PlotMSDivider));
					if (this.HPositionChanged != null) {
						this.HPositionChanged(this, EventArgs.Empty);
					}
				}
				nextScrollTick = Logic.Common.TickCount + 40;
			}
		}

		/// <summary>
		/// Only clears the pointer; the line disappears on the next repaint.
		/// </summary>
		private void PlotInner_MouseLeave(object sender, EventArgs e) {
			this.mouseLocation = Point.Empty;
		}

		/// <summary>
		/// Runs every 50 ms: first drain queued frames, then rescale the parent's bar, then
		/// auto-scroll only while logging is enabled.
		/// </summary>
		private void timerRedraw_Tick(object sender, EventArgs e) {
			this.ProcessLogFrames();
			Plot parent = this.Parent as Plot;
			if (parent != null)
				parent.ScaleHBar(this.timeBase);

			if (Logger.Instance.EnableLogging)
				this.ScrollToLastFrame();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
				// The GDI brushes, pen and fonts are created per instance, so they are released
				// with the container.
				dottedBrush.Dispose();
				blackBrush.Dispose();
				dashedPen.Dispose();
				axeFont.Dispose();
				legendFont.Dispose();
				legendFontStrikeout.Dispose();
				legendFontSmall.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// DoubleBuffered prevents flicker from the frequent Refresh calls made by the timer and
		/// mouse handlers.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.timerRedraw = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// timerRedraw
			// 
			this.timerRedraw.Enabled = true;
			this.timerRedraw.Interval = 50;
			this.timerRedraw.Tick += new System.EventHandler(this.timerRedraw_Tick);
			// 
			// PlotInner
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.DoubleBuffered = true;
			this.Name = "PlotInner";
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PlotInner_MouseClick);
			this.MouseLeave += new System.EventHandler(this.PlotInner_MouseLeave);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PlotInner_MouseMove);
			this.ResumeLayout(false);
		}
	}
}
