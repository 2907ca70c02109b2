/*
 * Holds display settings for one plotted data channel and, separately, stores a list of
 * per-channel visibility flags. GraphChannel creates its Pen and Brush on first use and then
 * reuses them. GraphChannelVisibility saves to and loads from channels.xml in the current working
 * directory with XmlSerializer.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using System.IO;

namespace TCSConfigurator.Logic
{
    public class GraphChannel
    {
        public int channelId;
        public int decimalPlaces;
        public string longName;
        public float max;
        public float min;
        public Color color;
        private Pen pen;
        private Brush brush;
        public Rectangle bounds;
        public bool chartVisible = true;
        public float penWidth = 1f;
        public bool active = true;

        /// <summary>
        /// Built on first access from color and penWidth; later changes to either field do not
        /// affect the cached pen. Brush follows the same rule for color.
        /// </summary>
        public Pen Pen
        {
            get
            {
                if (pen == null)
                    pen = new Pen(new SolidBrush(color), this.penWidth);
                return pen;
            }
        }

        public Brush Brush
        {
            get
            {
                if (brush == null)
                    brush = new SolidBrush(this.color);
                return brush;
            }
        }
    }

    public class GraphChannelVisibility
    {
        public List<bool> channelVisibility = new List<bool>();

        /// <summary>
        /// Writes the public fields as XML and replaces any existing file. Any failure is
        /// swallowed, so callers get no sign that the save did not happen.
        /// </summary>
        public void Save()
        {
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(GraphChannelVisibility));
                using (FileStream stream = new FileStream("channels.xml", FileMode.Create))
                {
                    ser.Serialize(stream, this);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns a new instance with an empty list when the file is missing, unreadable or not
        /// valid XML for this type, so no exception reaches the caller.
        /// </summary>
        public static GraphChannelVisibility Load()
        {
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(GraphChannelVisibility));
                using (FileStream stream = new FileStream("channels.xml", FileMode.Open))
                {
                    return ser.Deserialize(stream) as GraphChannelVisibility;
                }
            }
            catch
            {
            }
            return new GraphChannelVisibility();
        }
    }
}
