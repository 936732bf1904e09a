namespace ScoreboardRENNOBEXStats.Views.Windows;

/// <summary>
/// The operator window: a button for each overlay, the teams' management tabs and the edit tab.
/// </summary>
public partial class MainWindow
{
    public MainWindow()
    {
        InitializeComponent();
    }
}
