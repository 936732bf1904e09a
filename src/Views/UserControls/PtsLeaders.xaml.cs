/*
 * Code-behind for a XAML control, whose constructor only loads the markup.
 */
using System.Windows.Controls;

namespace ScoreboardRENNOBEXStats.Views.UserControls;

public partial class PtsLeaders
{
    public PtsLeaders()
    {
        InitializeComponent();
    }
}
