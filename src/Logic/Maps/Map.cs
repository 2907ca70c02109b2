/*
 * Holds a square lookup grid with Size X-axis entries, Size Y-axis entries and Size × Size cell
 * entries. Every entry is created up front, so callers can assign Value directly.
 */
namespace TCSConfigurator.Logic.Maps
{
    using System.Xml.Serialization;

    public class Map
    {
        public string XLabel;
        public string YLabel;
        public string ValuesLabel;
        public MapValue[] X;
        public MapValue[] Y;
        public MapValue[] Values;
        public int Size;

        public Map(int size)
        {
            Size = size;
            // size x size
            X = new MapValue[size];
            Y = new MapValue[size];
            // A size of 4 gives 4 X entries, 4 Y entries and 16 cells.
            Values = new MapValue[size * size];
            for (int i = 0; i < Size; i++)
            {
                X[i] = new MapValue();
                Y[i] = new MapValue();
            }

            for (int i = 0; i < Size * Size; i++)
            {
                Values[i] = new MapValue();
            }
        }

        /// <summary>
        /// Builds a new 4×4 map on each get, with X set to 1..4, Y set to 10..40 and the cells set
        /// to 5..20.
        /// </summary>
        public static Map SampleMap
        {
            get
            {
                var m = new Map(4);
                for (int i = 0; i < 4; i += 1)
                {
                    m.X[i].Value = (sbyte)(i + 1);
                    m.Y[i].Value = (sbyte)((i + 1) * 10);
                }

                for (int i = 0; i < 16; i += 1)
                {
                    m.Values[i].Value = (sbyte)(i + 5);
                }

                return m;
            }
        }
    }
}
