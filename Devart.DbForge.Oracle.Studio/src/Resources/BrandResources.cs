namespace Resources
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal class BrandResources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal BrandResources()
        {
        }

        internal static System.Drawing.Bitmap About
        {
            get
            {
                return (System.Drawing.Bitmap) ResourceManager.GetObject("About", resourceCulture);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager manager = new System.Resources.ResourceManager("", typeof(BrandResources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        internal static string Logo
        {
            get
            {
                return ResourceManager.GetString("Logo", resourceCulture);
            }
        }

        internal static string LogoFull
        {
            get
            {
                return ResourceManager.GetString("LogoFull", resourceCulture);
            }
        }

        internal static byte[] SvgLogo
        {
            get
            {
                return (byte[]) ResourceManager.GetObject("SvgLogo", resourceCulture);
            }
        }

        internal static System.Drawing.Icon Studio
        {
            get
            {
                return (System.Drawing.Icon) ResourceManager.GetObject("Studio", resourceCulture);
            }
        }
    }
}
