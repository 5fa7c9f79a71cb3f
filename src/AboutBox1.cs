using System.Reflection;
using System.Windows.Forms;

namespace BigBoy
{
    /// <summary>
    /// Help > About: the product name, version, copyright and description from the assembly's
    /// attributes, beside the splash picture.
    /// </summary>
    partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            // Must run first, because it creates the labels, text box and picture box that the
            // lines below fill.
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            this.Text = string.Format("About {0}", Application.ProductName);
            this.lProductName.Text = Application.ProductName;
            this.lVersion.Text = string.Format("Version {0}", Application.ProductVersion);
            this.lCopyright.Text = GetAttribute<AssemblyCopyrightAttribute>(assembly).Copyright;
            this.tbDescription.Text = GetAttribute<AssemblyDescriptionAttribute>(assembly).Description;
            this.pbLogo.Image = Properties.Resources.splashBigBoy;
        }

        /// <summary>
        /// Looks up the one attribute of type T on the assembly and casts it to T.
        /// </summary>
        private static T GetAttribute<T>(Assembly assembly) where T : System.Attribute
        {
            return (T)System.Attribute.GetCustomAttribute(assembly, typeof(T));
        }
    }
}
