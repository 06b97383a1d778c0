/*
 * Code-behind for a WPF user control that only loads its markup-defined layout when constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace WelsaDex.UserControls
{
    /// <summary>
    /// Interaction logic for UserControlMediaWindow.xaml
    /// </summary>
    public partial class UserControlMediaWindow : UserControl
    {
        public UserControlMediaWindow()
        {
            // Builds the elements declared in the paired XAML; named elements are unset until this
            // runs.
            InitializeComponent();
        }
    }
}
