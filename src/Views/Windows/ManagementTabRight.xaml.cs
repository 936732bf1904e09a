/*
 * Code-behind for a XAML view, whose constructor only loads the markup.
 */
using System.Windows.Controls;

namespace ScoreboardRENNOBEXStats.Views.Windows;

public partial class ManagementTabRight
{
    public ManagementTabRight()
    {
        InitializeComponent();
    }
}
