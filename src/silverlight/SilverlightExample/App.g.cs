// Stands in for what Silverlight's build generates from App.xaml.
namespace SilverlightExample
{
    public partial class App
    {
        private void InitializeComponent()
        {
        }
    }
}
