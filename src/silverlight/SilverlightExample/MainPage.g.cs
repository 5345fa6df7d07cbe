// Stands in for what Silverlight's build generates from MainPage.xaml.
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace SilverlightExample
{
    public partial class MainPage
    {
        internal TextBlock loadingText = new() { Text = "Loading... " }, loadingPercentage = new() { Text = "0 %" };
        internal RadProgressBar pb = new() { Width = 200, Height = 30 };
        internal StackPanel Configuration = new();
        internal Button btn_start = new(), btn_stop = new(), btn_restart = new();
        internal RadioButton horizontal_btn = new() { IsChecked = true }, vertical_btn = new();
        internal CheckBox chbIsIndeterminate = new();
        internal RadNumericUpDown stepSizeInput = new(), minValue = new(), maxValue = new();

        private void InitializeComponent()
        {
            Configuration.Children.AddRange([btn_start, btn_stop, btn_restart, horizontal_btn, vertical_btn, chbIsIndeterminate, stepSizeInput, minValue, maxValue]);
            Content = new StackPanel { Children = { loadingText, loadingPercentage, pb, Configuration } };
            Configuration.Loaded += Configuration_Loaded;
            btn_start.Click += Btn_start_Click;
            btn_stop.Click += Btn_stop_Click;
            btn_restart.Click += Btn_restart_Click;
            horizontal_btn.Checked += Horizontal_btn_Checked;
            vertical_btn.Checked += Vertical_btn_Checked;
            chbIsIndeterminate.Checked += chbIsIndeterminate_Checked;
            chbIsIndeterminate.Unchecked += chbIsIndeterminate_Unchecked;
            stepSizeInput.ValueChanged += StepSizeInput_ValueChanged;
            minValue.ValueChanged += MinValue_ValueChanged;
            maxValue.ValueChanged += MaxValue_ValueChanged;
        }
    }
}
