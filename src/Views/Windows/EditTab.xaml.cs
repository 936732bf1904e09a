/*
 * Code-behind for a XAML view, whose constructor only loads the markup and does nothing else.
 */
using System.Windows.Controls;
using ScoreboardRENNOBEXStats.Services;
using ScoreboardRENNOBEXStats.ViewModels;

namespace ScoreboardRENNOBEXStats.Views.Windows;

public partial class EditTab
{
    public EditTab()
    {
        InitializeComponent();
    }
}
