// Stand-in for the DevExpress controls that the FC2005 remote window uses. DevExpress is a
// third-party library that is not served here, so this file gives the few types the form names,
// built on Windows Forms. This part: shared helpers, appearance settings and format settings.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevExpress.Utils
{
    /// <summary>A plain list that also takes a whole array at once, as designer code does.</summary>
    public class ItemCollection<T> : Collection<T>
    {
        public void AddRange(IEnumerable<T> items)
        {
            if (items == null)
            {
                return;
            }
            foreach (T item in items)
            {
                Add(item);
            }
        }
    }

    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    public enum Locations
    {
        Default,
        Top,
        Bottom,
        Left,
        Right
    }

    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }

    /// <summary>How a column's values are turned into text: FormatString is used unless FormatType is None.</summary>
    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    /// <summary>Appearance settings; kept only as values.</summary>
    public class AppearanceObject
    {
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>A vector image. Windows Forms cannot draw it, so bar items show their captions instead.</summary>
    public class SvgImage
    {
    }
}
