using System.Windows;

namespace DirectoryV02
{
    public partial class App : Application
    {
    }
}
