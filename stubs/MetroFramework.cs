// Stand-in for MetroFramework (MetroModernUI), a third-party WinForms theme library that no
// registry here serves. Only the members the programs use: a plain Form and a plain Label.
namespace MetroFramework.Forms
{
    public class MetroForm : System.Windows.Forms.Form
    {
        /// <summary>Whether the user may drag the window; kept only as a setting here.</summary>
        public bool Movable { get; set; } = true;
    }
}

namespace MetroFramework.Controls
{
    public class MetroLabel : System.Windows.Forms.Label
    {
    }
}
