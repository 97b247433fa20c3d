using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace cyteVik
{
    /// <summary>
    /// utilities for cyteVik
    /// </summary>
    class Helper
    {
        /// <summary>
        /// return the timeSpan into a string
        /// </summary>
        /// <param name="ts"></param>
        /// <returns></returns>
        internal static string ToNiceTime(TimeSpan ts)
        {
            // Example: 1 min 5.25 s gives "00:01:05.25". The days are not shown and the time is
            // cut to hundredths, so a value read back can lose precision.
            return ts.ToString("hh\\:mm\\:ss\\.ff");
        }

        /// <summary>
        /// Opens a file or a folder with the program the desktop gives it. Mono starts only
        /// executables this way, so where that fails xdg-open is asked.
        /// </summary>
        internal static void Open(ProcessStartInfo file)
        {
            try
            {
                Process.Start(file);
            }
            catch (Win32Exception)
            {
                Process.Start("xdg-open", "\"" + file.FileName + "\"");
            }
        }

        /// <summary>
        /// the control will move with the mouse
        /// </summary>
        /// <param name="control">mouse events are attached over this control</param>
        public static void InitMover(Control control)
        {
            InitMover(control, Direction.Any);
        }

        public enum Direction
        {
            Any,
            Horizontal,
            Vertical
        }

        /// <summary>
        /// The control will move with the mouse
        /// Sets the .Tag propertie of container to the new coordinate value (single int).
        /// </summary>
        /// <param name="control">mouse events are attached over this control</param>
        public static void InitMover(Control control, Direction direction)
        {
            InitMover(control, control, direction);
        }

        /// <summary>
        /// The control will move with the mouse
        /// Sets the .Tag propertie of container to the new coordinate value (single int).
        /// </summary>
        /// <param name="control">mouse events are attached over this control</param>
        /// <param name="container">mouse events on control will move the container</param>
        public static void InitMover(Control control, Control container, Direction direction)
        {
            Boolean Dragging = false;
            Point DragStart = Point.Empty;
            control.MouseDown += new MouseEventHandler(delegate(Object sender, MouseEventArgs e)
            {
                Dragging = true;
                DragStart = new Point(e.X, e.Y);
                // Tag gets the press position inside the control at first. During a move it
                // becomes the container's new Left or Top, whichever was changed last.
                container.Tag = (direction == Direction.Horizontal) ? e.X : e.Y;
                control.Capture = true;
                control.Cursor = (direction == Direction.Vertical) ? Cursors.SizeNS : Cursors.SizeWE;
            });
            control.MouseUp += new MouseEventHandler(delegate(Object sender, MouseEventArgs e)
            {
                Dragging = false;
                control.Capture = false;
                control.Cursor = Cursors.Default;
            });
            control.MouseMove += new MouseEventHandler(delegate(Object sender, MouseEventArgs e)
            {
                // Losing capture, such as on a focus change, ends the drag even when no MouseUp
                // arrives.
                if (!control.Capture) Dragging = false;

                if (Dragging)
                {
                    if (direction != Direction.Vertical)
                    {
                        // Example: a press at X=10 and a move to X=25 shift the container right by
                        // 15. Positions are held at 0 or more, so it cannot be dragged past the
                        // parent's top or left edge.
                        int tmp = Math.Max(0, e.X + container.Left - DragStart.X);
                        if (tmp != container.Left)
                        {
                            container.Left = tmp;
                            container.Tag = container.Left;
                        }
                    }
                    if (direction != Direction.Horizontal)
                    {
                        int tmp = Math.Max(0, e.Y + container.Top - DragStart.Y);
                        if (tmp != container.Top)
                        {
                            container.Top = tmp;
                            container.Tag = container.Top;
                        }
                    }
                }
            });
        }

        private static String UTF8ByteArrayToString(Byte[] characters)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            String constructedString = encoding.GetString(characters);
            return (constructedString);
        }

        private static Byte[] StringToUTF8ByteArray(String pXmlString)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            Byte[] byteArray = encoding.GetBytes(pXmlString);
            return byteArray;
        }

        /// <summary>
        /// Serialize an object into an XML string 
        /// </summary>
        public static String SerializeObject(Object pObject, Type typeOf)
        {
            try
            {
                String XmlizedString = null;
                MemoryStream memoryStream = new MemoryStream();
                XmlSerializer xs = new XmlSerializer(typeOf);
                XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
                xs.Serialize(xmlTextWriter, pObject);
                memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
                XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());

                // The UTF-8 byte-order mark that the writer puts first decodes to the character
                // U+FEFF, which is removed.
                if (XmlizedString.StartsWith("\uFEFF", StringComparison.Ordinal))
                {
                    XmlizedString = XmlizedString.Substring(1);
                }
                return XmlizedString;
            }
            catch (Exception e)
            {
                // Errors are written to the console and null is returned, so callers must check
                // for null.
                Console.WriteLine(e);
                return null;
            }
        }

        /// <summary>
        /// Reconstruct an object from an XML string
        /// </summary>    
        public static Object DeserializeObject(String pXmlizedString, Type typeOf)
        {
            if (pXmlizedString.StartsWith("?"))
            {
                pXmlizedString = pXmlizedString.Substring(1);
            }

            XmlSerializer xs = new XmlSerializer(typeOf);
            MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
            XmlTextReader xmlTextReader = new XmlTextReader(memoryStream);
            // DTDs are refused and no external resolver is used, so the input cannot pull in
            // outside entities.
            xmlTextReader.DtdProcessing = DtdProcessing.Prohibit;
            xmlTextReader.XmlResolver = null;
            return xs.Deserialize(xmlTextReader);
        }


        public enum ColorFormat
        {
            NamedColor, ARGBColor
        }

        /// <summary>
        /// builds a serializable string from a color
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static String SerializeColor(Color color)
        {
            // Named colours keep their name, such as "NamedColor:Red"; others are written as
            // "ARGBColor:A:R:G:B", for example "ARGBColor:255:10:20:30".
            if (color.IsNamedColor)
                return String.Format("{0}:{1}", ColorFormat.NamedColor, color.Name);
            return String.Format("{0}:{1}:{2}:{3}:{4}", ColorFormat.ARGBColor, color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// de-serialize a color
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static Color DeserializeColor(String color)
        {
            string[] components = color.Split(':');
            // Determine if the color is described by it's name or it's A-R-G-B values
            ColorFormat format = (ColorFormat)(Enum.Parse(typeof(ColorFormat), components[0], true));
            // Parse the color based on the specified format
            switch (format)
            {
                case ColorFormat.NamedColor: return Color.FromName(components[1]);
                case ColorFormat.ARGBColor:
                    // Get the color components
                    byte A = byte.Parse(components[1]);
                    byte R = byte.Parse(components[2]);
                    byte G = byte.Parse(components[3]);
                    byte B = byte.Parse(components[4]);
                    return Color.FromArgb(A, R, G, B);
            }
            return Color.Empty;
        }

        internal static String SerializeTimeSpan(TimeSpan ts)
        {
            return ts.Ticks.ToString();
        }

        internal static TimeSpan DeserializeTimeSpan(String value)
        {
            return TimeSpan.FromTicks(long.Parse(value));
        }

        /// <summary>
        /// Writes every public static field as a "Name=value" line. TimeSpan is written as ticks so
        /// StaticLoad can parse it back, and bool as True or False. Any error gives an empty
        /// string.
        /// </summary>
        public static string StaticSave(Type static_class)
        {
            string res = string.Empty;
            try
            {
                StringBuilder sb = new StringBuilder();
                FieldInfo[] arfi = static_class.GetFields(BindingFlags.Static | BindingFlags.Public);
                foreach (FieldInfo fi in arfi)
                {
                    Object o = fi.GetValue(null);
                    if (fi.FieldType == typeof(TimeSpan))
                    {
                        o = ((TimeSpan)o).Ticks;
                    }
                    else if (fi.FieldType == typeof(bool))
                    {
                        o = ((bool)o) ? bool.TrueString : bool.FalseString;
                    }

                    sb.AppendLine(fi.Name + "=" + o);
                }
                res = sb.ToString();
            }
            catch
            {
            }
            return res;
        }

        public static Boolean StaticLoad(Type static_class, String scontent)
        {
            bool res;
            try
            {
                FieldInfo[] arfi = static_class.GetFields(BindingFlags.Static | BindingFlags.Public);
                string[] ss = scontent.Split('\n');
                foreach (string s in ss)
                {
                    int p = s.IndexOf("=");
                    // Lines without a key or without a value are skipped. Only the first '='
                    // splits the line, so a value may itself contain '='.
                    if (p > 0 && p < s.Length - 1)
                    {
                        string key = s.Substring(0, p).Trim();
                        string value = s.Substring(p + 1).Trim();
                        foreach (FieldInfo fi in arfi)
                        {
                            if (fi.Name == key)
                            {
                                // Only string, TimeSpan and bool fields can be restored. A field
                                // of any other type makes SetValue throw, and the method returns
                                // false after the fields before it were already set.
                                Object o = value;
                                if (fi.FieldType == typeof(TimeSpan))
                                {
                                    o = TimeSpan.FromTicks(long.Parse(value));
                                }
                                else if (fi.FieldType == typeof(bool))
                                {
                                    o = bool.Parse(value);
                                }
                                fi.SetValue(null, o);
                                break;
                            }
                        }
                    }
                }
                res = true;
            }
            catch
            {
                res = false;
            }
            return res;
        }
    }
}
