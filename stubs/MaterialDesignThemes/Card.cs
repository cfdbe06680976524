// Stand-in for the MaterialDesignThemes package, which no registry here serves: only the Card that
// DirectoryV02 uses, under the package's XML namespace.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://materialdesigninxaml.net/winfx/xaml/themes", "MaterialDesignThemes.Wpf")]

namespace MaterialDesignThemes.Wpf
{
    /// <summary>
    /// A content control that draws its Background behind its content.
    /// </summary>
    public class Card : ContentControl
    {
        static readonly ControlTemplate BackgroundTemplate = CreateTemplate();

        public Card()
        {
            Template = BackgroundTemplate;
        }

        static ControlTemplate CreateTemplate()
        {
            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            border.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            return new ControlTemplate(typeof(Card)) { VisualTree = border };
        }
    }
}
