/*
 * Animates a progress bar on a 10 ms dispatcher timer and lets the user tune it, while also
 * exposing the page to browser script. Each tick adds stepSize to the bar and shows the rounded
 * percentage. At 100 % it calls the hosting page's script function "test" and stops. Numeric
 * inputs change the step size and the bar's range, buttons stop, start or restart the timer, and
 * toggles switch orientation and the indeterminate mode. The timer only exists after
 * Configuration_Loaded has run, so the button handlers depend on that event having fired.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;

namespace SilverlightExample
{
    [ScriptableType]
    public partial class MainPage : UserControl
    {
        private System.Windows.Threading.DispatcherTimer timer;
        /// <summary>
        /// Amount added to the bar's value on each tick; the step-size input replaces it.
        /// </summary>
        private double stepSize = 3.0;

        public MainPage()
        {
            InitializeComponent();
            // Lets browser script reach the ScriptableMember methods under the name
            // "SilverlightTestSample".
            HtmlPage.RegisterScriptableObject("SilverlightTestSample", this);

            stepSizeInput.NumberFormatInfo.NumberDecimalDigits = 1;
            minValue.NumberFormatInfo.NumberDecimalDigits = 1;
            maxValue.NumberFormatInfo.NumberDecimalDigits = 1;

            stepSizeInput.NumberFormatInfo.NumberGroupSeparator = " ";
            minValue.NumberFormatInfo.NumberGroupSeparator = " ";
            maxValue.NumberFormatInfo.NumberGroupSeparator = " ";
        }

        private void Configuration_Loaded(object sender, RoutedEventArgs e)
        {
            // The step size is bounded by the bar's range, and LargeChange is twice SmallChange (3
            // and 6 by default).
            this.stepSizeInput.Minimum = this.pb.Minimum;
            this.stepSizeInput.Maximum = this.pb.Maximum;
            this.stepSizeInput.SmallChange = this.stepSize;
            this.stepSizeInput.LargeChange = this.stepSizeInput.SmallChange * 2;
            this.stepSizeInput.Value = this.stepSize;

            this.minValue.Minimum = 0;
            this.minValue.Maximum = Double.MaxValue;
            this.minValue.SmallChange = this.stepSize;
            this.minValue.Value = this.pb.Minimum;

            // The maximum input's lower bound is the minimum's value at load time.
            this.maxValue.Minimum = this.minValue.Value;
            this.maxValue.Maximum = Double.MaxValue;
            this.maxValue.SmallChange = this.stepSize;
            this.maxValue.Value = this.pb.Maximum;

            // The timer is created and started here, not in the constructor.
            timer = new System.Windows.Threading.DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(10);
            timer.Tick += new EventHandler(Timer_Tick);
            timer.Start();
        }

        [ScriptableMember]
        private void Timer_Tick(object sender, EventArgs e)
        {
            this.pb.Value += this.stepSize ;

            // Example: Minimum 0, Maximum 200, Value 51 gives 25.5, which Convert.ToInt32 rounds
            // to even, 26. The display is clamped to 0..100.
            int percent = Math.Max(0, Math.Min(100, Convert.ToInt32(((this.pb.Value - this.pb.Minimum) / (this.pb.Maximum - this.pb.Minimum)) * 100)));
            this.loadingPercentage.Text = percent.ToString() + " %";

            // This uses the same rounded but unclamped ratio, so 99.5 % or more already counts as
            // complete. It relies on the bar holding Value within Maximum, so that 99 + 3 lands on
            // 100.
            if (Convert.ToInt32(((this.pb.Value - this.pb.Minimum) / (this.pb.Maximum - this.pb.Minimum)) * 100) == 100)
            {
                this.loadingText.Text = "Loaded    ";
                // Calls the global script function "test" on the hosting page.
                HtmlPage.Window.Invoke("test");
                this.timer.Stop();
            }
        }

        [ScriptableMember]
        public void UpdateSilverlightText(string newText)
        {
            this.loadingText.Text = newText;
        }

        private void Btn_stop_Click(object sender, RoutedEventArgs e)
        {
            this.timer.Stop();
        }

        private void Btn_start_Click(object sender, RoutedEventArgs e)
        {
            this.timer.Start();
        }

        private void Btn_restart_Click(object sender, RoutedEventArgs e)
        {
            this.timer.Stop();
            // Rewinds the bar so the next ticks count up again from the minimum.
            this.pb.Value = this.pb.Minimum;
            this.timer.Start();
            this.loadingText.Text = "Loading... ";
        }

        private void Horizontal_btn_Checked(object sender, RoutedEventArgs e)
        {
            // The orientation check means only a real switch swaps the width and height. The other
            // toggle is unchecked so that only one stays selected.
            if (pb != null && this.pb.Orientation == Orientation.Vertical)
            {
                this.vertical_btn.IsChecked = false;
                this.pb.Height = 30;
                this.pb.Width = 200;
                this.pb.Orientation = Orientation.Horizontal;
            }
        }
        
        private void Vertical_btn_Checked(object sender, RoutedEventArgs e)
        {
            if (pb != null && this.pb.Orientation == Orientation.Horizontal)
            {
                this.horizontal_btn.IsChecked = false;
                this.pb.Height = 200;
                this.pb.Width = 30;
                this.pb.Orientation = Orientation.Vertical;
            }
        }

        private void StepSizeInput_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            Telerik.Windows.Controls.RadNumericUpDown numeric = sender as Telerik.Windows.Controls.RadNumericUpDown;
            // An empty input is ignored and the previous step size is kept.
            if (numeric.ContentText != String.Empty)
            {
                this.stepSize = numeric.Value;
            }
        }

        private void MinValue_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            Telerik.Windows.Controls.RadNumericUpDown numeric = sender as Telerik.Windows.Controls.RadNumericUpDown;
            if (numeric.ContentText != String.Empty)
            {
                // Minimum must stay strictly below Maximum. An invalid entry is reverted to the
                // old value instead of being applied.
                if (numeric.Value < this.pb.Maximum)
                {
                    this.pb.Minimum = numeric.Value;
                }
                else
                {
                    numeric.Value = e.OldValue;
                }
            }
        }

        private void MaxValue_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            Telerik.Windows.Controls.RadNumericUpDown numeric = sender as Telerik.Windows.Controls.RadNumericUpDown;
            if (numeric.ContentText != String.Empty)
            {
                // This mirrors the minimum rule: Maximum must stay strictly above Minimum, or the
                // input reverts.
                if (numeric.Value > this.pb.Minimum)
                {
                    this.pb.Maximum = numeric.Value;
                }
                else
                {
                    numeric.Value = e.OldValue;
                }
            }
        }

        /// <summary>
        /// In indeterminate mode the bar still receives tick updates, but its value display is
        /// replaced by the indeterminate visual.
        /// </summary>
        private void chbIsIndeterminate_Checked(object sender, RoutedEventArgs e)
        {
            this.pb.IsIndeterminate = true;
        }

        private void chbIsIndeterminate_Unchecked(object sender, RoutedEventArgs e)
        {
            this.pb.IsIndeterminate = false;
        }
    }
}
