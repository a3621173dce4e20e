// Stand-in for FFImageLoading.Svg's SvgDataResolver: accepts SVG documents, after replacing the given strings in them.
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using FFImageLoading.Work;

namespace FFImageLoading.Svg.Platform
{
    public class SvgDataResolver : IDataResolver
    {
        readonly Dictionary<string, string> replaceStringMap;

        /// <summary>
        /// The width and height are the size the SVG would be drawn at; nothing is drawn here.
        /// </summary>
        public SvgDataResolver(int vectorWidth, int vectorHeight, bool useDipUnits, Dictionary<string, string> replaceStringMap = null)
        {
            this.replaceStringMap = replaceStringMap;
        }

        public LoadedImage Decode(string source, byte[] data)
        {
            var text = Encoding.UTF8.GetString(data);
            if (replaceStringMap != null)
            {
                foreach (var pair in replaceStringMap)
                    text = text.Replace(pair.Key, pair.Value);
            }
            try
            {
                if (XDocument.Parse(text).Root.Name.LocalName != "svg")
                    throw new BadImageFormatException($"{source} is not an SVG image.");
            }
            catch (XmlException ex)
            {
                throw new BadImageFormatException($"{source} is not an SVG image.", ex);
            }
            return new LoadedImage { Source = source, Format = "svg", Data = Encoding.UTF8.GetBytes(text) };
        }
    }
}
