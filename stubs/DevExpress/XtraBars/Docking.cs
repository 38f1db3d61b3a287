// Stand-in for the DevExpress UI suite (DevExpress.XtraBars.Docking and .Helpers): a dock manager without dock panels; skin galleries stay empty.
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>Keeps its settings; the layout file it writes and reads lists the controls kept on top.</summary>
    public class DockManager : Component, ISupportInitialize
    {
        public DockManager() { }
        public DockManager(IContainer container) { if (container != null) container.Add(this); }

        public ImageCollection Images { get; set; }
        public List<string> TopZIndexControls { get; } = new List<string>();

        public void SaveLayoutToXml(string path)
        {
            XElement root = new XElement("DockLayout");
            foreach (string name in TopZIndexControls) root.Add(new XElement("TopZIndexControl", name));
            new XDocument(root).Save(path);
        }

        /// <summary>Throws for a missing file, malformed XML or a file that is not a dock layout.</summary>
        public void RestoreLayoutFromXml(string path)
        {
            XElement root = XDocument.Load(path).Root;
            if (root.Name != "DockLayout") throw new System.FormatException("Not a dock layout: " + path);
            TopZIndexControls.Clear();
            foreach (XElement e in root.Elements("TopZIndexControl")) TopZIndexControls.Add(e.Value);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Helpers
{
    public static class SkinHelper
    {
        /// <summary>Skins are not rebuilt: the gallery gets no skin items.</summary>
        public static void InitSkinGallery(RibbonGalleryBarItem item) { }
    }
}
