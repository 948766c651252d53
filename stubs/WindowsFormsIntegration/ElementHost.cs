// Stand-in for WindowsFormsIntegration (ElementHost) and the one WPF base type it hosts; Mono has neither.
namespace System.Windows.Forms.Integration
{
    /// <summary>A plain WinForms control that only keeps the element it is given; nothing is rendered.</summary>
    public class ElementHost : Control
    {
        public System.Windows.UIElement Child { get; set; }
    }
}

namespace System.Windows
{
    /// <summary>Plain base class standing in for WPF's UIElement (no WPF behind it).</summary>
    public class UIElement
    {
    }
}
