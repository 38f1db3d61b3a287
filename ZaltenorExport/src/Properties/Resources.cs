namespace Zaltenor.Export.Properties
{
    using System.Resources;

    /// <summary>
    /// The shipped profile list, the attachment filters, and per naming tag the modifiers it takes
    /// ("Name,Email,..."), read by the tag's name.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Zaltenor.Export.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static string Profiles
        {
            get { return ResourceManager.GetString("Profiles"); }
        }

        internal static string AttachmentFileTypes
        {
            get { return ResourceManager.GetString("AttachmentFileTypes"); }
        }
    }
}
